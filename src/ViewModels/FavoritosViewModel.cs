/*
 * Builds the favorites list from FavoritosDB once, at construction, sorted by city name.
 * ListaVizia and ListaPreenchida are computed from Itens on each read but raise no change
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
    public class FavoritosViewModel : INotifyPropertyChanged
    {
        private IAppPageControl _page;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public bool ListaVizia => !Itens.Any();

        public bool ListaPreenchida => Itens.Any();

        public ObservableCollection<FavoritoItemModel> Itens { get; } = new ObservableCollection<FavoritoItemModel>();

        public FavoritosViewModel(IAppPageControl page)
        {
            // Both Cidade and Nome take the entity's Nome, so the sort is by that name; every item
            // is marked as a favorite.
            foreach (var item in App.FavoritosDB.GetItems().Select(i => new FavoritoItemModel { Id = i.Id, Estado = i.Estado, Nome = i.Nome, Cidade = i.Nome, IsFavorito = true }).OrderBy(x => x.Cidade).ToArray())
            {
                Itens.Add(item);
            }
            _page = page;
        }
    }
}
