/*
 * Page listing favourite cities; selecting one opens the Apuracao page for that city's id.
 */
using ValdeDor.Models;
using ValdeDor.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Favoritos
    {
        private readonly IAppPageControl _page;
        public Favoritos(IAppPageControl page)
        {
            _page = page;
            InitializeComponent();
            BindingContext = new FavoritosViewModel(page);
        }

        public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The direct cast throws if the selection is not a FavoritoItemModel.
            var item = (FavoritoItemModel)e.SelectedItem;
            await _page.NavigateToPage(new Apuracao(_page, item.Id));
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Each time the page appears, a fresh FavoritosViewModel replaces the binding context,
            // so the list is rebuilt on return from other pages.
            BindingContext = new FavoritosViewModel(_page);
        }
    }
}
