// Replacement for the grid library's RadGridView, written for this project: columns generated from the bound
// items, and export of the rows as an ExcelML workbook (XML Spreadsheet 2003). No layout and no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Linq;
using Telerik.Windows.Controls.GridView;

namespace Telerik.Windows.Controls
{
    public class RadGridView : FrameworkElement
    {
        private static readonly XNamespace Spreadsheet = "urn:schemas-microsoft-com:office:spreadsheet";

        public event EventHandler<GridViewExportEventArgs> Exporting;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue("ItemsSource"); }
            set { this.SetValue("ItemsSource", value); }
        }

        /// <summary>
        /// A column for each public property of the bound items, in declared order, headed by the property's name.
        /// </summary>
        public IReadOnlyList<GridViewColumn> Columns
        {
            get
            {
                object first = this.ItemsSource?.Cast<object>().FirstOrDefault();
                return first == null ? new GridViewColumn[0] : first.GetType().GetProperties()
                    .OrderBy(property => property.MetadataToken).Select(property => new GridViewColumn(property)).ToList();
            }
        }

        /// <summary>
        /// Writes the bound rows as an ExcelML workbook: the column headers first when asked, then a row per item.
        /// Exporting is raised before each row and cell is written, and the look its handler sets is written with it.
        /// </summary>
        public void Export(Stream stream, GridViewExportOptions options)
        {
            IReadOnlyList<GridViewColumn> columns = this.Columns;
            Dictionary<string, XElement> styles = new Dictionary<string, XElement>();
            XElement table = new XElement(Spreadsheet + "Table");
            if (options.ShowColumnHeaders)
            {
                table.Add(this.ExportRow(ExportElement.HeaderRow, columns.Select(column => column.Header), styles));
            }
            foreach (object item in this.ItemsSource ?? new object[0])
            {
                table.Add(this.ExportRow(ExportElement.Row, columns.Select(column => column.GetValue(item)), styles));
            }
            new XDocument(
                new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""),
                new XElement(Spreadsheet + "Workbook",
                    new XAttribute(XNamespace.Xmlns + "ss", Spreadsheet),
                    new XAttribute("xmlns", Spreadsheet),
                    new XElement(Spreadsheet + "Styles", styles.Values),
                    new XElement(Spreadsheet + "Worksheet", new XAttribute(Spreadsheet + "Name", "Sheet1"), table)))
                .Save(stream);
        }

        private XElement ExportRow(ExportElement kind, IEnumerable<object> values, Dictionary<string, XElement> styles)
        {
            XElement row = this.ExportLook(new XElement(Spreadsheet + "Row"), kind, styles);
            foreach (object value in values)
            {
                TypeCode type = Convert.GetTypeCode(value);
                XElement data = new XElement(Spreadsheet + "Data",
                    new XAttribute(Spreadsheet + "Type", type >= TypeCode.SByte && type <= TypeCode.Decimal ? "Number" : "String"), value);
                row.Add(this.ExportLook(new XElement(Spreadsheet + "Cell", data), ExportElement.Cell, styles));
            }
            return row;
        }

        /// <summary>
        /// Raises Exporting for one element and writes what its handler set: a row's height, and the font and fill
        /// as a style shared by every element with the same set. ExcelML has no height for a single cell.
        /// </summary>
        private XElement ExportLook(XElement element, ExportElement kind, Dictionary<string, XElement> styles)
        {
            GridViewExportEventArgs args = new GridViewExportEventArgs(kind);
            this.Exporting?.Invoke(this, args);
            if (args.Height != null && kind != ExportElement.Cell)
            {
                element.Add(new XAttribute(Spreadsheet + "Height", args.Height));
            }

            XElement font = new XElement(Spreadsheet + "Font",
                args.FontFamily == null ? null : new XAttribute(Spreadsheet + "FontName", args.FontFamily.Source),
                args.FontSize == null ? null : new XAttribute(Spreadsheet + "Size", args.FontSize),
                args.FontWeight == null ? null : new XAttribute(Spreadsheet + "Bold", args.FontWeight.Value.Weight >= FontWeights.Bold.Weight ? 1 : 0));
            XElement style = new XElement(Spreadsheet + "Style",
                font.HasAttributes ? font : null,
                args.Background == null ? null : new XElement(Spreadsheet + "Interior",
                    new XAttribute(Spreadsheet + "Color", string.Format("#{0:X2}{1:X2}{2:X2}", args.Background.Value.R, args.Background.Value.G, args.Background.Value.B)),
                    new XAttribute(Spreadsheet + "Pattern", "Solid")));
            if (style.HasElements)
            {
                string key = style.ToString();
                if (!styles.TryGetValue(key, out XElement shared))
                {
                    shared = style;
                    shared.Add(new XAttribute(Spreadsheet + "ID", "s" + (styles.Count + 1)));
                    styles.Add(key, shared);
                }
                element.Add(new XAttribute(Spreadsheet + "StyleID", shared.Attribute(Spreadsheet + "ID").Value));
            }
            return element;
        }
    }

    public class GridViewColumn
    {
        private readonly PropertyInfo property;

        internal GridViewColumn(PropertyInfo property)
        {
            this.property = property;
        }

        public object Header
        {
            get { return this.property.Name; }
        }

        internal object GetValue(object item)
        {
            return this.property.GetValue(item);
        }
    }
}
