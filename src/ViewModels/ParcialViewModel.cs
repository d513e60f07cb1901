/*
 * Holds the state of one city's partial results view. LoadParcialAsync fills Itens with grouped
 * items from ApuracaoService. The favourite state is kept in IsFavorito, with a matching icon
 * name, and commands toggle it or open the state chooser. Toggling saves or deletes the city in
 * FavoritosDB using data from the parent page's ApuracaoViewModel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using ValdeDor.Annotations;
using ValdeDor.Models;
using ValdeDor.Services;
using ValdeDor.Views;
using Xamarin.Forms;

namespace ValdeDor.ViewModels
{
    public class ParcialViewModel : INotifyPropertyChanged
    {
        private readonly IAppPageControl _page;
        private readonly Page _parent;
        private readonly int _idCidade;
        private bool _isFavorito;
        private string _iconeFavoritos;
        private bool _isBusy;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public string IconeFavorito
        {
            get
            {
                // Derived only from IsFavorito: true gives "favoritoon.png", false gives
                // "favoritooff.png".
                return IsFavorito ? "favoritoon.png" : "favoritooff.png";
            }
            set
            {
                _iconeFavoritos = value;
                OnPropertyChanged();
            }
        }

        public bool IsFavorito
        {
            get { return _isFavorito; }
            set
            {
                _isFavorito = value;
                OnPropertyChanged();
                // Also raises the change for IconeFavorito so a bound image follows the flag.
                OnPropertyChanged(nameof(IconeFavorito));
            }
        }

        /// <summary>
        /// Each read of this property builds a new CommandHandler.
        /// </summary>
        public ICommand ToggleFavoritos => new CommandHandler(async () => await ToggleFavoritosAsync(), true);
        public async Task ToggleFavoritosAsync()
        {
            // The parent page's BindingContext must be an ApuracaoViewModel; otherwise the cast
            // throws. The favourite is keyed by the city id, so deleting by pai.IdCidade removes
            // the entry saved below.
            var pai = (ApuracaoViewModel)_parent.BindingContext;
            if (IsFavorito)
                App.FavoritosDB.DeleteItem(pai.IdCidade);
            else
                App.FavoritosDB.SaveItem(new FavoritoEntity { Estado = pai.Uf, Id = pai.IdCidade, Nome = pai.NomeCidade });

            // The new state goes to the parent's IsFavoritoBroadcast, not to IsFavorito here; for
            // example, when IsFavorito is false the city is saved and true is broadcast.
            pai.IsFavoritoBroadcast = !IsFavorito;
        }

        public ICommand ModalCidade => new CommandHandler(async () => await AbrirCidadeAsync(), true);
        public async Task AbrirCidadeAsync()
        {
            // Waits 300 ms before opening the state chooser.
            await Task.Delay(300);
            await _page.NavigateToPage(new EscolherEstado(_page, _parent));
        }

        public ICommand ModalPopupMenu => new CommandHandler(async () => await AbrirModalPopupMenuAsync(), true);
        public async Task AbrirModalPopupMenuAsync()
        {
            // The action sheet returns the label of the chosen button; a value matching neither
            // case does nothing.
            var action = await _parent.DisplayActionSheet("O que deseja fazer?", ActionSheetMenuApuracao.CANCELAR, null, ActionSheetMenuApuracao.SELECIONAR_CIDADE);
            switch (action)
            {
                case ActionSheetMenuApuracao.CANCELAR:
                    break;
                case ActionSheetMenuApuracao.SELECIONAR_CIDADE:
                    await _page.NavigateToPage(new EscolherEstado(_page, _parent));
                    break;
            }
        }

        public ObservableCollection<PageTypeGroupViewModel> Itens { get; } = new ObservableCollection<PageTypeGroupViewModel>();
        /// <summary>
        /// Only stores its arguments; nothing is loaded until LoadParcialCommand runs.
        /// </summary>
        public ParcialViewModel(IAppPageControl page, Page parent, int idCidade)
        {
            _page = page;
            _parent = parent;
            _idCidade = idCidade;
        }

        public ICommand LoadParcialCommand => new CommandHandler(async () => await LoadParcialAsync(), true);
        /// <summary>
        /// Itens is cleared and refilled in place so the bound list keeps the same collection
        /// instance. If the service call throws, the old items remain.
        /// </summary>
        public async Task LoadParcialAsync()
        {
            IsBusy = true;
            try
            {
                IApuracaoService svc = new ApuracaoService();
                var response = await svc.ObterParcialAsync(_idCidade);
                // Hash raises no change notification. If response.Itens is null, the loop throws
                // after Clear, and the catch leaves Itens empty.
                Hash = response.Hash;
                Itens.Clear();
                foreach (var item in response.Itens)
                {
                    Itens.Add(item);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                IsBusy = false;
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged();
            }
        }

        public string Hash { get; set; }
    }

    /// <summary>
    /// One group for a grouped list: a list of ItemParcialGroupViewModel with a Label and a
    /// ShortName header.
    /// </summary>
    public class PageTypeGroupViewModel : List<ItemParcialGroupViewModel>
    {
        public string Label { get; set; }
        public string ShortName { get; set; }
        public PageTypeGroupViewModel(string label, string shortName)
        {
            Label = label;
            ShortName = shortName;
        }

        public static IList<PageTypeGroupViewModel> All { get; private set; }
    }
}
