// Stand-in for the election service and the reverse-geocoding service that the app calls, on
// ASP.NET Core. It answers from the data file (see Data.cs), given with --data, and keeps the
// bulletins it receives for as long as it runs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace ValdeDor.Server
{
    public record ApuracaoPedido(int? IdCidade, int? Ordem, int? Skip, int? Take, int? TipoCargo);

    public record NovidadePedido(string Hash, int? IdCidade, int? TipoCargo);

    public record CidadePedido(int? IdCidade);

    public record BoletimPedido(string IdUrna, string Turno, string Secao, string Zona, string IdCidade, List<ItemPedido> Itens);

    public record ItemPedido(string QRCodeData);

    public record ConsultaPedido(int? Id);

    public record NomesPedido(string NomeCidade, string NomeEstado);

    public record InfoPedido(string Latitude, string Longitude);

    public class Boletim
    {
        public int Id;
        public BoletimPedido Pedido;
        public int Status;
        public DateTimeOffset DataEnvio;
    }

    public static class Program
    {
        /// <summary>
        /// A position farther than this from every city resolves to no address.
        /// </summary>
        const double RaioKm = 30;

        const int Enviado = 1, Duplicado = 3;

        public static void Main(string[] args)
        {
            var app = Build(args);
            app.Start();
            Console.WriteLine("Listening on " + app.Urls.First());
            app.WaitForShutdown();
        }

        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.PropertyNamingPolicy = null);
            var app = builder.Build();
            var dataPath = app.Configuration["data"] ?? Path.Combine(AppContext.BaseDirectory, "data.json");
            Data Dados() => Data.Read(dataPath);
            var boletins = new List<Boletim>();

            app.MapPost("/api/Apuracao", (ApuracaoPedido p) =>
            {
                var cidade = Dados().Cidade(p.IdCidade);
                var cargo = cidade?.Cargo(p.TipoCargo);
                if (cargo == null)
                    return (object)new { Success = false, Description = "Cidade ou cargo não encontrado." };
                var ordenados = p.Ordem == 1
                    ? cargo.Candidatos.OrderBy(c => Data.Busca(c.Nome), StringComparer.Ordinal)
                    : cargo.Candidatos.OrderByDescending(c => c.Votos).ThenBy(c => Data.Busca(c.Nome), StringComparer.Ordinal);
                var hash = cidade.HashCargo(p.TipoCargo);
                return new
                {
                    Success = true,
                    Hash = hash,
                    Data = new
                    {
                        BarraPorcento = cidade.UrnasApuradas,
                        UrnasApuradas = cidade.UrnasApuradas,
                        Cargo = p.TipoCargo,
                        Ordem = p.Ordem ?? 0,
                        Hash = hash,
                        Candidatos = ordenados.Skip(p.Skip ?? 0).Take(p.Take ?? int.MaxValue).Select(c => new
                        {
                            c.Id,
                            c.Nome,
                            NomeBusca = Data.Busca(c.Nome),
                            c.Numero,
                            SiglaPartido = c.Partido,
                            Foto = c.Numero + ".jpg",
                            Porcento = Data.Porcento(c.Votos, cargo.Validos),
                            TotalVoltos = c.Votos
                        })
                    }
                };
            });

            app.MapPost("/api/apuracao/novidade", (NovidadePedido p) =>
            {
                var cidade = Dados().Cidade(p.IdCidade);
                return cidade?.Cargo(p.TipoCargo) != null && cidade.HashCargo(p.TipoCargo) != p.Hash;
            });

            app.MapPost("/api/apuracao/novidade-parcial", (NovidadePedido p) =>
            {
                var cidade = Dados().Cidade(p.IdCidade);
                return cidade != null && cidade.HashParcial() != p.Hash;
            });

            app.MapPost("/api/apuracao/parcial", (CidadePedido p) =>
            {
                var c = Dados().Cidade(p.IdCidade);
                if (c == null)
                    return (object)new { Success = false, Description = "Cidade não encontrada." };
                var voto = new Dictionary<string, object>();
                Votos(voto, "Prefeito", c.Prefeito, c);
                Votos(voto, "Vereador", c.Vereador, c);
                return new
                {
                    Success = true,
                    Dados = new
                    {
                        Hash = c.HashParcial(),
                        Secoes = new
                        {
                            Total = c.Secoes,
                            ApuradasTotal = c.SecoesApuradas,
                            ApuradasPorcento = Data.Porcento(c.SecoesApuradas, c.Secoes),
                            Apurar = c.Secoes - c.SecoesApuradas,
                            ApurarPorcento = Data.Porcento(c.Secoes - c.SecoesApuradas, c.Secoes)
                        },
                        Eleitorado = new
                        {
                            Total = c.Eleitorado,
                            ApuradosTotal = c.EleitoradoApurado,
                            ApuradosPorcento = Data.Porcento(c.EleitoradoApurado, c.Eleitorado),
                            ApuradosComparecimentoTotal = c.Comparecimento,
                            ApuradosComparecimentoPorcento = Data.Porcento(c.Comparecimento, c.EleitoradoApurado),
                            ApuradosAbstencaoTotal = c.EleitoradoApurado - c.Comparecimento,
                            ApuradosAbstencaoPorcento = Data.Porcento(c.EleitoradoApurado - c.Comparecimento, c.EleitoradoApurado),
                            Apurar = c.Eleitorado - c.EleitoradoApurado,
                            ApurarPorcento = Data.Porcento(c.Eleitorado - c.EleitoradoApurado, c.Eleitorado)
                        },
                        Voto = voto
                    }
                };
            });

            app.MapPost("/api/apuracao/enviarqrcode", (BoletimPedido p) =>
            {
                var boletim = Receber(boletins, p, out var recusa);
                return boletim == null
                    ? (object)new { Success = false, Description = recusa }
                    : new { Success = true, Description = Situacao(boletim), boletim.DataEnvio };
            });

            app.MapPost("/api/apuracao/enviarqrcode2", (BoletimPedido p) =>
            {
                var boletim = Receber(boletins, p, out var recusa);
                return boletim == null
                    ? (object)new { Success = false, Description = recusa }
                    : new { Success = true, Description = Situacao(boletim), Data = new { boletim.DataEnvio, boletim.Status } };
            });

            app.MapPost("/api/qrcode/consultar", (ConsultaPedido p) =>
            {
                Boletim boletim;
                lock (boletins)
                    boletim = boletins.FirstOrDefault(b => b.Id == p.Id);
                return boletim == null
                    ? new { Success = false, Description = "Boletim não encontrado." }
                    : new
                    {
                        Success = true,
                        Description = $"Boletim {boletim.Id}: urna {boletim.Pedido.IdUrna}, turno {boletim.Pedido.Turno}, " +
                                      $"zona {boletim.Pedido.Zona}, seção {boletim.Pedido.Secao}: {Situacao(boletim)}"
                    };
            });

            app.MapPost("/api/QrCode", ([FromBody] string texto) =>
            {
                var parte = Parte(texto, out var total);
                return parte == null
                    ? new { Success = false, Description = "QR Code de boletim de urna inválido." }
                    : new { Success = true, Description = $"Parte {parte} de {total}." };
            });

            app.MapGet("/api/localizacao/estados", () =>
                new { Success = true, Estados = Dados().Estados.OrderBy(e => e.Nome) });

            app.MapGet("/api/localizacao/estado/{id:int}/cidades", (int id) =>
            {
                var dados = Dados();
                var estado = dados.Estados.FirstOrDefault(e => e.Id == id);
                return new
                {
                    Success = estado != null,
                    Cidades = dados.Cidades.Where(c => c.Uf == estado?.Uf).OrderBy(c => Data.Busca(c.Nome), StringComparer.Ordinal).Select(Cidade)
                };
            });

            app.MapGet("/api/localizacao/cidade/{id:int}", (int id) => ResultadoCidade(Dados().Cidade(id)));

            app.MapPost("/api/localizacao/cidade-por-nome", (NomesPedido p) =>
            {
                var dados = Dados();
                var estado = dados.Estados.FirstOrDefault(e =>
                    string.Equals(e.Nome, p.NomeEstado, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(e.Uf, p.NomeEstado, StringComparison.OrdinalIgnoreCase));
                return ResultadoCidade(dados.Cidades.FirstOrDefault(c =>
                    c.Uf == estado?.Uf && string.Equals(c.Nome, p.NomeCidade, StringComparison.OrdinalIgnoreCase)));
            });

            app.MapPost("/api/localizacao/informacao", (InfoPedido p) =>
                double.TryParse(p.Latitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) && Math.Abs(lat) <= 90 &&
                double.TryParse(p.Longitude, NumberStyles.Float, CultureInfo.InvariantCulture, out var lng) && Math.Abs(lng) <= 180);

            // The reverse-geocoding service: the nearest city to a position, as address components.
            app.MapGet("/maps/api/geocode/json", (string latlng) =>
            {
                // Only latlng is read here; the real Geocoding API also requires a key parameter
                // and answers REQUEST_DENIED without one.
                var partes = (latlng ?? "").Split(',');
                if (partes.Length != 2 ||
                    !double.TryParse(partes[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var lat) ||
                    !double.TryParse(partes[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var lng))
                    return (object)new { status = "INVALID_REQUEST", results = Array.Empty<object>() };
                var dados = Dados();
                // Only cities in the data file can be found: the nearest within RaioKm, otherwise
                // ZERO_RESULTS. The real Geocoding API resolves addresses anywhere on land, not
                // just near listed cities.
                var cidade = dados.Cidades.OrderBy(c => c.Distancia(lat, lng)).FirstOrDefault(c => c.Distancia(lat, lng) <= RaioKm);
                if (cidade == null)
                    return new { status = "ZERO_RESULTS", results = Array.Empty<object>() };
                var estado = dados.Estados.First(e => e.Uf == cidade.Uf);
                // Here the answer is always a single locality-level result with no place_id.
                // Google usually returns several results, down to street addresses, each with a
                // place_id.
                return new
                {
                    status = "OK",
                    results = new[]
                    {
                        new
                        {
                            formatted_address = $"{cidade.Nome} - {cidade.Uf}, Brasil",
                            geometry = new { location = new { lat = cidade.Latitude, lng = cidade.Longitude }, location_type = "APPROXIMATE" },
                            types = new[] { "locality", "political" },
                            address_components = new[]
                            {
                                new { long_name = cidade.Nome, short_name = cidade.Nome, types = new[] { "locality", "political" } },
                                new { long_name = estado.Nome, short_name = estado.Uf, types = new[] { "administrative_area_level_1", "political" } },
                                new { long_name = "Brasil", short_name = "BR", types = new[] { "country", "political" } }
                            }
                        }
                    }
                };
            });

            return app;
        }

        static object Cidade(Cidade c) => new { c.Id, c.Nome, NomeBusca = Data.Busca(c.Nome), c.Uf };

        static object ResultadoCidade(Cidade c) => c == null
            ? new { Success = false, Description = "Cidade não encontrada." }
            : new { Success = true, Cidade = Cidade(c) };

        /// <summary>
        /// One office's votes, each with its share of the votes counted for it; the votes counted
        /// themselves with their share of the electorate.
        /// </summary>
        static void Votos(Dictionary<string, object> voto, string nome, Cargo cargo, Cidade cidade)
        {
            voto[nome + "Total"] = cargo.Apurados;
            foreach (var (parte, valor) in new[] { ("Brancos", cargo.Brancos), ("Nulos", cargo.Nulos), ("Legenda", cargo.Legenda), ("Validos", cargo.Validos) })
            {
                voto[nome + parte] = valor;
                voto[nome + parte + "Porcento"] = Data.Porcento(valor, cargo.Apurados);
            }
            voto[nome + "Apurados"] = cargo.Apurados;
            voto[nome + "ApuradosPorcento"] = Data.Porcento(cargo.Apurados, cidade.Eleitorado);
        }

        /// <summary>
        /// The part number of one bulletin code ("QRBU:part:total ... HASH:..." or "... ASSI:..."),
        /// or null when the code is not a bulletin's.
        /// </summary>
        static int? Parte(string texto, out int total)
        {
            total = 0;
            var campos = (texto ?? "").Trim().Split(' ');
            var qrbu = campos[0].Split(':');
            var tipo = campos[campos.Length - 1].Split(':')[0];
            if (qrbu.Length != 3 || !qrbu[0].Equals("QRBU", StringComparison.OrdinalIgnoreCase) ||
                !int.TryParse(qrbu[1], out var parte) || !int.TryParse(qrbu[2], out total) || parte < 1 || parte > total ||
                !(tipo.Equals("HASH", StringComparison.OrdinalIgnoreCase) || tipo.Equals("ASSI", StringComparison.OrdinalIgnoreCase)))
                return null;
            return parte;
        }

        /// <summary>
        /// Stores a well-formed bulletin, as Duplicado when its urna and round came already; a
        /// malformed one is refused with the reason.
        /// </summary>
        static Boletim Receber(List<Boletim> boletins, BoletimPedido p, out string recusa)
        {
            recusa = null;
            var itens = p.Itens ?? new List<ItemPedido>();
            var partes = itens.Select(i => (Parte: Parte(i.QRCodeData, out var total), Total: total)).ToList();
            if (itens.Count == 0)
                recusa = "Boletim sem QR Codes.";
            else if (partes.Any(x => x.Parte == null))
                recusa = "QR Code sem QRBU ou sem HASH/ASSI.";
            else if (partes.Any(x => x.Total != itens.Count) || partes.Select(x => x.Parte).Distinct().Count() != itens.Count)
                recusa = "As partes não conferem com a contagem QRBU.";
            if (recusa != null)
                return null;
            lock (boletins)
            {
                var duplicado = boletins.Any(b => b.Pedido.IdUrna == p.IdUrna && b.Pedido.Turno == p.Turno);
                var boletim = new Boletim { Id = boletins.Count + 1, Pedido = p, Status = duplicado ? Duplicado : Enviado, DataEnvio = DateTimeOffset.Now };
                boletins.Add(boletim);
                return boletim;
            }
        }

        static string Situacao(Boletim b) => b.Status == Duplicado ? "Duplicado" : "Enviado";
    }
}
