// Stand-in for the Silverlight runtime's markup loader: it builds what App.xaml and MainPage.xaml say and no more,
// with no layout and no drawing.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        private const string XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        private static readonly Dictionary<string, string[]> ClrNamespaces = new Dictionary<string, string[]>
        {
            { "http://schemas.microsoft.com/winfx/2006/xaml/presentation", new[] { "System.Windows", "System.Windows.Controls" } },
            { "http://schemas.telerik.com/2008/xaml/presentation", new[] { "Telerik.Windows.Controls" } },
        };

        public static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1])
                ?? throw new IOException("No resource " + resourceLocator))
            {
                Fill(component, XElement.Load(stream), component);
            }
        }

        private static Type TypeOf(XNamespace xmlNamespace, string name)
        {
            return ClrNamespaces[xmlNamespace.NamespaceName].Select(clrNamespace => typeof(XamlLoader).Assembly.GetType(clrNamespace + "." + name))
                .FirstOrDefault(type => type != null) ?? throw new InvalidOperationException("Unknown element " + name);
        }

        private static object ConvertTo(string value, Type type)
        {
            // Values are converted with Convert.ChangeType alone, so in this stub a property whose
            // type needs a type converter, such as a Brush, fails to load. Silverlight's loader
            // would apply that type's converter.
            return type == typeof(object) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Sets the element's attributes on target and adds its children; event handlers are component's methods.
        /// </summary>
        private static void Fill(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes().Where(attribute => !attribute.IsNamespaceDeclaration))
            {
                string name = attribute.Name.LocalName;
                if (attribute.Name.Namespace == XamlNamespace)
                {
                    // x:Class names the component itself; x:Name is what FindName finds.
                    if (name == "Name")
                    {
                        ((FrameworkElement)target).Name = attribute.Value;
                    }
                }
                else if (name.Contains('.'))
                {
                    // An attached property such as Grid.Row, its owner named in the default namespace, goes through the
                    // owner's static Set method.
                    string[] owner = name.Split('.');
                    MethodInfo set = TypeOf(element.GetDefaultNamespace(), owner[0]).GetMethod("Set" + owner[1]);
                    set.Invoke(null, new[] { target, ConvertTo(attribute.Value, set.GetParameters()[1].ParameterType) });
                }
                else if (target.GetType().GetEvent(name) is EventInfo raised)
                {
                    MethodInfo handler = component.GetType().GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    raised.AddEventHandler(target, handler.CreateDelegate(raised.EventHandlerType, component));
                }
                else if (attribute.Value == "{Binding}")
                {
                    ((FrameworkElement)target).Bind(name);
                }
                else
                {
                    // The only markup extension this stub reads is the exact "{Binding}" above.
                    // Something like {StaticResource} or {Binding Path=...} reaches the property
                    // as plain text or fails to convert, whereas Silverlight resolves it.
                    PropertyInfo property = target.GetType().GetProperty(name);
                    property.SetValue(target, ConvertTo(attribute.Value, property.PropertyType));
                }
            }

            foreach (XElement child in element.Elements())
            {
                if (child.Name.LocalName.Contains('.'))
                {
                    // A property element such as Grid.RowDefinitions: its children go into that collection.
                    foreach (XElement item in child.Elements())
                    {
                        PropertyInfo property = target.GetType().GetProperty(child.Name.LocalName.Split('.')[1]);
                        ((IList)property.GetValue(target)).Add(Create(item, component));
                    }
                }
                else
                {
                    // A content child goes into a panel's Children, else into Content.
                    FrameworkElement created = (FrameworkElement)Create(child, component);
                    created.Parent = (FrameworkElement)target;
                    if (target.GetType().GetProperty("Children")?.GetValue(target) is IList children)
                    {
                        children.Add(created);
                    }
                    else
                    {
                        target.GetType().GetProperty("Content").SetValue(target, created);
                    }
                }
            }
        }

        private static object Create(XElement element, object component)
        {
            object created = Activator.CreateInstance(TypeOf(element.Name.Namespace, element.Name.LocalName));
            Fill(created, element, component);
            return created;
        }
    }
}
