/*
 * Home page that binds a MainPageViewModel and forwards each menu button to one entry of its Itens
 * list by position: 0 for QR capture, 1 for the count, 2 for favourites and 3 for instructions.
 * The count entry runs only when a network connection is present; otherwise an alert asks the user
 * to connect.
 */
using System.Threading.Tasks;
using ValdeDor.ViewModels;
using Plugin.Connectivity;
using Plugin.Geolocator;
using Xamarin.Forms;

namespace ValdeDor.Views
{
    public partial class MainPage
    {
        public object Console { get; private set; }

        public MainPageViewModel _model { get; private set; }

        public MainPage(IAppPageControl page)
        {
            InitializeComponent();
            _model = new MainPageViewModel(page, this);
            BindingContext = _model;

            // Device.OnPlatform runs the first action only on iOS, and the two null arguments
            // leave the other platforms with no action.
            Device.OnPlatform(() =>
            {
                Task.Factory.StartNew(async () =>
                {
                    await Task.Delay(2000);
                    var locator = CrossGeolocator.Current;
                });
            },null,null);
        }

        void OnCapturaQrCode(object sender, System.EventArgs e)
        {
            // The index must match the order in which MainPageViewModel builds Itens; reordering
            // that list changes which button does what.
            _model.Itens[0].Command(sender);
        }

        void OnApura(object sender, System.EventArgs e)
        {
            if (CrossConnectivity.Current.IsConnected)
            {
                _model.Itens[1].Command(sender);
            }
            else
            {
                DisplayAlert("Internet", "É necessário estar conectado à internet para utilizar esse recurso.", "Fechar");
            }
        }

        void OnFavoritos(object sender, System.EventArgs e)
        {
            _model.Itens[2].Command(sender);
        }

        void OnInstrucoes(object sender, System.EventArgs e)
        {
            _model.Itens[3].Command(sender);
        }
    }
}
