// The short example that does the browser plug-in's part, and no more: it starts the app, prints its page, clicks
// the buttons whose captions it reads from standard input, and ends the app at the end of input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SilverlightApplication1;
using Telerik.Windows.Controls;

namespace Host
{
    public static class Program
    {
        /// <summary>
        /// Ends with 0, or with 1 after printing an exception that no UnhandledException handler marked handled.
        /// </summary>
        public static int Main()
        {
            try
            {
                App app = Start();
                Print(app.RootVisual, "");
                for (string line; (line = Console.ReadLine()) != null;)
                {
                    Button button = Descendants(app.RootVisual).OfType<Button>().FirstOrDefault(found => line.Equals(found.Content));
                    if (button != null)
                    {
                        Raise(app, button.RaiseClick);
                    }
                    else if (line.Length > 0)
                    {
                        Console.WriteLine("No button \"" + line + "\"");
                    }
                }
                Raise(app, app.RaiseExit);
                return 0;
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
                return 1;
            }
        }

        /// <summary>
        /// Creates the app and raises Startup, as the plug-in does when the page loads.
        /// </summary>
        public static App Start()
        {
            App app = new App();
            Raise(app, app.RaiseStartup);
            return app;
        }

        /// <summary>
        /// Raises one event; an exception that escapes it goes to UnhandledException and, unless marked handled,
        /// on to the caller. Then runs what the app queued on the dispatcher.
        /// </summary>
        private static void Raise(Application app, Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception exception)
            {
                if (!app.RaiseUnhandledException(exception))
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.RunQueued();
        }

        private static IEnumerable<FrameworkElement> Descendants(FrameworkElement element)
        {
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Descendants));
        }

        private static void Print(FrameworkElement element, string indent)
        {
            string line = indent + element.GetType().Name + (string.IsNullOrEmpty(element.Name) ? "" : " " + element.Name);
            if (element is Button button)
            {
                line += " \"" + button.Content + "\"";
            }
            if (element is RadGridView grid)
            {
                line += ": " + grid.ItemsSource.Cast<object>().Count() + " rows, columns " + string.Join(", ", grid.Columns.Select(column => column.Header));
            }
            Console.WriteLine(line);
            foreach (FrameworkElement child in element.LogicalChildren)
            {
                Print(child, indent + "  ");
            }
        }
    }
}
