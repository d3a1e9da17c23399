/*
 * Loads a window's markup from an embedded resource at run time and moves the parsed result into
 * an existing window. Handler references are first taken out of the markup and kept as name, event
 * and method triples. After parsing, the loaded window's local properties, bindings, resources,
 * name scope and content move onto the given window, and named elements fill the fields of the
 * same name. Handlers are bound last, once every name they look up is registered on the window's
 * scope.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;

namespace TFlex.Gears.Plugin.Interface
{
    /// <summary>
    /// Loads a window's .xaml, shipped as the plug-in's resource "TFlex.Gears.Plugin.Xaml.&lt;class name&gt;.xaml",
    /// into the window at run time: the window takes the loaded root's properties and content, its
    /// named elements fill the fields of the same name, and the handlers that the .xaml names are
    /// hooked to the window's methods.
    /// </summary>
    internal static class XamlComponentLoader
    {
        private static readonly XNamespace xamlNs = "http://schemas.microsoft.com/winfx/2006/xaml";

        public static void Load(Window component)
        {
            var type = component.GetType();
            XDocument document;
            // The resource name comes from the simple class name, so WheelPositioningPreviewDialog
            // reads TFlex.Gears.Plugin.Xaml.WheelPositioningPreviewDialog.xaml; a missing resource
            // gives a null stream and XDocument.Load throws.
            using (var stream = type.Assembly.GetManifestResourceStream("TFlex.Gears.Plugin.Xaml." + type.Name + ".xaml"))
            {
                document = XDocument.Load(stream);
            }

            var root = document.Root;
            // x:Class belongs only to compiled markup; removing it lets XamlReader parse the
            // document as loose markup.
            root.Attribute(xamlNs + "Class")?.Remove();

            // Handlers named in the markup: taken out before parsing and hooked afterwards by name.
            var handlers = new List<Tuple<string, string, MethodInfo>>();
            var styleHandlers = new List<Tuple<string, string, MethodInfo>>();
            int generatedNames = 0;
            // ToList takes a snapshot, so elements and attributes can be removed during the walk.
            foreach (var element in document.Descendants().ToList())
            {
                if (element.Name.LocalName == "EventSetter")
                {
                    // A style's handler: added to the style, found by its key, once loaded.
                    styleHandlers.Add(Tuple.Create((string)element.Parent.Attribute(xamlNs + "Key"), (string)element.Attribute("Event"),
                        type.GetMethod((string)element.Attribute("Handler"), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)));
                    element.Remove();
                    continue;
                }

                // Only attributes without a namespace prefix are candidates, and one counts as a
                // handler only when its value names a two-parameter method of the window, as
                // Click="OnOk" would; Width="100" stays.
                foreach (var attribute in element.Attributes().Where(a => a.Name.Namespace == XNamespace.None).ToList())
                {
                    var method = type.GetMethod(attribute.Value, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (method == null || method.GetParameters().Length != 2)
                    {
                        continue;
                    }

                    string name = (string)element.Attribute(xamlNs + "Name") ?? (string)element.Attribute("Name");
                    if (name == null)
                    {
                        // Unnamed elements get generated names __handler0, __handler1 and so on,
                        // so that they can be found in the name scope after parsing.
                        name = "__handler" + generatedNames++;
                        element.SetAttributeValue(xamlNs + "Name", name);
                    }

                    handlers.Add(Tuple.Create(name, attribute.Name.LocalName, method));
                    attribute.Remove();
                }
            }

            // Read after the handlers are taken out: a root that names a handler has been named
            // by then, and the name must lead to the window, not to the loaded copy.
            string rootName = (string)root.Attribute(xamlNs + "Name");
            var loaded = (Window)XamlReader.Parse(document.ToString());
            var scope = (NameScope)NameScope.GetNameScope(loaded);

            object content = loaded.Content;
            // The content is detached first because a WPF element can have only one logical
            // parent; it is handed to the window at the end.
            loaded.Content = null;
            var values = loaded.GetLocalValueEnumerator();
            var properties = new List<LocalValueEntry>();
            while (values.MoveNext())
            {
                properties.Add(values.Current);
            }

            // Read-only properties cannot be set, and Content and the name scope are moved
            // separately, so these are skipped.
            foreach (var entry in properties.Where(e => !e.Property.ReadOnly && e.Property != ContentControl.ContentProperty && e.Property != NameScope.NameScopeProperty))
            {
                component.SetValue(entry.Property, entry.Value);
            }

            foreach (var binding in loaded.CommandBindings.Cast<System.Windows.Input.CommandBinding>().ToList())
            {
                component.CommandBindings.Add(binding);
            }

            foreach (var binding in loaded.InputBindings.Cast<System.Windows.Input.InputBinding>().ToList())
            {
                component.InputBindings.Add(binding);
            }

            component.Resources = loaded.Resources;
            if (rootName != null)
            {
                // The root name was registered for the loaded copy; registering it again points it
                // at the window.
                scope.UnregisterName(rootName);
                scope.RegisterName(rootName, component);
            }

            NameScope.SetNameScope(component, scope);
            component.Content = content;

            foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only fields whose name matches a registered element and whose type accepts it
                // are filled.
                if (scope.FindName(field.Name) is object element && field.FieldType.IsInstanceOfType(element))
                {
                    field.SetValue(component, element);
                }
            }

            foreach (var handler in styleHandlers)
            {
                // The style is looked up by key in the content and its logical descendants; when
                // none is found, the handler is not added.
                var style = FindResource(content as DependencyObject, handler.Item1) as Style;
                // The Event value has the form Owner.Event, such as Button.Click; First throws
                // when no registered routed event matches.
                var owner = handler.Item2.Split('.');
                var routedEvent = EventManager.GetRoutedEvents().First(e => e.Name == owner[1] && e.OwnerType.Name == owner[0]);
                style?.Setters.Add(new EventSetter(routedEvent, Delegate.CreateDelegate(routedEvent.HandlerType, component, handler.Item3)));
            }

            foreach (var handler in handlers)
            {
                object target = scope.FindName(handler.Item1);
                var eventInfo = target.GetType().GetEvent(handler.Item2);
                eventInfo.AddEventHandler(target, Delegate.CreateDelegate(eventInfo.EventHandlerType, component, handler.Item3));
            }
        }

        /// <summary>
        /// Depth-first search: an element's own resources are checked before its children, and the
        /// first match wins; null when element is null or nothing matches.
        /// </summary>
        private static object FindResource(DependencyObject element, string key)
        {
            if (element == null)
            {
                return null;
            }

            if (element is FrameworkElement frameworkElement && frameworkElement.Resources.Contains(key))
            {
                return frameworkElement.Resources[key];
            }

            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
            {
                if (FindResource(child, key) is object found)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
