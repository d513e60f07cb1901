/*
 * Page listing states through EscolherEstadoViewModel; choosing a state opens EscolherCidade for
 * it through the shared page controller.
 */
using ValdeDor.Models;
using ValdeDor.ViewModels;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EscolherEstado
    {
        private readonly IAppPageControl _page;
        public EscolherEstado(IAppPageControl page, Page parent)
        {
            _page = page;
            InitializeComponent();
            BindingContext = new EscolherEstadoViewModel(page);
        }

        public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // The as-cast gives null when the selection is not an EstadoItemModel, and that null
            // is passed on to EscolherCidade.
            var item = e.SelectedItem as EstadoItemModel;
            await _page.NavigateToPage(new EscolherCidade(_page, item));
        }
    }
}
