/*
 * Start only raises Startup and reads no input. The test checks that the root visual is MainPage
 * and that it holds a grid named "grid" bound to 100 items. It also checks the 100 columns that
 * the grid generates from the item properties.
 */
using System.Linq;
using Telerik.Windows.Controls;
using Xunit;

namespace SilverlightApplication1.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartedAppShowsMainPageWithTheGridOfHundredRows()
        {
            App app = Host.Program.Start();

            MainPage page = Assert.IsType<MainPage>(app.RootVisual);
            RadGridView grid = Assert.IsType<RadGridView>(page.FindName("grid"));
            Assert.Equal(Enumerable.Range(0, 100), grid.ItemsSource.Cast<MyObject>().Select(row => row.Column1));
            Assert.Equal(Enumerable.Range(1, 100).Select(i => "Column" + i), grid.Columns.Select(column => column.Header));
        }
    }
}
