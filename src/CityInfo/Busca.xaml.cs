/*
 * Runs the search page: it binds to the shared App.BuscaViewModel, loads favourites, and sets
 * localized texts once loaded. Searching dims and disables the page, then hands the affected
 * controls to RealizaBusca. Adding or removing a favourite asks for confirmation and reloads the
 * list only when the view model reports success. Choosing a result copies its LocalModel into
 * App.LocalViewModel, clears the old times and returns to MainPage.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Threading;
using System.Windows.Resources;

using CityInfo;
using CityInfo.Models.CityInfoLDB;
using CityInfo.ViewModels;
namespace CityInfo
{
    public partial class Busca : PhoneApplicationPage
    {
        public Busca()
        {
            InitializeComponent();
            // The page has no view model of its own. CarregarFavoritas must fill Favoritas here,
            // because Busca_Loaded reads its Count to choose the starting pivot.
            DataContext = App.BuscaViewModel;
            App.BuscaViewModel.CarregarFavoritas();
            
            //Selecionar código cultural:
            this.Loaded += new RoutedEventHandler(Busca_Loaded);
      
        }

        void Busca_Loaded(object sender, RoutedEventArgs e)
        {
            // The resource culture is set from the thread culture before any string is read, so
            // the headers and button texts below use the device language.
            CityInfo.Content.UIResource.Culture = Thread.CurrentThread.CurrentCulture;
            piSearch.Header = CityInfo.Content.UIResource.BuscaPivotItemSearch;
            piFavorites.Header = CityInfo.Content.UIResource.BuscaPivotItemFav;
            BtBusca.Content = CityInfo.Content.UIResource.BuscaBtBuscarContent;
            // Index 1 is the favourites pivot. With no favourites the pivot keeps its default
            // selection.
            if (App.BuscaViewModel.Favoritas.Count > 0)
            {
                pivotBusca.SelectedIndex = 1;
            }

            (this.ApplicationBar.Buttons[0] as ApplicationBarIconButton).Text 
                = CityInfo.Content.UIResource.BuscarAppButtonVoltarText;
        }

        private void BtBusca_Click(object sender, RoutedEventArgs e)
        {
            
            // Nothing in this handler makes the controls visible, enabled or opaque again. The
            // progress bar, pivot and root are passed to RealizaBusca so it can change their
            // state.
            pbBusca.Visibility = Visibility.Visible;
            pivotBusca.IsEnabled = false;
            LayoutRoot.Opacity = 0.5;
            App.BuscaViewModel.RealizaBusca(pbBusca, pivotBusca, LayoutRoot);
        }

        private void lbResultado_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection is cleared, so the guard skips navigation in
            // that case.
            if (e.AddedItems.Count > 0)
            {
                App.LocalViewModel.LocalModel = (e.AddedItems[0] as LocalViewModel).LocalModel;
                // A default DateTime and an empty Tempos are set so the previous place's time and
                // forecasts are not kept with the new LocalModel.
                App.LocalViewModel.LocalModel.DataHoraLocal = new DateTime();
                App.LocalViewModel.Tempos.Clear();
                NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(CityInfo.Content.UIResource.BuscaPivotItemSearchAddQuestion, CityInfo.Content.UIResource.BuscaPivotItemSearchCaptionQuestion, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The row's LocalViewModel comes from the clicked button's Tag. The list reloads
                // only when SalvarFavorita returns true.
                if (App.BuscaViewModel.SalvarFavorita(((e.OriginalSource as Button).Tag as LocalViewModel).LocalModel))
                {
                    //Recarrega
                    App.BuscaViewModel.CarregarFavoritas();
                }
            }
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(CityInfo.Content.UIResource.BuscaPivotItemSearchDelQuestion, CityInfo.Content.UIResource.BuscaPivotItemSearchCaptionQuestion, MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // This works like the add handler, but RemoverFavorita must return true before the
                // favourites are reloaded.
                if (App.BuscaViewModel.RemoverFavorita(((e.OriginalSource as Button).Tag as LocalViewModel).LocalModel))
                {
                    //Recarrega
                    App.BuscaViewModel.CarregarFavoritas();
                }
            }
        }

        private void AppButtonVoltar_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));     
        }
    }
}
