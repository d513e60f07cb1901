/*
 * Holds the state behind one city's vote-count screen. The constructor creates the mayor,
 * councillor and partial child view models and starts LoadData to fill them from the services. It
 * also starts a background loop that sends each child's stored Hash to the service and shows a
 * toast when newer data exists. LoadData writes the Hash values that the loop later sends, so
 * until it finishes the loop checks with whatever Hash the children start with.
 * IsFavoritoBroadcast pushes one favourite flag down to all three children.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ValdeDor.Annotations;
using ValdeDor.Models;
using ValdeDor.Services;
using Xamarin.Forms;

namespace ValdeDor.ViewModels
{
    public class ApuracaoViewModel : INotifyPropertyChanged
    {
        private ParcialViewModel _parcial;
        private CadintatoViewModel _prefeito;
        private CadintatoViewModel _vereador;
        private bool _isFavoritoBroadcast;
        private IAppPageControl _page;
        private Page _parent;

        private int _idCidade;
        private string _nomeCidade;
        private string _uf;

        public int IdCidade
        {
            get { return _idCidade; }
            set
            {
                _idCidade = value;
                OnPropertyChanged();
            }
        }

        public string NomeCidade
        {
            get { return _nomeCidade; }
            set
            {
                _nomeCidade = value;
                OnPropertyChanged();
                // Titulo is computed from NomeCidade and Uf, so bindings to it refresh only
                // because of this extra notification.
                OnPropertyChanged("Titulo");
            }
        }

        public string Uf
        {
            get { return _uf; }
            set
            {
                _uf = value;
                OnPropertyChanged();
                OnPropertyChanged("Titulo");
            }
        }

        /// <summary>
        /// Example: NomeCidade "X" and Uf "Y" give "X, Y"; a blank or whitespace-only name gives an
        /// empty string even when Uf is set.
        /// </summary>
        public string Titulo
        {
            get
            {
                if (string.IsNullOrWhiteSpace(NomeCidade))
                {
                    return string.Empty;
                }

                return string.Format("{0}, {1}", NomeCidade, Uf);
            }
        }

        public CadintatoViewModel Prefeito
        {
            get { return _prefeito; }
            set
            {
                _prefeito = value;
                OnPropertyChanged();
            }
        }

        public CadintatoViewModel Vereador
        {
            get { return _vereador; }
            set
            {
                _vereador = value;
                OnPropertyChanged();
            }
        }

        public ParcialViewModel Parcial
        {
            get { return _parcial; }
            set
            {
                _parcial = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Setting this copies the value into IsFavorito of each child that is not null, so the
        /// three sections show one shared favourite state.
        /// </summary>
        public bool IsFavoritoBroadcast
        {
            get { return _isFavoritoBroadcast; }
            set
            {
                _isFavoritoBroadcast = value;
                OnPropertyChanged();

                if (Vereador != null)
                    Vereador.IsFavorito = value;
                if (Prefeito != null)
                    Prefeito.IsFavorito = value;
                if (Parcial != null)
                    Parcial.IsFavorito = value;
            }
        }

        private readonly IApuracaoService _apuracaoService;

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null, so nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The children must exist before LoadData runs, because LoadData writes its results
        /// straight into Prefeito, Vereador and Parcial. LoadData is started without awaiting, so
        /// the constructor returns while data is still loading and the polling loop starts at once.
        /// </summary>
        public ApuracaoViewModel(IAppPageControl page, Page parent, int idCidade)
        {
            _page = page;
            _parent = parent;
            Prefeito = new CadintatoViewModel(page, parent, idCidade, TipoOrdemPage.Voto,
                TipoCagoPage.Prefeito);
            Vereador = new CadintatoViewModel(page, parent, idCidade, TipoOrdemPage.Voto,
                TipoCagoPage.Vereador);
            Parcial = new ParcialViewModel(page, parent, idCidade);
            _apuracaoService = new ApuracaoService();
            LoadData(page, parent, idCidade);

            // Polling loop for as long as the page stands in the navigation: it ends once the page
            // has been closed or taken out of the stack.
            Task.Factory.StartNew(async () =>
            {
                // One cycle takes about 19 seconds: 10 plus three 3-second pauses between the
                // mayor, councillor and partial checks. A check that fails is passed over until
                // the next cycle.
                while (true)
                {
                    await Task.Delay(TimeSpan.FromSeconds(10));

                    // The check comes after the delay, so the loop can run for up to 10 more
                    // seconds after the page loses its parent.
                    if (_parent.Parent == null)
                        return;

                    // An exception from any check skips the checks after it in the same cycle, and
                    // the empty catch keeps the loop running for the next cycle.
                    try
                    {
                        /* Prefeito */
                        if (await _apuracaoService.VerificarAtualizacaoPorCargoAsync(IdCidade, Prefeito.Hash,
                            TipoCagoPage.Prefeito))
                        {
                            // Only a one-second toast is shown; nothing here changes
                            // Prefeito.Hash, so a later cycle sends the same Hash again.
                            UserDialogs.Instance.Toast("Existem novos dados de Prefeito!", TimeSpan.FromSeconds(1));
                        }

                        await Task.Delay(TimeSpan.FromSeconds(3));

                        /* Vereador */
                        if (await _apuracaoService.VerificarAtualizacaoPorCargoAsync(IdCidade, Vereador.Hash, TipoCagoPage.Vereador))
                        {
                            UserDialogs.Instance.Toast("Existem novos dados de Vereador!", TimeSpan.FromSeconds(1));
                        }

                        await Task.Delay(TimeSpan.FromSeconds(3));

                        /* Parcial */
                        var parcialAtualizada = await _apuracaoService.VerificarAtualizacaoParcialAsync(IdCidade, Parcial.Hash);

                        await Task.Delay(TimeSpan.FromSeconds(3));

                        // The partial result is acted on only after the third pause, so its toast
                        // appears about 3 seconds after the service answered.
                        if (parcialAtualizada)
                        {
                            UserDialogs.Instance.Toast("Existem novos dados de Apuração!", TimeSpan.FromSeconds(1));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            });
        }

        /// <summary>
        /// Loads the city first and then the results, one after another. Any exception from these
        /// calls hides the loading dialog, shows an alert and then navigates back.
        /// </summary>
        private async Task LoadData(IAppPageControl page, Page parent, int idCidade)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Carregando candidatos...");

                ILocalizacaoService service = new LocalizacaoService();
                var cid = await service.ObterCidadePorIdAsync(idCidade).WithTimeout(TimeSpan.FromSeconds(40));
                // IdCidade is taken from the returned city rather than from the argument, so the
                // polling loop uses the id the service returned.
                IdCidade = cid.Id;
                NomeCidade = cid.Nome;
                Uf = cid.Uf;
                // The city counts as a favourite when the local FavoritosDB has an item for this
                // id; the setter also passes the flag on to the children.
                IsFavoritoBroadcast = App.FavoritosDB.GetItem(cid.Id) != null;

                var prefeito = await _apuracaoService.ObterApuracaoAsync(page, parent, idCidade, TipoCagoPage.Prefeito,
                    TipoOrdemPage.Voto, 0, 10).WithTimeout(TimeSpan.FromSeconds(40));

                var vereador = await _apuracaoService.ObterApuracaoAsync(page, parent, idCidade, TipoCagoPage.Vereador,
                    TipoOrdemPage.Voto, 0, 50).WithTimeout(TimeSpan.FromSeconds(40));

                // The full server list is kept in CandidatosFromServer, while only the first 8 go
                // into the bound Candidatos. For example, 10 mayor candidates returned leaves 2
                // held back from the list.
                Prefeito.UrnasApuradas = prefeito.UrnasApuradas;
                Prefeito.CandidatosFromServer = prefeito.Candidatos;
                Prefeito.Candidatos = new ObservableCollection<CadintatoItemModel>(Prefeito.CandidatosFromServer.Take(8));
                Prefeito.Hash = prefeito.Hash;

                Vereador.UrnasApuradas = vereador.UrnasApuradas;
                Vereador.CandidatosFromServer = vereador.Candidatos;
                Vereador.Candidatos = new ObservableCollection<CadintatoItemModel>(Vereador.CandidatosFromServer.Take(8));
                Vereador.Hash = vereador.Hash;

                // The partial items are appended to the existing Parcial.Itens collection instead
                // of replacing it, so bound views see each added item.
                var parcial = await _apuracaoService.ObterParcialAsync(idCidade);
                Parcial.Hash = parcial.Hash;
                foreach (var item in parcial.Itens)
                {
                    Parcial.Itens.Add(item);
                }

                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                // The continuation runs on the synchronization context current at this point, so
                // BackAsync follows the closing of the alert on that context.
                await _parent.DisplayAlert("Falha", Messages.ERR_SHOW_VIEW, "Fechar")
                    .ContinueWith(async (result) =>
                    {
                        await _page.BackAsync();
                    }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }
    }
}
