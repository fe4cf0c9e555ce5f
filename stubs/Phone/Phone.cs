// Stand-in for the phone's part at start: it creates CityInfo's App, raises Launching, opens the DefaultTask page of
// WMAppManifest.xml and prints what that page shows: its named texts, headers and contents, and its app bar buttons.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Phone
{
    public static class Program
    {
        public static void Main()
        {
            CityInfo.App app = new CityInfo.App();
            PhoneApplicationService.Current.OnLaunching();
            XElement manifest = XElement.Load(typeof(CityInfo.App).Assembly.GetManifestResourceStream("WMAppManifest.xml"));
            app.RootFrame.Navigate(new Uri("/" + manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value, UriKind.Relative));
            object page = app.RootFrame.Content;
            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                object shown = field.GetValue(page);
                object text = (shown as TextBlock)?.Text ?? (shown as PivotItem)?.Header ?? (shown as Button)?.Content ?? (shown as ApplicationBarIconButton)?.Text;
                if (text != null)
                    Console.WriteLine(field.Name + ": " + text);
            }
        }
    }
}
