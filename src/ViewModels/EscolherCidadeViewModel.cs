/*
 * Loads the cities of one state when constructed and filters them by text. The Itens setter
 * records the first collection it receives as _itensBackup. Each filter builds a new collection
 * from that backup and assigns it to Itens, leaving the backup unchanged.
 */
using System;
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

namespace ValdeDor.ViewModels
{
    public class EscolherCidadeViewModel : INotifyPropertyChanged
    {
        public ObservableCollection<CidadeItemModel> _itensBackup;

        public ObservableCollection<CidadeItemModel> _itens;

        private string _filtrarText;

        public ObservableCollection<CidadeItemModel> Itens
        {
            get => _itens;
            set
            {
                // Only the first assignment is kept, so every filter works on the full loaded set,
                // not on the previous filter's result.
                if (_itensBackup == null)
                    _itensBackup = value;
                _itens = value;
                OnPropertyChanged();
            }
        }

        public EscolherCidadeViewModel(IAppPageControl page, EstadoItemModel item)
        {
            // LoadData is not awaited, so Itens stays null until the cities arrive.
            LoadData(item);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private async Task LoadData(EstadoItemModel model)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Carregando cidades...");

                var localizacaoService = new LocalizacaoService();
                // Bounded to one minute by WithTimeout; any exception from here on is swallowed,
                // which leaves Itens null and closes the dialog.
                var cidades = await localizacaoService.ListarCidadesPorIdEstadosAsync(model.Id).WithTimeout(TimeSpan.FromMinutes(1));
                Itens = new ObservableCollection<CidadeItemModel>(cidades.ToArray());
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }

        public ICommand FiltrarCommand => new CommandHandler(async () =>
        {
            await FiltrarListViewAsync();
        }, true);

        public string FiltrarText
        {
            get
            {
                return _filtrarText;
            }
            set
            {

                _filtrarText = value;
                OnPropertyChanged();
                // Not awaited, but the filter has no await inside, so Itens is replaced before the
                // setter returns.
                FiltrarListViewAsync();
            }
        }

        public async Task FiltrarListViewAsync()
        {
            // A case-insensitive substring match on either the search name or the display name;
            // empty or no text matches every city. Before the cities have come there is nothing to
            // filter.
            if (_itensBackup == null)
                return;
            var itens = _itensBackup.Where((i) => i.NomeBusca.ToLowerInvariant().Contains((_filtrarText ?? string.Empty).ToLowerInvariant()) ||
                                                 i.Nome.ToLowerInvariant().Contains((_filtrarText ?? string.Empty).ToLowerInvariant()));
            // For example, the text "ri" keeps a city whose Nome is "Rio", because both sides are
            // lowercased.
            Itens = new ObservableCollection<CidadeItemModel>(itens.ToArray());
        }
    }
}
