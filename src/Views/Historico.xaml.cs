/*
 * Page showing history entries from a HistoricoViewModel built with the shared page controller; it
 * only sets up its binding context, and selecting an item causes no navigation.
 */
using ValdeDor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Historico
    {
        private readonly IAppPageControl _page;
        public Historico(IAppPageControl page)
        {
            _page = page;
            InitializeComponent();
            BindingContext = new HistoricoViewModel(page);
        }

        public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {            
        }
    }
}
