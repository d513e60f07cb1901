/*
 * Shows the partial vote count for one city in three tabs, bound to a view model built from the
 * previous page's navigation control, this page and the city id. On iOS, each tab's icon is
 * swapped to a highlighted variant for the selected tab. This happens once when the page is built
 * and again on every tab change. Selection in the results list is cleared right after each tap.
 */
using ValdeDor.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ValdeDor.Views
{
    /// <summary>
    /// Classe que representa a página que mostra as informacoes da apuracao de votos parciais
    /// </summary>
    public partial class Apuracao : TabbedPage
    {
        /// <summary>
        /// Referencia a pagina anterior passado no construtor 
        /// </summary>
        private IAppPageControl _page;

        private int _idCidade;

        #region Metodos Privados
        /// <summary>
        /// Atualiza os icones dos tabs baseado no tab selecionado
        /// </summary>
        private void UpdateTabIconsSelected()
        {
            // Each branch sets all three icons, so only one tab shows its selected variant; if the
            // current page matches none of these tabs, the icons are left as they were.
            if (this.CurrentPage == this.tabApuracao)
            {
                this.tabApuracao.Icon = "tab_apuracao_selected.png";
                this.tabVereador.Icon = "tab_vereador.png";
                this.tabPrefeito.Icon = "tab_prefeito.png";
            }
            else if (this.CurrentPage == this.tabVereador)
            {
                this.tabApuracao.Icon = "tab_apuracao.png";
                this.tabVereador.Icon = "tab_vereador_selected.png";
                this.tabPrefeito.Icon = "tab_prefeito.png";
            }
            else if (this.CurrentPage == this.tabPrefeito)
            {
                this.tabApuracao.Icon = "tab_apuracao.png";
                this.tabVereador.Icon = "tab_vereador.png";
                this.tabPrefeito.Icon = "tab_prefeito_selected.png";
            }
        }
        
        #endregion

        private void Apuracao_CurrentPageChanged(object sender, EventArgs e)
        {
            // Device.OnPlatform runs the action only on iOS, so other platforms keep their
            // existing icons.
            Device.OnPlatform(iOS: () =>
            {
                this.UpdateTabIconsSelected();
            });
        }

        public Apuracao(IAppPageControl page, int idCidade)
        {
            InitializeComponent();

            _page = page;

            // Runs after InitializeComponent so the tab fields exist, giving the starting tab its
            // selected icon before any page change event fires.
            Device.OnPlatform(iOS: () =>
            {
                this.UpdateTabIconsSelected();
            });

            // Setting SelectedItem to null raises ItemSelected again with a null item, and the
            // early return ends that second call, so a tapped row never stays highlighted.
            this.LvParcial.ItemSelected += (sender, e) =>
            {
                if (e.SelectedItem == null)
                    return;

                ((ListView)sender).SelectedItem = null;
            };

            this.CurrentPageChanged += Apuracao_CurrentPageChanged;
            this.BindingContext = new ApuracaoViewModel(_page, this, idCidade);
        }
    }
}
