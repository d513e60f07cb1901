/*
 * Fetches the list of states once, when constructed. It adds them to a fixed collection in place,
 * so the bound view sees each addition. The fetch is bounded to 40 seconds. A swallowed failure
 * leaves whatever was added before it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ValdeDor.Annotations;
using ValdeDor.Models;
using ValdeDor.Services;

namespace ValdeDor.ViewModels
{
    public class EscolherEstadoViewModel : INotifyPropertyChanged
    {
        private readonly IAppPageControl _page;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ObservableCollection<EstadoItemModel> Itens { get; } = new ObservableCollection<EstadoItemModel>();

        public EscolherEstadoViewModel(IAppPageControl page)
        {
            _page = page;
            LoadData();
        }

        private async Task LoadData()
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Carregando estados...");

                var localizacaoService = new LocalizacaoService();
                var estados = await localizacaoService.ListarEstadosAsync().WithTimeout(TimeSpan.FromSeconds(40));
                foreach (var item in estados)
                {
                    // Only Nome and Id are copied into the new item models.
                    Itens.Add(new EstadoItemModel { Nome = item.Nome, Id = item.Id });
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                UserDialogs.Instance.HideLoading();
            }
        }
    }
}
