// Stand-in for the Silverlight runtime's elements, dialogs and media types: only what App, MainPage and their
// markup use. Elements keep their values and their tree; there is no layout and no drawing.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.Windows
{
    /// <summary>
    /// An element of the page: its name, its parent and the values set on it. A value bound with {Binding} follows
    /// the DataContext, which an element without its own inherits from its parent.
    /// </summary>
    public class FrameworkElement
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        private readonly HashSet<string> bound = new HashSet<string>();

        public string Name { get; set; }

        public FrameworkElement Parent { get; internal set; }

        public object DataContext
        {
            get { return this.values.TryGetValue("DataContext", out object value) ? value : this.Parent?.DataContext; }
            set { this.SetValue("DataContext", value); }
        }

        internal virtual IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return Enumerable.Empty<FrameworkElement>(); }
        }

        /// <summary>
        /// This element or the first one below it that has the name.
        /// </summary>
        public object FindName(string name)
        {
            return this.Name == name ? this : this.LogicalChildren.Select(child => child.FindName(name)).FirstOrDefault(found => found != null);
        }

        internal void Bind(string property)
        {
            this.bound.Add(property);
        }

        protected object GetValue(string property)
        {
            if (this.bound.Contains(property))
            {
                return this.DataContext;
            }
            return this.values.TryGetValue(property, out object value) ? value : null;
        }

        /// <summary>
        /// Sets a local value, which takes the place of a binding.
        /// </summary>
        internal void SetValue(string property, object value)
        {
            this.bound.Remove(property);
            this.values[property] = value;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public struct FontWeight
    {
        internal FontWeight(int weight)
        {
            this.Weight = weight;
        }

        internal int Weight { get; }
    }

    public static class FontWeights
    {
        public static FontWeight Bold
        {
            get { return new FontWeight(700); }
        }
    }

    public enum MessageBoxButton
    {
        OK,
    }

    public static class MessageBox
    {
        /// <summary>
        /// Writes the caption and the text to standard output.
        /// </summary>
        public static void Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return this.Content == null ? base.LogicalChildren : new[] { this.Content }; }
        }
    }

    public class Grid : FrameworkElement
    {
        public List<RowDefinition> RowDefinitions { get; } = new List<RowDefinition>();

        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        internal override IEnumerable<FrameworkElement> LogicalChildren
        {
            get { return this.Children; }
        }

        public static void SetRow(FrameworkElement element, int value)
        {
            element.SetValue("Grid.Row", value);
        }
    }

    public class RowDefinition
    {
        /// <summary>
        /// Kept as written ("Auto", a number or a star): nothing here lays out.
        /// </summary>
        public string Height { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event EventHandler<RoutedEventArgs> Click;

        internal void RaiseClick()
        {
            this.Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    /// <summary>
    /// Asks for the file on standard output and reads its name from standard input.
    /// </summary>
    public class SaveFileDialog
    {
        private string fileName;

        public string DefaultExt { get; set; }

        public string Filter { get; set; }

        public int FilterIndex { get; set; }

        /// <summary>
        /// True when a name was given; an empty line or the end of input cancels. A name without an extension
        /// gets DefaultExt.
        /// </summary>
        public bool? ShowDialog()
        {
            Console.WriteLine("Save as (" + this.Filter + "):");
            string name = Console.ReadLine();
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            this.fileName = Path.HasExtension(name) ? name : name + "." + this.DefaultExt;
            return true;
        }

        /// <summary>
        /// Creates or truncates the chosen file for writing, shared with no one: a file that another process holds
        /// gives an IOException.
        /// </summary>
        public Stream OpenFile()
        {
            return new FileStream(this.fileName, FileMode.Create, FileAccess.Write, FileShare.None);
        }
    }
}

namespace System.Windows.Media
{
    public class FontFamily
    {
        public FontFamily(string familyName)
        {
            this.Source = familyName;
        }

        public string Source { get; }
    }

    public struct Color
    {
        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }
    }

    public static class Colors
    {
        public static Color LightGray
        {
            get { return new Color { R = 211, G = 211, B = 211 }; }
        }
    }
}
