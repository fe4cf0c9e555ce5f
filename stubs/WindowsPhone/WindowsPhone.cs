// Stand-in for the phone runtime: the Silverlight for Windows Phone 7.1 and Microsoft.Phone types that CityInfo uses,
// plus System.Device.Location.GeoCoordinate. No layout, rendering, data binding or templates: it loads XAML (elements,
// plain attributes, events, x:Name), navigates pages, raises clicks and selections, writes message boxes and the e-mail
// composer to the console, runs the dispatcher's work at once and ticks DispatcherTimer from a timer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Threading;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

[assembly: InternalsVisibleTo("Phone")]

namespace System.Windows
{
    public class Application
    {
        public Application() { Current = this; }
        public static Application Current { get; private set; }
        /// <summary>
        /// Only this brush is present, fixed to opaque black; on the phone its value follows the
        /// theme and is white in the light one.
        /// </summary>
        public Dictionary<object, object> Resources { get; } = new Dictionary<object, object> { { "PhoneBackgroundBrush", new SolidColorBrush(Color.FromArgb(255, 0, 0, 0)) } };
        public SilverlightHost Host { get; } = new SilverlightHost();
        public UIElement RootVisual { get; set; }
        /// <summary>
        /// Nothing here raises UnhandledException, so its handlers never run, unlike Silverlight,
        /// which raises it for uncaught exceptions.
        /// </summary>
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        internal static XElement Xaml(Assembly assembly, Uri uri) => XElement.Load(assembly.GetManifestResourceStream(uri.OriginalString.Split('/').Last()));

        public static void LoadComponent(object component, Uri resourceLocator) => Load(component, Xaml(component.GetType().Assembly, resourceLocator), null);

        static void Load(object component, XElement element, object parent)
        {
            foreach (XElement child in element.Elements().Where(e => e.Name.LocalName != "DataTemplate"))
            {
                Type type = typeof(Application).Assembly.GetTypes().FirstOrDefault(t => t.Name == child.Name.LocalName);
                object item = type == null ? parent : Activator.CreateInstance(type);
                if (type != null)
                {
                    foreach (XAttribute attribute in child.Attributes()) Set(component, item, attribute.Name.LocalName, attribute.Value);
                    if (item is ApplicationBar bar) ((PhoneApplicationPage)component).ApplicationBar = bar;
                    if (parent is ApplicationBar parentBar) parentBar.Buttons.Add(item);
                }
                Load(component, child, item);
            }
        }

        static void Set(object component, object item, string name, string value)
        {
            EventInfo handler = item.GetType().GetEvent(name);
            PropertyInfo property = item.GetType().GetProperty(name);
            if (name == "Name" && component is FrameworkElement page) page.names[value] = item;
            else if (handler != null) handler.AddEventHandler(item, Delegate.CreateDelegate(handler.EventHandlerType, component, value));
            else if (property != null && property.CanWrite && !value.StartsWith("{"))
                property.SetValue(item, property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, value) : Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }
    public enum Visibility { Visible, Collapsed }

    public class UIElement
    {
        public Visibility Visibility { get; set; }
        public double Opacity { get; set; } = 1.0;
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();
        public object Tag { get; set; }
        public object DataContext { get; set; }
        public event RoutedEventHandler Loaded;
        internal void OnLoaded() => Loaded?.Invoke(this, new RoutedEventArgs());
        public object FindName(string name) => names.TryGetValue(name, out object item) ? item : null;
    }

    public class RoutedEventArgs : EventArgs { public object OriginalSource { get; internal set; } }
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
    public enum MessageBoxButton { OK, OKCancel }
    public enum MessageBoxResult { None, OK, Cancel }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText) => Show(messageBoxText, "", MessageBoxButton.OK);
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine("MessageBox: " + caption + " " + messageBoxText);
            // Returns OK at once with no user choice, so OKCancel never gives Cancel as it can on
            // the phone.
            return MessageBoxResult.OK;
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost { public Settings Settings { get; } = new Settings(); }
    public class Settings { public bool EnableFrameRateCounter { get; set; } }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement { public bool IsEnabled { get; set; } = true; }
    public class StackPanel : FrameworkElement { }
    public class TextBlock : FrameworkElement { public string Text { get; set; } }
    public class TextBox : Control { public string Text { get; set; } }
    public class ProgressBar : Control { }
    public class ListBox : Selector { }

    public class Button : Control
    {
        public object Content { get; set; }
        public event RoutedEventHandler Click;
        public void PerformClick() => Click?.Invoke(this, new RoutedEventArgs { OriginalSource = this });
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems) { AddedItems = addedItems; }
        public IList AddedItems { get; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}

namespace System.Windows.Controls.Primitives
{
    public class Selector : Control
    {
        private int selectedIndex = -1;
        public IEnumerable ItemsSource { get; set; }
        public event SelectionChangedEventHandler SelectionChanged;
        public int SelectedIndex
        {
            get => selectedIndex;
            set
            {
                // SelectionChanged fires even when the index is unchanged and never lists removed
                // items, unlike Silverlight, which raises it only on a real change.
                selectedIndex = value;
                IList added = ItemsSource is IList items && value >= 0 && value < items.Count ? new[] { items[value] } : new object[0];
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(new object[0], added));
            }
        }
    }
}

namespace System.Windows.Media
{
    public record struct Color(byte A, byte R, byte G, byte B)
    {
        public static Color FromArgb(byte a, byte r, byte g, byte b) => new Color(a, r, g, b);
    }

    public class SolidColorBrush
    {
        public SolidColorBrush(Color color) { Color = color; }
        public Color Color { get; set; }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }
    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationService
    {
        internal PhoneApplicationFrame Frame;
        public bool Navigate(Uri source) => Frame.Navigate(source);
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        /// <summary>
        /// Always true, even off the dispatcher's thread, where Silverlight returns false.
        /// </summary>
        public bool CheckAccess() => true;
        public void BeginInvoke(Action a) => a();
    }

    public class DispatcherTimer
    {
        private global::System.Threading.Timer timer;
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;
        /// <summary>
        /// Tick runs on thread-pool threads, not on the UI thread as in Silverlight, and this class
        /// offers no way to stop it.
        /// </summary>
        public void Start() => timer = new global::System.Threading.Timer(state => Tick?.Invoke(this, EventArgs.Empty), null, Interval, Interval);
    }
}

namespace System.Windows.Ink { public class Stroke { } }
namespace System.Windows.Media.Animation { public class Storyboard { } }
namespace System.Windows.Resources { public class StreamResourceInfo { } }
namespace System.Windows.Markup { public class XamlReader { } }
namespace System.Windows.Automation { public class AutomationProperties { } }
namespace Microsoft.Phone.Marketplace { public class LicenseInformation { } }

namespace System.Device.Location
{
    public class GeoCoordinate
    {
        /// <summary>
        /// No range check here; the real GeoCoordinate throws for a latitude outside -90 to 90 or a
        /// longitude outside -180 to 180.
        /// </summary>
        public GeoCoordinate(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public ApplicationBar ApplicationBar { get; set; }
        public NavigationService NavigationService { get; internal set; }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        public object Content { get; private set; }
        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Navigation here is synchronous, keeps no back stack, never raises NavigationFailed and
        /// always returns true, unlike the real frame, which navigates asynchronously.
        /// </summary>
        public bool Navigate(Uri source)
        {
            Assembly assembly = Application.Current.GetType().Assembly;
            string page = Application.Xaml(assembly, source).Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml")).Value;
            PhoneApplicationPage content = (PhoneApplicationPage)Activator.CreateInstance(assembly.GetType(page));
            content.NavigationService = new NavigationService { Frame = this };
            Content = content;
            Navigated?.Invoke(this, new NavigationEventArgs());
            content.OnLoaded();
            return true;
        }
    }

    public class Pivot : Selector { }
    public class PivotItem : Control { public object Header { get; set; } }
}

namespace Microsoft.Phone.Shell
{
    public class ApplicationBar { public IList Buttons { get; } = new ArrayList(); }

    public class ApplicationBarIconButton
    {
        public string Text { get; set; }
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public static class SystemTray { }
    public enum IdleDetectionMode { Enabled, Disabled }
    public class LaunchingEventArgs : EventArgs { }
    public class ActivatedEventArgs : EventArgs { }
    public class DeactivatedEventArgs : EventArgs { }
    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }
        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
        /// <summary>
        /// Only Launching can be raised here; Activated, Deactivated and Closing never fire, though
        /// the phone raises them as the app changes state.
        /// </summary>
        internal void OnLaunching() => Launching?.Invoke(this, new LaunchingEventArgs());
    }
}

namespace Microsoft.Phone.Tasks
{
    public class EmailComposeTask
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public void Show() => Console.WriteLine("EmailComposeTask: To " + To + ", Subject " + Subject);
    }
}
