// Replacement for the grid library's export types, written for this project: only the members MainPage uses.
using System;
using System.Windows;
using System.Windows.Media;

namespace Telerik.Windows.Controls.GridView
{
    public enum ExportFormat
    {
        ExcelML,
    }

    /// <summary>
    /// The kinds of element an export raises Exporting for. This grid has no groups or footers, so GroupHeaderRow
    /// and FooterRow are never raised.
    /// </summary>
    public enum ExportElement
    {
        HeaderRow,
        Row,
        FooterRow,
        Cell,
        GroupHeaderRow,
    }

    public class GridViewExportOptions
    {
        public ExportFormat Format { get; set; }

        public bool ShowColumnHeaders { get; set; }
    }

    /// <summary>
    /// The look of one exported element; what a handler leaves unset (null) is not written.
    /// </summary>
    public class GridViewExportEventArgs : EventArgs
    {
        internal GridViewExportEventArgs(ExportElement element)
        {
            this.Element = element;
        }

        public ExportElement Element { get; }

        public double? Height { get; set; }

        public double? FontSize { get; set; }

        public FontWeight? FontWeight { get; set; }

        public FontFamily FontFamily { get; set; }

        public Color? Background { get; set; }
    }
}
