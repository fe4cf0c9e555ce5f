/*
 * Holds the search page's state: the typed city name, the places a geocoding request returns, and
 * the favourite places kept in a local SQL CE database. RealizaBusca sends the name asynchronously
 * and, when the reply arrives, refills Resultados and puts the caller's controls back to their
 * normal look. The favourite methods each open their own database context through AbrirBanco and
 * dispose it before returning. NovoLocal builds the LocalViewModel items for both lists, and
 * Cidade raises PropertyChanged so bound controls follow it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Device.Location;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using CityInfo.GeocodeSvc;
using CityInfo.Models;
using CityInfo.Models.CityInfoLDB;

namespace CityInfo.ViewModels
{
    public class BuscaViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// The database lives in isolated storage, and AbrirBanco creates it from this string when
        /// it does not exist yet.
        /// </summary>
        private const string ConnectionString = "Data Source=isostore:/CityInfo.sdf";
        private const string BingMapsKey = "";//Chave do Bing Maps do autor: não acompanha o código

        #region Properties

        private string cidade;
        public string Cidade//Nome digitado para a busca
        {
            get
            { return cidade; }
            set
            {
                // An unchanged value raises no PropertyChanged, so a binding writing back the same
                // text causes no extra notification.
                if (value != cidade)
                {
                    cidade = value;
                    NotifyPropertyChanged("Cidade");
                }
            }
        }

        /// <summary>
        /// The collection object is never replaced, only cleared and refilled, so bindings made to
        /// it at start keep working.
        /// </summary>
        public ObservableCollection<LocalViewModel> Resultados//Locais encontrados pela busca
        {
            get;
            private set;
        }

        public ObservableCollection<LocalViewModel> Favoritas//Locais salvos no banco local
        {
            get;
            private set;
        }
        #endregion

        public BuscaViewModel()
        {
            Resultados = new ObservableCollection<LocalViewModel>();
            Favoritas = new ObservableCollection<LocalViewModel>();
        }

        /// <summary>
        /// The method returns before the reply arrives, and the controls passed in are restored in
        /// the finally block whether the search worked or not.
        /// </summary>
        public void RealizaBusca(ProgressBar pbBusca, Pivot pivotBusca, StackPanel layoutRoot)
        {
            GeocodeRequest request = new GeocodeRequest();
            request.Credentials = new Credentials();
            request.Credentials.ApplicationId = BingMapsKey;
            request.Query = Cidade;
            GeocodeServiceClient geocodeService = new GeocodeServiceClient();
            // The handler is attached before GeocodeAsync is called, so the completion cannot be
            // missed; when the call failed, reading e.Result throws and ends in the catch.
            geocodeService.GeocodeCompleted += (sender, e) =>
            {
                try
                {
                    // Old results are cleared first, so after a failure the list is empty or
                    // partly filled. Each place uses only its first location, and a result with no
                    // locations throws.
                    Resultados.Clear();
                    foreach (GeocodeResult result in e.Result.Results)
                        Resultados.Add(NovoLocal(result.DisplayName, result.Address.CountryRegion, result.Locations[0].Latitude, result.Locations[0].Longitude));
                }
                catch
                {
                    MessageBox.Show("Problems on remote search server or internet connection");
                }
                finally
                {
                    pbBusca.Visibility = Visibility.Collapsed;
                    pivotBusca.IsEnabled = true;
                    layoutRoot.Opacity = 1.0;
                }
            };
            geocodeService.GeocodeAsync(request);
        }

        public void CarregarFavoritas()
        {
            // Clearing first keeps repeated loads from doubling the list.
            Favoritas.Clear();
            using (LocalDB db = AbrirBanco())
            {
                foreach (Local local in db.Locals)
                    Favoritas.Add(NovoLocal(local.Nome, local.Detalhes, (double)local.Latitude, (double)local.Longitude));
            }
        }

        public bool SalvarFavorita(LocalModel localModel)
        {
            using (LocalDB db = AbrirBanco())
            {
                try
                {
                    // Coordinates are stored as decimal; any failure of the insert or of
                    // SubmitChanges returns false, and the tests show a second save of the same
                    // place ends there.
                    db.Locals.InsertOnSubmit(new Local { Nome = localModel.Nome, Detalhes = localModel.Detalhe, Latitude = (decimal)localModel.Localizacao.Latitude, Longitude = (decimal)localModel.Localizacao.Longitude });
                    db.SubmitChanges();
                    return true;
                }
                catch
                {
                    return false;//Já é favorita
                }
            }
        }

        public bool RemoverFavorita(LocalModel localModel)
        {
            using (LocalDB db = AbrirBanco())
            {
                // Rows are matched by coordinates alone, converted to decimal as on save: removing
                // 38.72, -9.14 deletes every row with exactly those values, while 38.72, -77.04
                // stays.
                decimal latitude = (decimal)localModel.Localizacao.Latitude, longitude = (decimal)localModel.Localizacao.Longitude;
                List<Local> locais = db.Locals.Where(local => local.Latitude == latitude && local.Longitude == longitude).ToList();
                db.Locals.DeleteAllOnSubmit(locais);
                db.SubmitChanges();
                // The count comes from the rows fetched before deleting, so false means nothing
                // matched.
                return locais.Count > 0;
            }
        }

        /// <summary>
        /// The caller owns the returned context and must dispose it; each caller here does so with
        /// using.
        /// </summary>
        private static LocalDB AbrirBanco()
        {
            LocalDB db = new LocalDB(ConnectionString);
            if (!db.DatabaseExists())
                db.CreateDatabase();
            return db;
        }

        private static LocalViewModel NovoLocal(string nome, string detalhe, double latitude, double longitude)
        {
            LocalViewModel local = new LocalViewModel();
            local.LocalModel = new LocalModel { Nome = nome, Detalhe = detalhe, Localizacao = new GeoCoordinate(latitude, longitude) };
            return local;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
