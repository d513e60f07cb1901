/*
 * Builds the main menu entries, each holding an async command that navigates through
 * IAppPageControl. Choosing an entry in the list runs its command. The Apuração entry picks a city
 * in this order: the city saved in the configuration, then the device position reverse-geocoded
 * and looked up through LocalizacaoService. A city found this way is saved for the next time. Any
 * step that fails shows a message and usually opens the state chooser.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ValdeDor.Annotations;
using ValdeDor.Services;
using ValdeDor.Views;
using Plugin.Connectivity;
using Xamarin.Forms;

namespace ValdeDor.ViewModels
{
    public class MainPageViewModel : INotifyPropertyChanged
    {
        private bool _isBusy;

        /// <summary>
        /// Filled once in the constructor; the order of the Add calls is the order of the menu.
        /// </summary>
        public ObservableCollection<PrincipalMenuItem> Itens { get; } = new ObservableCollection<PrincipalMenuItem>();
        public MainPageViewModel(IAppPageControl page, Page parent)
        {
            // Each lambda captures the constructor's page and parent, so commands keep navigating
            // through those objects.
            Itens.Add(new PrincipalMenuItem
            {
                Nome = "CAPTURAR QR CODE",
                Command = async (sender) => await OpenPageAsync(sender, page, typeof(CaputuraQRCode)),
                Icone = "A"
            });
            Itens.Add(new PrincipalMenuItem
            {
                Nome = "APURAÇÃO",
                Command = async (sender) => await ApuracaoAsync(sender, page, parent),
                Icone = "B"
            });

            Itens.Add(new PrincipalMenuItem
            {
                Nome = "FAVORITOS",
                Command = async (sender) => await OpenPageAsync(sender, page, typeof(Favoritos)),
                Icone = "C"
            });
            Itens.Add(new PrincipalMenuItem
            {
                Nome = "INSTRUÇÕES",
                Command = async (sender) => await OpenPageAsync(sender, page, typeof(Instrucoes)),
                Icone = "C"
            });
        }

        private async Task ApuracaoAsync(object sender, IAppPageControl page, Page parent)
        {
            var config = App.ConfigurationDB.GetConfig();
            var idCidade = config?.IdCidade;
            // Once a city is saved, the menu opens Apuracao directly and never checks the location
            // again.
            if (idCidade.HasValue)
            {
                await page.NavigateToPage(new Views.Apuracao(page, idCidade.Value));
                return;
            }

            UserDialogs.Instance.ShowLoading("Tentando obter localização atual ...");
            var latLng = await Geocoder.GetGeoAsync();
            UserDialogs.Instance.HideLoading();

            // With no position the user picks a state by hand instead.
            if (latLng == null)
            {
                UserDialogs.Instance.Toast("Não foi possível obter a localização.", TimeSpan.FromSeconds(2));
                await page.NavigateToPage(new EscolherEstado(page, parent));
                return;
            }

            // Checked after the position is known but before any network lookup; when offline the
            // user only sees the alert and stays on the menu.
            if (!CrossConnectivity.Current.IsConnected)
            {
                await parent.DisplayAlert("Internet", "É necessário estar conectado à internet para utilizar esse recurso.", "Fechar");
                return;
            }

            FriendlyAddress friendlyAddress = null;
            // An exception from reverse geocoding leaves friendlyAddress null and leads to the
            // else branch below; finally hides the loading dialog on both paths.
            try
            {
                UserDialogs.Instance.ShowLoading("Tentando resolver geolocalização ...");
                friendlyAddress = await Geocoder.ResolveLatLngToFriendlyAddressAsync(latLng.Item1, latLng.Item2);
            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }

            // The city lookup needs both the city name and the short state code.
            if (friendlyAddress != null && friendlyAddress.City != null && friendlyAddress.StateShort != null)
            {
                try
                {
                    var svc = new LocalizacaoService();
                    var cidade = await svc.ObterCidadePorNomeCidadeEstadoAsync(friendlyAddress.City, friendlyAddress.StateShort);
                    // Save replaces the stored row, so this city becomes the only configuration
                    // kept.
                    if (config == null)
                        config = new Models.ConfigurationEntity();

                    config.IdCidade = cidade.Id;
                    App.ConfigurationDB.Save(config);
                    await page.NavigateToPage(new Views.Apuracao(page, cidade.Id));
                }
                catch (Exception)
                {
                    // The state page opens on the UI thread once the alert is closed.
                    await parent.DisplayAlert("Localização", "Não foi possível identificar a localização atual.", "Fechar");
                    await page.NavigateToPage(new EscolherEstado(page, parent));
                }
            }
            else
            {
                await parent.DisplayAlert("Geolocalização", "Não foi possível resolver a geolocalização", "Fechar");
                await page.NavigateToPage(new EscolherEstado(page, parent));
            }
        }

        private async Task OpenPageAsync(object sender, IAppPageControl page, Type p)
        {
            IsBusy = true;

            // The page is built with Activator from page alone, so each target type needs a
            // constructor taking IAppPageControl. The async lambdas run as plain Actions and are
            // not awaited, so IsBusy returns to false before navigation finishes.
            Device.OnPlatform
            (
                async () => await page.NavigateToPage((Page)Activator.CreateInstance(p, page)),
                async () => await page.NavigateToPage((Page)Activator.CreateInstance(p, page)),
                () => { },
                null
            );

            IsBusy = false;
        }

        /// <summary>
        /// The command is started but not awaited. Clearing SelectedItem lets the same entry be
        /// tapped again; it raises this handler once more with a null item, which the as cast turns
        /// into null, so nothing runs.
        /// </summary>
        public void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as PrincipalMenuItem;
            item?.Command?.Invoke(sender);

            ((ListView)sender).SelectedItem = null;
        }

        /// <summary>
        /// CallerMemberName makes OnPropertyChanged report "IsBusy".
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
