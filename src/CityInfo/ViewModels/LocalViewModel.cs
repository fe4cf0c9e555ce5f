/*
 * Exposes one selected place to data binding by wrapping a LocalModel. The Nome, DataHoraLocal,
 * Detalhe and Localizacao properties read and write straight through to the model and raise
 * PropertyChanged only when the new value differs. Tempos holds the weather entries for the place,
 * and BtDel and BtFav pick a light or dark app bar icon path from the theme background brush.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Device.Location;
using System.Windows;
using System.Windows.Media;
using CityInfo.Models;

namespace CityInfo.ViewModels
{
    public class LocalViewModel : INotifyPropertyChanged
    {
        #region Properties

        private LocalModel localModel;
        /// <summary>
        /// Replacing the model raises no PropertyChanged, so bindings on the forwarding properties
        /// refresh only when those properties are set.
        /// </summary>
        public LocalModel LocalModel//Informações do Local selecionado para viagens
        {
            get
            { return localModel; }
            set
            { localModel = value; }
        }

        /// <summary>
        /// Assigned only in the constructor; callers clear and refill this same instance, so
        /// bindings keep seeing its changes.
        /// </summary>
        public ObservableCollection<TempoViewModel> Tempos//Informações dos tempos do Local selecionado
        {
            get;
            private set;
        }

        public string Nome
        {
            get
            {
                return localModel.Nome;
            }
            set
            {
                // The equality check avoids change notifications when the same value is set again,
                // such as on repeated timer ticks with no change.
                if (value != localModel.Nome)
                {
                    localModel.Nome = value;
                    NotifyPropertyChanged("Nome");
                }
            }
        }

        public DateTime DataHoraLocal
        {
            get
            {
                return localModel.DataHoraLocal;
            }
            set
            {
                if (value != localModel.DataHoraLocal)
                {
                    localModel.DataHoraLocal = value;
                    NotifyPropertyChanged("DataHoraLocal");
                }
            }
        }

        public string Detalhe
        {
            get
            {
                return localModel.Detalhe;
            }
            set
            {
                if (value != localModel.Detalhe)
                {
                    localModel.Detalhe = value;
                    NotifyPropertyChanged("Detalhe");
                }
            }
        }

        public GeoCoordinate Localizacao
        {
            get
            {
                return localModel.Localizacao;
            }
            set
            {
                if (value != localModel.Localizacao)
                {
                    localModel.Localizacao = value;
                    NotifyPropertyChanged("Localizacao");
                }
            }
        }

        private Color lightThemeBackground = Color.FromArgb(255, 255, 255, 255);
        private Color darkThemeBackground = Color.FromArgb(255, 0, 0, 0);
        /// <summary>
        /// Read once when the view model is built; the icon getters compare against this captured
        /// brush color.
        /// </summary>
        private SolidColorBrush backgroundBrush = Application.Current.Resources["PhoneBackgroundBrush"] as SolidColorBrush;
        public string BtDel
        {
            get
            {
                // A background exactly equal to opaque white selects the "L" icon; any other color
                // selects the "D" icon.
                if (backgroundBrush.Color == lightThemeBackground)
                    return "Content/Images/Icons/appbar.delete.restL.png";
                else
                    return "Content/Images/Icons/appbar.delete.restD.png";
            }
        }

        public string BtFav
        {
            get
            {
                if (backgroundBrush.Color == lightThemeBackground)
                    return "Content/Images/Icons/appbar.favs.addto.restL.png";
                else
                    return "Content/Images/Icons/appbar.favs.addto.restD.png";
            }
        }
        #endregion

        public LocalViewModel()
        {
            localModel = new LocalModel();
            // An empty name marks "no place selected"; the main page skips its data requests in
            // that case.
            localModel.Nome = "";
            Tempos = new ObservableCollection<TempoViewModel>();
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String propertyName)
        {
            // Copying the handler first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (null != handler)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
