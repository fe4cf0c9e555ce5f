/*
 * Loads live data for the selected place (local time and weather) and keeps the shown local time
 * ticking. When the view model already holds a place name, the constructor starts two independent
 * async requests: a weather service call and an HTTP POST to a remote time server. Each completion
 * path clears its own busy flag, and the progress bar and dimmed layout are restored only once
 * both flags are false. The time reply is parsed into a DateTime, and a one-second timer then
 * advances it using the device clock.
 */
using System;
using System.Device.Location;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Microsoft.Phone.Tasks;
using CityInfo.CityInfoSvc;
using CityInfo.ViewModels;

namespace CityInfo
{
    public partial class MainPage : PhoneApplicationPage
    {
        /// <summary>
        /// Ticks once a second once remote time arrives; created only on a successful time reply.
        /// </summary>
        private DispatcherTimer cronometer;
        /// <summary>
        /// Device clock reading taken when the remote time was received; the tick handler measures
        /// elapsed time from it.
        /// </summary>
        private DateTime iniLocal;
        /// <summary>
        /// Remote local time as received, or DateTime.MinValue after a failure; the base that each
        /// tick adds to.
        /// </summary>
        private DateTime iniLocalViewModel;
        /// <summary>
        /// True while the time request is pending; the progress bar hides only when this and
        /// buscaTempos are both false.
        /// </summary>
        private bool buscaHora;
        private bool buscaTempos;

        public MainPage()
        {
            InitializeComponent();
            Loaded += new RoutedEventHandler(MainPage_Loaded);
            DataContext = App.LocalViewModel;
            // The view model constructor sets Nome to an empty string, so with no place chosen no
            // requests are made.
            if (App.LocalViewModel.LocalModel.Nome != "")
            {
                pbPrincipal.Visibility = Visibility.Visible;
                LayoutRoot.Opacity = 0.5;
                // Both flags must be set before either request starts, so a fast completion cannot
                // hide the progress bar early.
                buscaHora = buscaTempos = true;
                try
                {
                    CityInfoSvcClient ciClient = new CityInfoSvcClient();
                    ciClient.TemposPorLocalCompleted += new EventHandler<TemposPorLocalCompletedEventArgs>(ciClient_TemposPorLocalCompleted);
                    // The "0.##" format keeps at most two decimals, e.g. -23.5505 becomes
                    // "-23.55", and uses the current culture.
                    ciClient.TemposPorLocalAsync(
                    string.Format("{0:0.##}", App.LocalViewModel.LocalModel.Localizacao.Latitude),
                    string.Format("{0:0.##}", App.LocalViewModel.LocalModel.Localizacao.Longitude)
                    );
                }
                catch { }

                
                String uriString;
                HttpWebRequest request;

                try
                {
                    // Invariant culture keeps a dot as the decimal separator in the path whatever
                    // the phone's language.
                    uriString = String.Format(CultureInfo.InvariantCulture, "http://www.earthtools.org/timezone/{0}/{1}",
                        App.LocalViewModel.Localizacao.Latitude,
                        App.LocalViewModel.Localizacao.Longitude);
                    request = (HttpWebRequest)WebRequest.Create(uriString);
                    request.Method = "POST";
                    // The request body is written and closed empty in GetRequestStreamCallback
                    // before the response is requested.
                    request.BeginGetRequestStream(new AsyncCallback(GetRequestStreamCallback), request);
                }
                catch { }
            }
        }

        private void GetRequestStreamCallback(IAsyncResult asynchronousResult)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
                request.EndGetRequestStream(asynchronousResult).Close();
                request.BeginGetResponse(new AsyncCallback(GetResponseCallback), request);
            }
            catch
            {
                // Runs on a background thread, so UI and view model updates go through Invoke.
                Invoke(() =>
                {
                    iniLocalViewModel = App.LocalViewModel.DataHoraLocal = System.DateTime.MinValue;
                    MessageBox.Show("Problems on remote time server or internet connection");
                    buscaHora = false;
                    if (!buscaHora && !buscaTempos)
                    {
                        pbPrincipal.Visibility = Visibility.Collapsed;
                        LayoutRoot.Opacity = 1.0;
                    }
                });
            }
        }

        private void GetResponseCallback(IAsyncResult asynchronousResult)
        {
            Invoke(() =>
            {
                try
                {
                    HttpWebRequest request = (HttpWebRequest)asynchronousResult.AsyncState;
                    HttpWebResponse response = (HttpWebResponse)request.EndGetResponse(asynchronousResult);
                    Stream streamResponse = response.GetResponseStream();
                    XElement xmlResponse = XElement.Load(streamResponse);
                    // Expects isotime as "YYYY-MM-DD hh:mm:ss" followed by more text: the date is
                    // everything before the first space and the time is the eight characters after
                    // it.
                    String isotime = xmlResponse.Descendants("isotime").First().Value;
                    String dateString = isotime.Substring(0, isotime.IndexOf(" "));
                    String timeString = isotime.Substring(isotime.IndexOf(" ") + 1, 8);
                    streamResponse.Close();
                    response.Close();
                    // Fixed offsets on "YYYY-MM-DD" and "hh:mm:ss": year at 0 (4 chars), month at
                    // 5, day at 8, hour at 0, minute at 3, second at 6.
                    DateTime dateTime = new DateTime(
                        Convert.ToInt32(dateString.Substring(0, 4)),
                        Convert.ToInt32(dateString.Substring(5, 2)),
                        Convert.ToInt32(dateString.Substring(8, 2)),
                        Convert.ToInt32(timeString.Substring(0, 2)),
                        Convert.ToInt32(timeString.Substring(3, 2)),
                        Convert.ToInt32(timeString.Substring(6, 2)));
                    iniLocal = DateTime.Now;
                    iniLocalViewModel = App.LocalViewModel.DataHoraLocal = dateTime;
                    cronometer = new DispatcherTimer();
                    cronometer.Interval = TimeSpan.FromMilliseconds(1000);
                    cronometer.Tick += new EventHandler(cronometer_Tick);
                    cronometer.Start();
                }
                catch
                {
                    iniLocalViewModel = App.LocalViewModel.DataHoraLocal = System.DateTime.MinValue;
                    MessageBox.Show("Problems on remote time server or internet connection");
                }
                finally
                {
                    buscaHora = false;
                    if (!buscaHora && !buscaTempos)
                    {
                        pbPrincipal.Visibility = Visibility.Collapsed;
                        LayoutRoot.Opacity = 1.0;
                    }
                }
            });
        }

        /// <summary>
        /// Runs the action at once when already on the UI thread, otherwise queues it on the
        /// dispatcher without waiting.
        /// </summary>
        public static void Invoke(Action action)
        {
            if (Deployment.Current.Dispatcher.CheckAccess())
                action();
            else
                Deployment.Current.Dispatcher.BeginInvoke(action);
        }

        private void cronometer_Tick(object sender, EventArgs e)
        {
            // Remote time plus device time elapsed since it arrived; e.g. 90 seconds after receipt
            // the display shows the received time plus 90 seconds.
            App.LocalViewModel.DataHoraLocal = iniLocalViewModel.Add(System.DateTime.Now - iniLocal);
        }

        private void ciClient_TemposPorLocalCompleted(object sender, TemposPorLocalCompletedEventArgs e)
        {
            try
            {
                // Clearing App.LocalViewModel and adding to the DataContext touch the same
                // collection, because the constructor set DataContext to App.LocalViewModel.
                App.LocalViewModel.Tempos.Clear();
                foreach (TempoModel temp in e.Result)
                    (this.DataContext as LocalViewModel).Tempos.Add(new TempoViewModel(temp));
            }
            catch
            {
                // Any exception while reading or copying the results ends here; the busy flag is
                // still cleared in finally.
                MessageBox.Show("Problems on remote weather server or internet connection");
            }
            finally
            {
                buscaTempos = false;
                if (!buscaHora && !buscaTempos)
                {
                    pbPrincipal.Visibility = Visibility.Collapsed;
                    LayoutRoot.Opacity = 1.0;
                }
            }
        }
        
        /// <summary>
        /// Resource culture follows the thread culture, and the app bar buttons are found by index,
        /// so their order must match the page markup.
        /// </summary>
        private void MainPage_Loaded(object sender, RoutedEventArgs e)
        {
            //Para alterar a cultura dos textos mudar esta cultura
            CityInfo.Content.UIResource.Culture = System.Threading.Thread.CurrentThread.CurrentCulture;

            (ApplicationBar.Buttons[0] as ApplicationBarIconButton).Text = CityInfo.Content.UIResource.MainPageAppButtonBuscarText;
            (ApplicationBar.Buttons[1] as ApplicationBarIconButton).Text = CityInfo.Content.UIResource.MainPageAppButtonContactText;
            tbInfoSource.Text = CityInfo.Content.UIResource.MainPageTbInfoSource;
        }

        private void AppButtonBuscar_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/Busca.xaml", UriKind.Relative));
        }

        private void AppButtonContato_Click(object sender, EventArgs e)
        {
            EmailComposeTask emailComposeTask = new EmailComposeTask();
            emailComposeTask.To = "feedback@mail.example";
            emailComposeTask.Subject = "[CityInfo]";
            emailComposeTask.Show();
        }
    }
}
