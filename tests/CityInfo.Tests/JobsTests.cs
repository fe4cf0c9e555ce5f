/*
 * Starts the CityInfo app, opens MainPage and acts as the user by finding named controls on the
 * current page and clicking them, then checks view model state, controls, files and console
 * output. One set of local servers is started per test run on a free loopback port and serves as
 * the proxy for web requests; pointing the proxy at another unused port makes those requests fail.
 * The constructor wipes isolated storage and the App's static view models, so each test starts
 * from a new database. Tests run one at a time because they share the console, the proxy, the
 * App's statics and the database file.
 */
using System;
using System.Device.Location;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using CityInfo.Models;
using CityInfo.ViewModels;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CityInfo.Tests
{
    // Boots the app as the phone does and acts as the user through the phone stand-in, one job a test.
    public class JobsTests
    {
        /// <summary>
        /// A static initializer runs once, so the servers are started once for every test in the
        /// class.
        /// </summary>
        private static readonly int serversPort = StartServers();
        private readonly StringWriter console = new StringWriter();
        private readonly App app;
        private readonly LocalViewModel lisboa;

        public JobsTests()
        {
            // Removes the database left by an earlier test.
            if (Directory.Exists("isostore:"))
                Directory.Delete("isostore:", true);
            // These private static fields of App are set to null by reflection so view model state
            // from an earlier test is not reused through them.
            foreach (string viewModel in new[] { "buscaViewModel", "localViewModel" })
                typeof(App).GetField(viewModel, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Captures what the app writes, such as message texts, for the assertions; it is
            // synchronized because service callbacks may write from other threads.
            Console.SetOut(TextWriter.Synchronized(console));
            // Sends web requests to the local servers.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + serversPort);
            app = new App();
            app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            lisboa = new LocalViewModel { LocalModel = new LocalModel { Nome = "Lisboa, Portugal", Detalhe = "Portugal", Localizacao = new GeoCoordinate(38.72, -9.14) } };
        }

        private static int StartServers()
        {
            int port = FreePort();
            Servers.Program.Start(port);
            return port;
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped at once, so nothing
            // listens there and requests sent to it fail.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Looks the name up on the current page, so it must be called after navigating to the page
        /// that owns the control.
        /// </summary>
        private T Named<T>(string name) => (T)((FrameworkElement)app.RootFrame.Content).FindName(name);

        private void Wait(string progressBar)
        {
            // Polls every 100 ms, at most 200 times (about 20 seconds), while the bar is visible;
            // the assertion after it makes a timeout fail the test.
            for (int i = 0; i < 200 && Named<ProgressBar>(progressBar).Visibility == Visibility.Visible; i++)
                Thread.Sleep(100);
            Assert.Equal(Visibility.Collapsed, Named<ProgressBar>(progressBar).Visibility);
        }

        private void Search(string cidade)
        {
            // Sets the bound text on the view model directly, then checks that the pivot and
            // opacity were restored as RealizaBusca's completion does.
            App.BuscaViewModel.Cidade = cidade;
            Named<Button>("BtBusca").PerformClick();
            Wait("pbBusca");
            Assert.True(Named<Pivot>("pivotBusca").IsEnabled);
            Assert.Equal(1.0, Named<StackPanel>("LayoutRoot").Opacity);
        }

        private void Open(object local)
        {
            // A one-item source with index 0 selected triggers the page's selection handling for
            // that place, which shows pbPrincipal until its requests end.
            Named<ListBox>("lbResultado").ItemsSource = new[] { local };
            Named<ListBox>("lbResultado").SelectedIndex = 0;
            Wait("pbPrincipal");
        }

        // The "+" and "-" buttons of a list's template, with the item as their Tag.
        private void TemplateButton(string handler, LocalViewModel item)
        {
            // The item travels in Tag as in the list templates; the handler is bound by name to
            // the current page, so it must match RoutedEventHandler.
            Button button = new Button { Tag = item };
            button.Click += (RoutedEventHandler)Delegate.CreateDelegate(typeof(RoutedEventHandler), app.RootFrame.Content, handler);
            button.PerformClick();
        }

        [Fact]
        public void StartPageShowsItsTextsAndContatoWritesAnEmail()
        {
            Assert.Equal("Hora: earthtools.org. Tempo: CityInfoSvc.", Named<TextBlock>("tbInfoSource").Text);
            Assert.Equal("contato", Named<ApplicationBarIconButton>("AppButtonContato").Text);
            Named<ApplicationBarIconButton>("AppButtonContato").PerformClick();
            Assert.Contains("To feedback@mail.example, Subject [CityInfo]", console.ToString());
        }

        [Fact]
        public void BuscaOpensOnANewDatabaseAndVoltarReturns()
        {
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            Assert.IsType<Busca>(app.RootFrame.Content);
            Assert.True(File.Exists("isostore:/CityInfo.sdf"));
            Named<ApplicationBarIconButton>("AppButtonVoltar").PerformClick();
            Assert.IsType<MainPage>(app.RootFrame.Content);
        }

        [Fact]
        public void MaisSavesAFavouriteOnceAndItOutlivesARestart()
        {
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            TemplateButton("Button_Click", lisboa);
            // A second click and a direct save that returns false show the place is stored only
            // once.
            TemplateButton("Button_Click", lisboa);
            Assert.False(App.BuscaViewModel.SalvarFavorita(lisboa.LocalModel));
            // A new view model reads back from the database, as after a restart, with coordinates
            // passed through decimal and back to double.
            BuscaViewModel restarted = new BuscaViewModel();
            restarted.CarregarFavoritas();
            LocalViewModel favorita = restarted.Favoritas.Single();
            Assert.Equal(("Lisboa, Portugal", "Portugal", 38.72, -9.14), (favorita.Nome, favorita.Detalhe, favorita.Localizacao.Latitude, favorita.Localizacao.Longitude));
        }

        [Fact]
        public void MenosRemovesAFavourite()
        {
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            TemplateButton("Button_Click", lisboa);
            // Washington shares Lisboa's latitude 38.72 but not its longitude, so removing Lisboa
            // by coordinates must keep it.
            Assert.True(App.BuscaViewModel.SalvarFavorita(new LocalModel { Nome = "Washington, Estados Unidos", Detalhe = "Estados Unidos", Localizacao = new GeoCoordinate(38.72, -77.04) }));
            // The first favourite is expected to be Lisboa, saved before Washington.
            TemplateButton("Button_Click_1", App.BuscaViewModel.Favoritas.First());
            Assert.Equal("Washington, Estados Unidos", App.BuscaViewModel.Favoritas.Single().Nome);
            // Lisboa is already gone, so nothing matches and the result is false.
            Assert.False(App.BuscaViewModel.RemoverFavorita(lisboa.LocalModel));
        }

        [Fact]
        public void BuscaOpensOnFavoritasWhenThereAreAny()
        {
            App.BuscaViewModel.SalvarFavorita(lisboa.LocalModel);
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            // Index 1 is the favourites pivot item, chosen when at least one favourite exists.
            Assert.Equal(1, Named<Pivot>("pivotBusca").SelectedIndex);
        }

        [Fact]
        public void SearchFillsResultadosWithTheMatchingPlaces()
        {
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            Search("paris");
            // Places come in the order the server returns them.
            Assert.Equal(new[] { "França", "Estados Unidos" }, App.BuscaViewModel.Resultados.Select(local => local.Detalhe));
            Search("Atlântida");
            Assert.Empty(App.BuscaViewModel.Resultados);
            // A search with no matches shows no error message.
            Assert.DoesNotContain("MessageBox", console.ToString());
            // An unused port makes the next request fail, which leads to the catch branch and its
            // message.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            Search("Paris");
            Assert.Contains("Problems on remote search server or internet connection", console.ToString());
        }

        [Fact]
        public void OpeningAPlaceShowsItsLocalTimeAndForecast()
        {
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            // Both the time and the weather requests fail, so DataHoraLocal keeps its default
            // DateTime.MinValue.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + FreePort());
            Open(lisboa);
            Assert.Contains("Problems on remote time server or internet connection", console.ToString());
            Assert.Contains("Problems on remote weather server or internet connection", console.ToString());
            Assert.Equal(DateTime.MinValue, App.LocalViewModel.DataHoraLocal);

            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + serversPort);
            Named<ApplicationBarIconButton>("AppButtonBuscar").PerformClick();
            Search("Tóquio");
            Open(App.BuscaViewModel.Resultados.Single());
            Assert.Equal("Tóquio, Japão", App.LocalViewModel.Nome);
            // Tokyo's local time should be UTC plus 9 hours, within one minute either way.
            Assert.InRange((App.LocalViewModel.DataHoraLocal - DateTime.UtcNow.AddHours(9)).TotalMinutes, -1, 1);
            Assert.Equal(new[] { "Ensolarado", "Nublado", "Chuva" }, App.LocalViewModel.Tempos.Select(tempo => tempo.TempoModel.Condicao));
        }
    }
}
