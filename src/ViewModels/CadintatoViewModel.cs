/*
 * Fetches the vote count for one city and office from ApuracaoService, keeps the whole result in
 * CandidatosFromServer and shows either an eight-item slice or a filtered subset in Candidatos,
 * which the view binds to. LoadCandidatosAsync and OrdenarApuracaoAsync ask for the same page size
 * (10 for Prefeito, 50 otherwise) and differ only in the order they pass. Ordering re-applies the
 * current filter, while loading clears it first. LoadLocalCandatos grows the visible slice only
 * while no filter is set. The action sheet, the favorites toggle and the city command lead to
 * re-ordering, the favorites database and the state-choice page; the city data for favorites comes
 * from the parent page's ApuracaoViewModel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using ValdeDor.Annotations;
using ValdeDor.Models;
using ValdeDor.Services;
using ValdeDor.Views;
using Xamarin.Forms;

namespace ValdeDor.ViewModels
{
    public class CadintatoViewModel : INotifyPropertyChanged
    {

        private readonly IAppPageControl _page;
        private readonly Page _parent;
        private readonly int _idCidade;
        /// <summary>
        /// Order used by LoadCandidatosAsync; OrdenarApuracaoAsync uses its own argument and does
        /// not change this field.
        /// </summary>
        private readonly TipoOrdemPage _ordem;
        private readonly TipoCagoPage _tipoCargo;
        /// <summary>
        /// Set once in the constructor to the name of the office enum member.
        /// </summary>
        private string _tipo;
        private bool _isFavorito;
        private string _iconeFavoritos;
        private decimal _urnasApuradas;
        private bool _isBusy;
        private ObservableCollection<CadintatoItemModel> _candidatos;

        public string Tipo
        {
            get => _tipo;
            private set
            {
                _tipo = value;
                OnPropertyChanged();
            }
        }

        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        #region Paginação

        /// <summary>
        /// Skips index+1 items and appends the next eight; for example, index 7 gives
        /// Skip(8).Take(8) and adds the items at zero-based positions 8 to 15. While filter text is
        /// set nothing is added, so a filtered list never gets unfiltered items mixed in.
        /// </summary>
        internal void LoadLocalCandatos(int index)
        {
            if (string.IsNullOrWhiteSpace(_filtrarText))
                foreach (var candidato in CandidatosFromServer.Skip(index + 1).Take(8))
                    Candidatos.Add(candidato);
        }

        #endregion

        #region Editando

        public string IconeFavorito
        {
            // The icon name comes from IsFavorito alone, which is why IsFavorito's setter raises
            // the change for this property too.
            get => IsFavorito ? "favoritoon.png" : "favoritooff.png";
            set
            {
                _iconeFavoritos = value;
                OnPropertyChanged();
            }
        }

        public bool IsFavorito
        {
            get => _isFavorito;
            set
            {
                _isFavorito = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(IconeFavorito));
            }
        }

        public decimal UrnasApuradas
        {
            get { return _urnasApuradas; }
            set
            {
                _urnasApuradas = value;
                OnPropertyChanged();
                // The progress value is derived, so it must be announced whenever its source
                // changes.
                OnPropertyChanged(nameof(UrnasApuradasProgress));
            }
        }

        public decimal UrnasApuradasProgress
        {
            // Divides by 100; for example, 45 becomes 0.45.
            get { return UrnasApuradas / 100; }
        }

        /// <summary>
        /// Full list from the last successful fetch, and null before it; filtering and paging read
        /// from here.
        /// </summary>
        public IEnumerable<CadintatoItemModel> CandidatosFromServer { get; set; }

        /// <summary>
        /// Load and filter replace this collection as a whole, and LoadLocalCandatos appends to it
        /// in place.
        /// </summary>
        public ObservableCollection<CadintatoItemModel> Candidatos
        {
            get
            {
                return _candidatos;
            }
            set
            {
                _candidatos = value;
                OnPropertyChanged();
            }
        }

        #endregion

        public CadintatoViewModel(IAppPageControl page, Page parent, int idCidade, TipoOrdemPage ordem, TipoCagoPage tipoCargo)
        {
            Tipo = tipoCargo.ToString();
            _page = page;
            _parent = parent;
            _idCidade = idCidade;
            _ordem = ordem;
            _tipoCargo = tipoCargo;
        }

        /// <summary>
        /// Each read builds a new handler whose CanExecute is always true; the same holds for the
        /// other command properties.
        /// </summary>
        public ICommand ModalPopupMenu => new CommandHandler(async () =>
        {
            await AbrirModalPopupMenuAsync();
        }, true);

        public async Task AbrirModalPopupMenuAsync()
        {

            // DisplayActionSheet returns the text of the chosen button, so Cancel or any other
            // value matches no case and does nothing.
            var action = await _parent.DisplayActionSheet("O que deseja fazer?", ActionSheetMenuApuracao.CANCELAR, null,
                ActionSheetMenuApuracao.SELECIONAR_CIDADE, ActionSheetMenuApuracao.ORDENAR_POR_NOME, ActionSheetMenuApuracao.ORDENAR_POR_VOTO);
            switch (action)
            {
                case ActionSheetMenuApuracao.ORDENAR_POR_NOME:
                    await OrdenarApuracaoAsync(TipoOrdemPage.Nome);
                    break;
                case ActionSheetMenuApuracao.ORDENAR_POR_VOTO:
                    await OrdenarApuracaoAsync(TipoOrdemPage.Voto);
                    break;
                case ActionSheetMenuApuracao.SELECIONAR_CIDADE:

                    // Pushes the state-choice page with no delay and removes no page, unlike
                    // AbrirCidadeAsync.
                    await _page.NavigateToPage(new EscolherEstado(_page, _parent));
                    break;
            }

        }

        public ICommand FiltrarCommand => new CommandHandler(async () =>
        {
            await FiltrarListViewAsync();
        }, true);

        private string _filtrarText;

        public string FiltrarText
        {
            get { return _filtrarText; }
            set
            {
                _filtrarText = value;
                OnPropertyChanged();
                // Not awaited, but FiltrarListViewAsync contains no await, so Candidatos is
                // already replaced when the setter returns.
                FiltrarListViewAsync();
            }
        }

        public async Task FiltrarListViewAsync()
        {
            // Before the first load there is nothing to filter; no filter text counts as empty.
            if (CandidatosFromServer == null)
                return;
            // Lowercased once here; Numero is compared against this text as it stands, without
            // lowercasing.
            var texto = _filtrarText?.ToLowerInvariant();
            if (string.IsNullOrWhiteSpace(texto))
            {
                Candidatos = new ObservableCollection<CadintatoItemModel>(CandidatosFromServer.Take(8));
            }
            else
            {
                // An item matches if the number, the search name or the name contains the text;
                // for example, "jo" matches Nome "João" once it is lowercased to "joão".
                var itens = CandidatosFromServer.Where((i) => i.Numero.Contains(texto) || i.NomeBusca.ToLowerInvariant().Contains(texto) ||
                                                       i.Nome.ToLowerInvariant().Contains(texto));
                // Unlike the empty-text case, every match is shown, not only eight.
                Candidatos = new ObservableCollection<CadintatoItemModel>(itens.ToArray());
            }
        }

        public ICommand LoadCandidadosCommand => new CommandHandler(async () =>
        {
            await LoadCandidatosAsync();
        }, true);

        /// <summary>
        /// Sets the filter to empty before the data arrives, so the filter runs over the old
        /// CandidatosFromServer. On the very first load that list is still null, and the filter
        /// leaves the list as it is. Any failure is swallowed and the current list is kept.
        /// </summary>
        public async Task LoadCandidatosAsync()
        {
            IsBusy = true;
            try
            {
                IApuracaoService service = new ApuracaoService();
                FiltrarText = string.Empty;
                // Starts at offset 0 and uses the stored _ordem; the page size is 10 for Prefeito
                // and 50 for other offices.
                var resultApuracao = await service.ObterApuracaoAsync(_page, _parent, _idCidade, _tipoCargo, _ordem,
                    0, _tipoCargo == TipoCagoPage.Prefeito ? 10 : 50);
                UrnasApuradas = resultApuracao.UrnasApuradas;
                Hash = resultApuracao.Hash;
                CandidatosFromServer = resultApuracao.Candidatos;
                // Only the first eight are shown; LoadLocalCandatos adds more on request.
                Candidatos = new ObservableCollection<CadintatoItemModel>(CandidatosFromServer.Take(8));
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Reset even after a swallowed failure, so a bound busy indicator always stops.
                IsBusy = false;
            }
        }

        public ICommand OrdenarPorNome => new CommandHandler(async () =>
        {
            await OrdenarApuracaoAsync(TipoOrdemPage.Nome);
        }, true);

        public ICommand OrdenarPorVoto => new CommandHandler(async () =>
        {
            await OrdenarApuracaoAsync(TipoOrdemPage.Voto);
        }, true);

        public ICommand ModalCidade => new CommandHandler(async () =>
        {
            await AbrirCidadeAsync();
        }, true);

        public ICommand ToggleFavoritos => new CommandHandler(async () =>
        {
            await ToggleFavoritosAsync();
        }, true);

        public string Hash { get; set; }

        public async Task ToggleFavoritosAsync()
        {
            // The cast requires the parent page to be bound to an ApuracaoViewModel; the city id,
            // Uf and name come from it, not from _idCidade.
            var apuracaoViewModel = (ApuracaoViewModel)_parent.BindingContext;
            if (IsFavorito)
                App.FavoritosDB.DeleteItem(apuracaoViewModel.IdCidade);
            else
                App.FavoritosDB.SaveItem(new FavoritoEntity
                {
                    Estado = apuracaoViewModel.Uf,
                    Id = apuracaoViewModel.IdCidade,
                    Nome = apuracaoViewModel.NomeCidade,
                });
            // IsFavorito is not set here; the flipped value goes to the parent's
            // IsFavoritoBroadcast.
            apuracaoViewModel.IsFavoritoBroadcast = !IsFavorito;
        }

        public async Task AbrirCidadeAsync()
        {
            // Waits 300 ms before pushing the state-choice page.
            await Task.Delay(300);
            await _page.NavigateToPage(new EscolherEstado(_page, _parent));
            _page.RemovePage(2);
        }


        public async Task OrdenarApuracaoAsync(TipoOrdemPage dmOrdem)
        {
            // Waits 300 ms before the loading dialog appears.
            await Task.Delay(300);
            try
            {
                // The message uses the enum name, for example "Ordenando por Voto".
                UserDialogs.Instance.ShowLoading($"Ordenando por {dmOrdem}");

                var apuracaoServices = new ApuracaoService();
                var resultApuracao = await apuracaoServices.ObterApuracaoAsync(_page, _parent, _idCidade, _tipoCargo, dmOrdem,
                    0, _tipoCargo == TipoCagoPage.Prefeito ? 10 : 50);
                UrnasApuradas = resultApuracao.UrnasApuradas;
                Hash = resultApuracao.Hash;
                CandidatosFromServer = resultApuracao.Candidatos;
                // The filter in force, if any, applies to the newly ordered list.
                await FiltrarListViewAsync();
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs in finally, so the dialog closes even when the fetch throws.
                UserDialogs.Instance.HideLoading();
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
