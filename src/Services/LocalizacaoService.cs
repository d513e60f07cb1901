/*
 * Wraps the location API client: each method makes one call and maps the returned state or city
 * records into the app's item models. Id is taken from a nullable through .Value, so it must be
 * set. The client is built once per instance in the constructor, the same way ApuracaoService
 * builds its own.
 */
using ValdeDor.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ValdeDor.Services
{
    public class LocalizacaoService : ILocalizacaoService
    {
        private ILocalizacao _apiLocalizacao;

        public LocalizacaoService()
        {
            ValdeDorClient client = new ValdeDorClient(new Uri(Environment.GetEnvironmentVariable("VALDEDOR_API") ?? "https://electionapi.example"));
            _apiLocalizacao = new Localizacao(client);
        }

        public async Task<IEnumerable<CidadeItemModel>> ListarCidadesPorIdEstadosAsync(int id)
        {
            var result = await _apiLocalizacao.CidadesByEstadoIdAsyncAsync(id);

            // Select is lazy, so the mapping runs each time the result is enumerated and builds
            // new CidadeItemModel objects on each pass; NomeBusca is copied only here, not in the
            // single-city lookups.
            return result.Cidades.Select(i => new CidadeItemModel()
            {
                Id = i.Id.Value,
                Nome = i.Nome,
                Uf = i.Uf,
                NomeBusca = i.NomeBusca
            });
        }

        public async Task<IEnumerable<EstadoItemModel>> ListarEstadosAsync()
        {
            var result = await _apiLocalizacao.EstadosAsyncAsync();
            return result.Estados.Select(i => new EstadoItemModel()
            {
                Id = i.Id.Value,
                Nome = i.Nome,
                Uf = i.Uf
            });
        }

        public async Task<CidadeItemModel> ObterCidadePorNomeCidadeEstadoAsync(string cidade, string estado)
        {
            var result = await _apiLocalizacao.CidadePorNomeCidadeNomeEstadoAsyncAsync(new NomeCidadeNomeEstadoModel()
            {
                NomeCidade = cidade.Trim().ToLowerInvariant(),
                NomeEstado = estado.Trim().ToLowerInvariant()
            });

            // The mapping is wrapped in Task.Factory.StartNew and awaited, so it runs as a
            // separate thread-pool task rather than inline.
            return await Task.Factory.StartNew(() =>
            new CidadeItemModel()
            {
                Id = result.Cidade.Id.Value,
                Nome = result.Cidade.Nome,
                Uf = result.Cidade.Uf
            });
        }

        public async Task<CidadeItemModel> ObterCidadePorIdAsync(int idCidade)
        {
            var result = await _apiLocalizacao.GetByCidadeIdAsync(idCidade);

            return await Task.Factory.StartNew(() =>
                new CidadeItemModel()
                {
                    Id = result.Cidade.Id.Value,
                    Nome = result.Cidade.Nome,
                    Uf = result.Cidade.Uf
                });
        }
    }
}
