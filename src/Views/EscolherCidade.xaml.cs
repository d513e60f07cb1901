/*
 * Lets the user pick a city from a list whose view model is built from the chosen state. Picking a
 * city stores its id in the saved configuration, creating a new one if none is stored. It then
 * opens the results page for that city and drops the two selection pages from the navigation
 * stack.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ValdeDor.Models;
using ValdeDor.ViewModels;
using ValdeDor.Services;

namespace ValdeDor.Views
{
    public partial class EscolherCidade : ContentPage
    {
        private readonly IAppPageControl _page;

        public EscolherCidade(IAppPageControl page, EstadoItemModel item)
        {
            _page = page;

            InitializeComponent();
            this.BindingContext = new EscolherCidadeViewModel(page, item);            
        }

        public async void OnItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = (CidadeItemModel)e.SelectedItem;

            var config = App.ConfigurationDB.GetConfig();

            if (config == null)
            {
                config = new ConfigurationEntity();
            }

            config.IdCidade = item.Id;

            App.ConfigurationDB.Save(config);

            // Navigation is awaited before the removals, and both removals use index 2 because
            // after the first page is removed the next one shifts into that position.
            await _page.NavigateToPage(new Apuracao(_page, item.Id));

            //Exclui as paginas para nao ter contexto anterior.
            _page.RemovePage(2); //Exclui a página EscolherEstado
            _page.RemovePage(2); //Exclui a página EscolherCidade
        }
    }
}
