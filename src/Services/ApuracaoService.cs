/*
 * Adapts the generated election API client to the app's models. Each method packs its arguments
 * into a request model, awaits one call on _servico and maps the response into results for the
 * pages. ObterApuracaoAsync returns the candidate list with counts, percentages and a hash.
 * ObterParcialAsync turns the summary into grouped label/value rows. The two Verificar methods
 * pass a city and a hash back to the server and return its yes/no answer, and EnviarQrCodeAsync
 * uploads a ballot-box reading with its QR items. The only shared state is the client made in the
 * constructor.
 */
using ValdeDor.Models;
using ValdeDor.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Xamarin.Forms;

namespace ValdeDor.Services
{
    public class ApuracaoService : IApuracaoService
    {
        /// <summary>
        /// Set only in the constructor and used by every request method, so all calls on one
        /// instance go through the same client.
        /// </summary>
        private IApuracao _servico;

        /// <summary>
        /// Each instance builds its own client against the base address of the setting VALDEDOR_API,
        /// or the one written here without it, so services do not share connection state.
        /// </summary>
        public ApuracaoService()
        {
            ValdeDorClient client = new ValdeDorClient(new Uri(Environment.GetEnvironmentVariable("VALDEDOR_API") ?? "https://electionapi.example"));
            _servico = new Apuracao(client);
        }

        /// <summary>
        /// Sends one request with the city, cargo type, ordering and a skip/take page window, then
        /// maps the response; the enum arguments go over the wire as their integer values.
        /// </summary>
        public async Task<ResultApuracaoModel> ObterApuracaoAsync(IAppPageControl page, Page parent, int idCidade, TipoCagoPage tipoCargo,
            TipoOrdemPage ordem, int skip, int take)
        {
            var result = await _servico.PostAsync(new ApuracaoModel()
            {
                IdCidade = idCidade,
                Ordem = (int)ordem,
                Skip = skip,
                Take = take,
                TipoCargo = (int)tipoCargo
            });

            // UrnasApuradas and each candidate's Id, Porcento and TotalVoltos are read through
            // .Value, so a null in any of them throws InvalidOperationException rather than giving
            // a default; ToArray runs the projection once before returning.
            return new ResultApuracaoModel()
            {
                UrnasApuradas = Convert.ToDecimal(result.Data.UrnasApuradas.Value),
                Hash = result.Data.Hash,
                Candidatos = result.Data.Candidatos.Select(i => new CadintatoItemModel()
                {
                    Id = i.Id.Value,
                    Nome = i.Nome,
                    Image = ImageSource.FromUri(new Uri("https://candidatephotos.example/candidatos/2016/" + i.Foto)),
                    Numero = i.Numero,
                    Partido = i.SiglaPartido,
                    Porcento = Convert.ToDecimal(i.Porcento.Value),
                    Votos = i.TotalVoltos.Value,
                    NomeBusca = i.NomeBusca
                }).ToArray()
            };
        }

        /// <summary>
        /// Builds up to three groups in a fixed order, Sessões, Eleitorado and Votos, each added
        /// only when its section of the response is present; when Success is false the list stays
        /// empty.
        /// </summary>
        public async Task<ResultParcial> ObterParcialAsync(int idCidade)
        {
            var result = await _servico.ParcialAsync(new ParcialModel() { IdCidade = idCidade });

            var itens = new List<PageTypeGroupViewModel>();

            // Success is read through .Value, so a response with no Success flag throws here.
            if (result.Success.Value)
            {
                var dados = result.Dados;

                var secao = dados.Secoes;

                if (secao != null)
                {
                    // The group header is Total.ToString() in the current culture, while rows use
                    // the pattern {0:##,0} ({1:0.00} %), which groups thousands and rounds the
                    // percentage to two places: 12345 and 45.678 give "12,345 (45.68 %)" under an
                    // en-US culture.
                    itens.Add(new PageTypeGroupViewModel("Sessões", dados.Secoes.Total.ToString())
                    {
                        new ItemParcialGroupViewModel()
                        {
                            Label = "Apurado",
                            Valor = string.Format("{0:##,0} ({1:0.00} %)", secao.ApuradasTotal.Value, secao.ApuradasPorcento.Value)
                        },
                        new ItemParcialGroupViewModel()
                        {
                            Label = "A Apurar",
                            Valor = string.Format("{0:##,0} ({1:0.00} %)", secao.Apurar.Value, secao.ApurarPorcento.Value)
                        }
                    });
                }

                var eleitorado = dados.Eleitorado;

                if (eleitorado != null)
                {
                    itens.Add(new PageTypeGroupViewModel("Eleitorado", dados.Eleitorado.Total.ToString())
                        {
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Apurado",
                                Valor = string.Format("{0:##,0} ({1:0.00} %)", eleitorado.ApuradosTotal.Value, eleitorado.ApuradosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Abstenção",
                                Valor = string.Format("{0:##,0} ({1:0.00} %)", eleitorado.ApuradosAbstencaoTotal.Value, eleitorado.ApuradosAbstencaoPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Comparecimento",
                                Valor = string.Format("{0:##,0} ({1:0.00} %)", eleitorado.ApuradosComparecimentoTotal.Value, eleitorado.ApuradosComparecimentoPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "A Apurar",
                                Valor = string.Format("{0:##,0} ({1:0.00} %)", eleitorado.Apurar.Value, eleitorado.ApurarPorcento.Value)
                            }
                        });
                }

                var votos = dados.Voto;

                if (votos != null)
                {
                    // The Votos header sums the blank, null and valid counts of both cargos and
                    // treats a missing count as 0; for example 10+5+85 for Prefeito and 8+4+88 for
                    // Vereador gives 200. VereadorLegenda and the Apurados counts are not part of
                    // this sum.
                    var votosTot = Convert.ToDecimal((votos.PrefeitoBrancos ?? 0)) +
                             Convert.ToDecimal((votos.PrefeitoNulos ?? 0)) +
                             Convert.ToDecimal((votos.PrefeitoValidos ?? 0)) +
                             Convert.ToDecimal((votos.VereadorBrancos ?? 0)) +
                             Convert.ToDecimal((votos.VereadorNulos ?? 0)) +
                             Convert.ToDecimal((votos.VereadorValidos ?? 0));

                    itens.Add(new PageTypeGroupViewModel("Votos", votosTot.ToString())
                        {
                            new ItemParcialGroupViewModel()
                            {
                                // The two bold navy rows split the Prefeito rows from the Vereador
                                // rows, and their values are plain totals without a percentage.
                                Label = "Prefeitos", Valor = votos.PrefeitoTotal.ToString(), Cor = Color.Navy, Peso = FontAttributes.Bold
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Brancos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.PrefeitoBrancos.Value, votos.PrefeitoBrancosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Nulos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.PrefeitoNulos.Value, votos.PrefeitoNulosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Válidos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.PrefeitoValidos.Value, votos.PrefeitoValidosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Apurados", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.PrefeitoApurados.Value, votos.PrefeitoApuradosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Vereadores", Valor = votos.VereadorTotal.ToString(), Cor = Color.Navy, Peso = FontAttributes.Bold
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Brancos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.VereadorBrancos.Value, votos.VereadorBrancosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Nulos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.VereadorNulos.Value, votos.VereadorNulosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Legenda", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.VereadorLegenda.Value, votos.VereadorLegendaPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Válidos", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.VereadorValidos.Value, votos.VereadorValidosPorcento.Value)
                            },
                            new ItemParcialGroupViewModel()
                            {
                                Label = "Apurados", Valor = string.Format("{0:##,0} ({1:0.00} %)", votos.VereadorApurados.Value, votos.VereadorApuradosPorcento.Value)
                            }
                        });
                }
            }
            // Hash is taken from the response whether or not Success was true, and the groups are
            // copied to an array so the result does not share the working list.
            return new ResultParcial() { Hash = result.Dados.Hash, Itens = itens.ToArray() };
        }

        /// <summary>
        /// Returns the API's answer unchanged; the caller passes a hash, such as the one carried by
        /// ResultApuracaoModel, for the server to compare for this city and cargo.
        /// </summary>
        public async Task<bool> VerificarAtualizacaoPorCargoAsync(int idCidade, string hash, TipoCagoPage tipoCargo)
        {
            return await _servico.NovidadeAsync(new NovidadeModel()
            {
                IdCidade = idCidade,
                Hash = hash,
                TipoCargo = (int)tipoCargo
            });
        }

        /// <summary>
        /// Works like the cargo check, but for the partial summary, whose result also carries a
        /// Hash.
        /// </summary>
        public async Task<bool> VerificarAtualizacaoParcialAsync(int idCidade, string hash)
        {
            return await _servico.NovidadeParcialAsync(new NovidaParcialdeModel() { IdCidade = idCidade, Hash = hash });
        }

        /// <summary>
        /// Flattens the reading into one request: the header fields of item plus one entry per
        /// sub-item, with TimeSpentForReadQRCode converted to double.
        /// </summary>
        public async Task<ResultEnviaRqCode> EnviarQrCodeAsync(BoletimUrna item, IEnumerable<BoletimUrnaItem> subItens)
        {
            var result = await _servico.SendRqCode2Async(new EnviaRqCodeModel()
            {
                IdUrna = item.IdUrna,
                DeviceInfo = item.DeviceInfo,
                DtRead = item.DtRead,
                IdCidade = item.IdCidade,
                Latitude = item.Lat,
                Longitude = item.Lng,
                Secao = item.Secao,
                Turno = item.Turno,
                WasConnected = item.WasConnected,
                Zona = item.Zona,
                Itens = subItens.Select(i => new EnviaRqCodeItemModel()
                {
                    HashData = i.HashData,
                    NumberOfReadAttemptsQRCode = i.NumberOfReadAttemptsQRCode,
                    QRCodeData = i.QRCodeData,
                    TimeSpentForReadQRCode = (double)i.TimeSpentForReadQRCode
                }).ToArray()
            });
            // Only an explicit true Success gives Sucesso = true with the send date and Status,
            // whose integer is cast directly to DmStateShipping. A missing or false flag falls
            // through to the failure result, where DataEnvio is null and Status keeps its default
            // value.
            if (result.Success.HasValue)
                if (result.Success.Value)
                    return new ResultEnviaRqCode() { Sucesso = true, DataEnvio = result.Data.DataEnvio, 
                        Status = (DmStateShipping)result.Data.Status.Value };
            return new ResultEnviaRqCode() { Sucesso = false };
        }
    }

    /// <summary>
    /// Outcome of EnviarQrCodeAsync. Status has an internal setter, so code outside this assembly
    /// can only read it.
    /// </summary>
    public class ResultEnviaRqCode
    {
        public DateTimeOffset? DataEnvio { get; set; }

        public DmStateShipping Status { get; internal set; }

        public bool Sucesso { get; set; }
    }

    /// <summary>
    /// Outcome of ObterParcialAsync: the grouped rows together with the hash string returned with
    /// them.
    /// </summary>
    public class ResultParcial
    {
        public string Hash { get; set; }

        public IEnumerable<PageTypeGroupViewModel> Itens { get; set; }
    }
}
