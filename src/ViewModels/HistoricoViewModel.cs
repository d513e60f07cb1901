/*
 * Builds the history list from BoletimUrnaDB once, at construction, in the order GetItems returns
 * it, with no sort. The empty and filled flags are read from Itens and raise no change
 * notification.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ValdeDor.Annotations;
using ValdeDor.Models;

namespace ValdeDor.ViewModels
{
    public class HistoricoViewModel : INotifyPropertyChanged
    {
        private readonly IAppPageControl _page;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ListaVizia => !Itens.Any();

        public bool ListaPreenchida => Itens.Any();

        public ObservableCollection<HistoricoItemModel> Itens { get; } = new ObservableCollection<HistoricoItemModel>();

        public HistoricoViewModel(IAppPageControl page)
        {
            // Maps DtRead to DataLeitura, IdUrna to Urna and DmStateShipping to Status; Zona and
            // Secao keep their names.
            foreach (var item in App.BoletimUrnaDB.GetItems().Select(i => new HistoricoItemModel
            {
                Id = i.Id,
                DataLeitura = i.DtRead,
                Urna = i.IdUrna,
                Zona = i.Zona,
                Secao = i.Secao, Status = i.DmStateShipping
            }).ToArray())
            {
                Itens.Add(item);
            }
            _page = page;
        }
    }
}
