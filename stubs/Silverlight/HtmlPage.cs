// Stand-in for the browser page that hosts the Silverlight plug-in: its script runs nowhere, and a script handed
// to Eval is written to standard error as the page's script error.
namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
