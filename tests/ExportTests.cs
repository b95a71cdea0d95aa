/*
 * Each test runs the host with "Export" and then the file name that the save dialog reads. The
 * resulting workbook, console output or folder contents are then checked against what the page
 * should do. Each test works in a new temporary folder, so an empty folder proves that nothing was
 * written.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace SilverlightApplication1.Tests
{
    public class ExportTests
    {
        private static readonly XNamespace Spreadsheet = "urn:schemas-microsoft-com:office:spreadsheet";

        [Fact]
        public void ExportWritesHeaderAndEveryRowInTheHandlersStyle()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;

            // The name has no extension, so the save dialog adds its DefaultExt; the workbook is
            // then read back as out.xls.
            HostRun.Run("Export", Path.Combine(folder, "out"));

            XElement workbook = XElement.Load(Path.Combine(folder, "out.xls"));
            XElement[] rows = workbook.Descendants(Spreadsheet + "Row").ToArray();
            // There is one header row plus 100 item rows, because ShowColumnHeaders puts the
            // headers first.
            Assert.Equal(101, rows.Length);
            Assert.Equal(Enumerable.Range(1, 100).Select(i => "Column" + i), rows[0].Elements(Spreadsheet + "Cell").Select(cell => cell.Value));
            // The first cell of each item row holds Column1, which runs from 0 to 99 in item
            // order.
            Assert.Equal(Enumerable.Range(0, 100).Select(i => i.ToString()), rows.Skip(1).Select(row => row.Elements(Spreadsheet + "Cell").First().Value));
            Assert.All(rows.Skip(1), row => Assert.Equal(100, row.Elements(Spreadsheet + "Cell").Count()));
            Assert.All(rows, row =>
            {
                // Every row, the header included, must carry the height of 25 and a shared style
                // with size 20 and bold set. These can come only from the values that an Exporting
                // handler set.
                Assert.Equal("25", (string)row.Attribute(Spreadsheet + "Height"));
                XElement font = workbook.Descendants(Spreadsheet + "Style")
                    .Single(style => (string)style.Attribute(Spreadsheet + "ID") == (string)row.Attribute(Spreadsheet + "StyleID"))
                    .Element(Spreadsheet + "Font");
                Assert.Equal("20", (string)font.Attribute(Spreadsheet + "Size"));
                Assert.Equal("1", (string)font.Attribute(Spreadsheet + "Bold"));
            });
        }

        [Fact]
        public void FolderThatDoesNotExistShowsTheMessageBoxAndWritesNothing()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;

            (int exitCode, string output, _) = HostRun.Run("Export", Path.Combine(folder, "no", "out"));

            Assert.Equal(0, exitCode);
            // MessageBox.Show prints "caption: text", so "Error:" is the caption of the page's
            // message.
            Assert.Contains("Error: File with the current name is open. Please rename or close the open file", output);
            Assert.Empty(Directory.EnumerateFileSystemEntries(folder));
        }

        [Fact]
        public void CancelWritesNothing()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            // Any file written by a relative name would land here, in the folder checked below.
            Directory.SetCurrentDirectory(folder);

            (_, string output, _) = HostRun.Run("Export", "");

            Assert.DoesNotContain("Error:", output);
            Assert.Empty(Directory.EnumerateFileSystemEntries(folder));
        }
    }
}
