/*
 * Reads the one or more QR codes that make up a ballot box report, checks each read, and once the
 * last part arrives saves the report and its parts to the local database, calls
 * App.EnviaRqCodeAsync and goes back. The scanner's OnScanResult stops scanning and hands the
 * result to ProcessScanned on the main thread. Each rejected, repeated or intermediate read ends
 * with a one-second pause, then scanning and the stopwatch are switched back on. The captured
 * list, the attempt counter and the stopwatch persist across reads, and the position requested in
 * the constructor is used when the report is saved.
 */
using ValdeDor.Models;
using ValdeDor.Services;
using ValdeDor.ViewModels;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using ZXing.QrCode.Internal;

namespace ValdeDor.Views
{
    /// <summary>
    /// ClasseC que sera o contrato de apresentacao para captura o QRCode, criado nesse formato pois da
    /// para implementar direto no XAML em outra alternativa
    /// </summary>
    public partial class CaputuraQRCode : ContentPage, IDisposable
    {
        #region Private properties

        /// <summary>
        /// Scanning is switched off on each result and back on after every read that does not
        /// finish the report; while it is off the scanner hands in no result.
        /// </summary>
        private ZXingScannerView zxing;
        private ZXingDefaultOverlay overlay;
        /// <summary>
        /// Parts kept so far, in the order read; its count gives the position shown to the user and
        /// decides when the report is complete.
        /// </summary>
        private IList<BoletimUrnaItem> _qrCodesCapturados;
        private Task _checkScan;
        /// <summary>
        /// Stopped while a read is processed and restarted afterwards, never reset, so the seconds
        /// stored with each part add up from the page's construction, e.g. the second part carries
        /// the time of the first as well.
        /// </summary>
        private Stopwatch _totalScanTime;
        /// <summary>
        /// Failed reads since the last kept part; it is reset to 0 when an intermediate part is
        /// kept.
        /// </summary>
        int tentantivaCapturaQr;
        int tentantivaCapturaTotal;
        private Label _labelStatus = new Label
        {
            Text = "Aponte a câmera para um QR Code.",
            HorizontalTextAlignment = TextAlignment.Center, FontSize = 16
        };
        private Label _labelAndroid = new Label
        {
            IsVisible = false,
            Text = "Toque na tela para focar o QR Code",
            HorizontalTextAlignment = TextAlignment.Center,
            FontSize = 16,
            TextColor = Color.Red
        };

        /// <summary>
        /// Stays null until the position lookup finishes, or for good when no position can be had;
        /// a report saved then stores null Lat and Lng.
        /// </summary>
        Tuple<double, double> LatLng;

        /// <summary>
        /// Its token is passed to App.EnviaRqCodeAsync, and it is disposed in Dispose.
        /// </summary>
        private readonly CancellationTokenSource cts = new CancellationTokenSource();

        #endregion

        #region Construtor
        public CaputuraQRCode(IAppPageControl page)
        {
            InitializeComponent();

            // Queued so the constructor does not wait for the position; GetGeoAsync gives null on
            // any failure.
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (LatLng == null)
                {
                    LatLng = await Geocoder.GetGeoAsync();
                }
            });

            this.BindingContext = new CaputuraQRCodeViewModel(page);

            _qrCodesCapturados = new List<BoletimUrnaItem>();

            // Create our custom scanner
            this.zxing = new ZXingScannerView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Options = new MobileBarcodeScanningOptions
                {
                    PossibleFormats = new List<BarcodeFormat>
                    {
                    BarcodeFormat.QR_CODE
                    },
                    UseNativeScanning = true
                },
                AutomationId = "zxingScannerView"
            };
            
            this.overlay = new ZXingDefaultOverlay
            {
                TopText = "Hold your phone up to the barcode",
                BottomText = "Scanning will happen automatically",
                ShowFlashButton = zxing.HasTorch,
                AutomationId = "zxingDefaultOverlay",
            };

            this.overlay.FlashButtonClicked += (sender, e) =>
            {
                zxing.IsTorchOn = !zxing.IsTorchOn;
            };

            var grid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            // Subscribed here, but results only arrive once OnAppearing switches scanning on.
            zxing.OnScanResult += Zxing_OnScanResult;

            grid.Children.Add(zxing);
            grid.Children.Add(overlay);

            StackLayout stackLabel = new StackLayout()
            {
                Padding = new Thickness(20)
            };

            stackLabel.Children.Add(_labelStatus);
            stackLabel.Children.Add(_labelAndroid);

            var stackLayout = new StackLayout();            

            stackLayout.Children.Add(stackLabel);
            stackLayout.Children.Add(grid);

            Content = stackLayout;
            // Started at construction, so time before the page appears counts too; the Start in
            // OnAppearing then changes nothing.
            _totalScanTime = new Stopwatch();
            _totalScanTime.Start();

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Scanning goes off first so no second result arrives while this one is processed, and the
        /// stopwatch stops so processing and message pauses are not counted.
        /// </summary>
        private void Zxing_OnScanResult(ZXing.Result result)
        {
            zxing.IsScanning = false;
            _totalScanTime.Stop();            
            
            Device.BeginInvokeOnMainThread(async () => {
                await ProcessScanned(result);                
            });
        }

        /// <summary>
        /// The text is read as space-separated tags of the form key:value; a read is rejected when
        /// it has fewer than three tags or an unknown type, passed over when already kept, kept as
        /// an intermediate part, or taken as the last part.
        /// </summary>
        private async Task ProcessScanned(ZXing.Result result)
        {
            //Pausa a pesquisa enquanto valida se é o QR Code correto e capiturado corretamente
            zxing.IsAnalyzing = false;

            string[] qrCodeArr = result.Text.Split(' ');

            if (qrCodeArr.Length < 3)
            {
                //Incrementa a tentativa de captura
                tentantivaCapturaQr++;
                tentantivaCapturaTotal++;

                //Monta a mensagem
                this._labelStatus.Text = string.Format("Na {0}ª tentativa, não foi possivel ler o QR Code corretamente, tente novamente apontando a câmera para QR Code de boletim de urna válido.", tentantivaCapturaQr);

                //Tempo de delay da mensagem
                await Task.Delay(1000);

                zxing.IsScanning = true;

                _totalScanTime.Start();

                return;
            }

            // The type is the key of the last tag, lower-cased and trimmed, e.g. "HASH:..." gives
            // "hash"; only hash and assi are accepted.
            string typeQrCode = qrCodeArr[qrCodeArr.Length - 1].Split(':')[0].ToLowerInvariant().Trim();

            if (typeQrCode != "hash" && typeQrCode != "assi")
            {
                //Incrementa a tentativa de captura
                tentantivaCapturaQr++;
                tentantivaCapturaTotal++;

                //Monta a mensagem
                this._labelStatus.Text = string.Format("Na {0}ª tentativa, não foi possível reconhecer o QR Code capturado, tente novamente apontando a câmera para um QR Code de boletim de urna válido.", tentantivaCapturaQr);

                //Tempo de delay da mensagem
                await Task.Delay(1000);

                zxing.IsScanning = true;

                _totalScanTime.Start();

                return;
            }

            // The camera may still be over a code already taken when scanning restarts; it is
            // passed over until the next part comes.
            if (_qrCodesCapturados.Any(q => q.QRCodeData == result.Text))
            {
                // A repeated read counts as no failed attempt and leaves the status text as it
                // was.
                await Task.Delay(1000);

                zxing.IsScanning = true;

                _totalScanTime.Start();

                return;
            }

            //Pega a primeira parte do QRCode escaneado
            string[] qtCapiturada = qrCodeArr[0].Split(':');
            // The third ':'-separated field of the first tag is the number of parts in the report,
            // e.g. a first tag "a:b:3" means three parts; a missing or non-numeric field throws
            // here, before anything is saved.
            int qtdBoletimCapiturada = Convert.ToInt32(qtCapiturada[2]);

            //Exibe o texto ao usuario indicando a posição que foi lida do QRCode se for maior que 1.
            if (qtdBoletimCapiturada > 1)
            {
                // The position is the count plus one, e.g. with one part kept and three expected
                // the text names the 2nd of 3.
                _labelStatus.Text = $"Capiturado o {_qrCodesCapturados.Count + 1}º QR Code de um total de {qtCapiturada[2]}";
            }
            else
            {
                _labelStatus.Text = $"QR Code capiturado com sucesso!";
            }

            //Cria a lista com a quantidade de boletins conforme aparece na tag da url.
            if (qtdBoletimCapiturada > _qrCodesCapturados.Count + 1)
            { 
                //Cria um item de boletim de urna.
                _qrCodesCapturados.Add(new BoletimUrnaItem()
                {
                    QRCodeData = result.Text,
                    HashData = result.Text.GetHashCode().ToString(),
                    TimeSpentForReadQRCode = Convert.ToInt32(this._totalScanTime.Elapsed.TotalSeconds),
                    NumberOfReadAttemptsQRCode = tentantivaCapturaQr
                });
                tentantivaCapturaQr = 0;
                
                // Traced for three expected parts: the first read leaves count 1 and asks for 2
                // more, the second leaves count 2, and on the third 3 > 3 is false so the final
                // branch saves; an expected count of 1 or less goes straight to the final branch.
                _labelStatus.Text = $"Agora, capture mais {qtdBoletimCapiturada - _qrCodesCapturados.Count} QR Code para completar o registro desta seção.";

                //Tempo de delay da mensagem
                await Task.Delay(1000);                

                zxing.IsScanning = true;

                _totalScanTime.Start();

                return;
            }
            else
            {
                //Cria um item de boletim de urna.
                _qrCodesCapturados.Add(new BoletimUrnaItem()
                {
                    QRCodeData = result.Text?.Trim(),
                    HashData = result.Text.GetHashCode().ToString(),
                    TimeSpentForReadQRCode = Convert.ToInt32(this._totalScanTime.Elapsed.TotalSeconds),
                    NumberOfReadAttemptsQRCode = tentantivaCapturaQr
                });

                //Processar os codigos após a ultima leitura e gravar os dados no sqlLite
                var listTags = _qrCodesCapturados[0].QRCodeData.Split(' ');
                // The tags come from the first kept part only, matched case-insensitively; an
                // absent tag gives null, a tag that appears twice makes SingleOrDefault throw, and
                // the value is only the text between the first and second colon.
                var nroTurno = listTags.SingleOrDefault(e => e.ToLowerInvariant().StartsWith("turn:"))?.Split(':')[1];
                var cidade = listTags.SingleOrDefault(e => e.ToLowerInvariant().StartsWith("muni:"))?.Split(':')[1];
                var zona = listTags.SingleOrDefault(e => e.ToLowerInvariant().StartsWith("zona:"))?.Split(':')[1];
                var secao = listTags.SingleOrDefault(e => e.ToLowerInvariant().StartsWith("seca:"))?.Split(':')[1];
                var idUrna = listTags.SingleOrDefault(e => e.ToLowerInvariant().StartsWith("idue:"))?.Split(':')[1];

                // Any platform other than Android is recorded as iOS.
                var devInfo = Xamarin.Forms.Device.OS == TargetPlatform.Android ? "Android" : "iOS";
                // Connectivity is taken at the moment of saving, not at the time of each read.
                bool wasConnect = Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
                BoletimUrna boletimUrna = new BoletimUrna()
                {
                    DmStateShipping = DmStateShipping.Pendente,                    
                    DeviceInfo = devInfo,
                    DtRead = DateTime.Now,
                    Lat = LatLng?.Item1.ToString(),
                    Lng = LatLng?.Item2.ToString(),
                    WasConnected = wasConnect,
                    IdCidade = cidade,
                    IdUrna = idUrna,
                    Secao = secao,
                    Turno = nroTurno,
                    Zona = zona
                };

                // The report is saved before its parts so that its Id, read after the save, can be
                // set on each part.
                App.BoletimUrnaDB.SaveItem(boletimUrna);

                foreach (var bu in _qrCodesCapturados)
                {
                    bu.IdBoletimUrna = boletimUrna.Id;
                    App.BoletimUrnaItemDB.SaveItem(bu);                    
                }

                // Only the wording differs between one part and several.
                if (_qrCodesCapturados.Count == 1)
                {
                    _labelAndroid.IsVisible = false;
                    await DisplayAlert($"{_qrCodesCapturados.Count} QR Code", "Seção registrada com com sucesso!", "OK");
                }
                else
                {
                    _labelAndroid.IsVisible = false;
                    await DisplayAlert("QR Code", $"Seção registrada com {_qrCodesCapturados.Count} QR Codes capiturados com sucesso!", "OK");
                }
            }
        
            // Reached only from the final branch, since every other path returns earlier.
            await App.EnviaRqCodeAsync(cts.Token);

            //Tempo de delay da mensagem
            await Task.Delay(1000);

            // Leaving the page runs OnDisappearing, which stops scanning and clears the captured
            // list.
            await Navigation.PopAsync();                        
        }

        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// The null-conditional on the stopwatch only guards the call; it is set in the
        /// constructor, before the page can appear.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.zxing.IsScanning = true;
            this._totalScanTime?.Start();
        }

        /// <summary>
        /// Leaving with an unfinished report drops its kept parts, e.g. after two of three the next
        /// visit starts from the first part, while the attempt counter keeps its value.
        /// </summary>
        protected override void OnDisappearing()
        {
            _totalScanTime.Stop();
            this.zxing.IsScanning = false;
            _qrCodesCapturados.Clear();
            base.OnDisappearing();
        }

        /// <summary>
        /// Only the token source is released; the scanner and the stopwatch are left as they are.
        /// </summary>
        public void Dispose()
        {
            cts.Dispose();
        }
     
        #endregion
    }
}
