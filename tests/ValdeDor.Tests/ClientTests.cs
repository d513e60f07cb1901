using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Rest;
using ValdeDor.Models;
using Xunit;

namespace ValdeDor.Tests
{
    /// <summary>
    /// Every operation of the service client against the service stand-in.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public async Task EveryOperationAnswers()
        {
            using var stage = new Stage();
            var client = new ValdeDorClient(new Uri(stage.Url));

            var apuracao = await client.Apuracao.PostAsync(new ApuracaoModel { IdCidade = Stage.Campinas, TipoCargo = 2, Ordem = 1, Skip = 1, Take = 2 });
            Assert.Equal(new[] { "Camila Freitas", "Diego Barbosa" }, apuracao.Data.Candidatos.Select(c => c.Nome));
            // Novidade is true when the office exists and its current hash differs from the one
            // sent. "antigo" differs, while the hash just returned matches.
            Assert.True(await client.Apuracao.NovidadeAsync(new NovidadeModel { IdCidade = Stage.Campinas, TipoCargo = 2, Hash = "antigo" }));
            Assert.False(await client.Apuracao.NovidadeAsync(new NovidadeModel { IdCidade = Stage.Campinas, TipoCargo = 2, Hash = apuracao.Data.Hash }));

            var parcial = await client.Apuracao.ParcialAsync(new ParcialModel { IdCidade = Stage.Campinas });
            // Apurar is Secoes minus SecoesApuradas for the city.
            Assert.Equal(1440, parcial.Dados.Secoes.Apurar);
            Assert.Equal(235000, parcial.Dados.Voto.PrefeitoValidos);
            Assert.False(await client.Apuracao.NovidadeParcialAsync(new NovidaParcialdeModel { IdCidade = Stage.Campinas, Hash = parcial.Dados.Hash }));

            var boletim = new EnviaRqCodeModel { IdUrna = "9", Turno = "1", Itens = new[] { new EnviaRqCodeItemModel { QRCodeData = "QRBU:1:1 IDUE:9 HASH:F" } } };
            var enviado = (await client.Apuracao.SendRqCodeWithOperationResponseAsync(boletim)).Body;
            Assert.True(enviado.Success);
            Assert.NotNull(enviado.DataEnvio);
            Assert.Equal((int)DmStateShipping.Duplicado, (await client.Apuracao.SendRqCode2Async(boletim)).Data.Status);
            Assert.Contains("urna 9", (await client.QrCode.ConsultarAsync(new ConsultarModel { Id = 1 })).Description);
            Assert.False((await client.QrCode.ConsultarAsync(new ConsultarModel { Id = 99 })).Success);
            // Part 2 of 3 ending in HASH is valid. Part 4 of 3 exceeds the total and is refused.
            Assert.True((await client.QrCode.PostAsync("QRBU:2:3 X HASH:A")).Success);
            Assert.False((await client.QrCode.PostAsync("QRBU:4:3 X HASH:A")).Success);

            // States are ordered by full name, so MG (Minas Gerais) comes before SP.
            Assert.Equal(new[] { "MG", "SP" }, (await client.Localizacao.EstadosAsyncAsync()).Estados.Select(e => e.Uf));
            Assert.Equal(new[] { "Campinas", "Santos", "São Paulo" }, (await client.Localizacao.CidadesByEstadoIdAsyncAsync(35)).Cidades.Select(c => c.Nome));
            Assert.Equal("Santos", (await client.Localizacao.GetByCidadeIdAsync(3548500)).Cidade.Nome);
            var porNome = await client.Localizacao.CidadePorNomeCidadeNomeEstadoAsyncAsync(new NomeCidadeNomeEstadoModel("minas gerais", "belo horizonte"));
            Assert.Equal(3106200, porNome.Cidade.Id);
            Assert.True(await client.Localizacao.SendInformationAsync(new EnviaInfoModel { Latitude = "-22.9", Longitude = "-47.06" }));
            Assert.False(await client.Localizacao.SendInformationAsync(new EnviaInfoModel { Latitude = "-95", Longitude = "-47.06" }));
        }

        [Fact]
        public async Task StatusOtherThan200Throws()
        {
            using var stage = new Stage();
            var client = new ValdeDorClient(new Uri(stage.Url + "/nada/"));

            var apuracao = await Assert.ThrowsAsync<HttpOperationException<object>>(() => client.Apuracao.ParcialAsync(new ParcialModel { IdCidade = 1 }));
            Assert.Equal(HttpStatusCode.NotFound, apuracao.Response.StatusCode);
            await Assert.ThrowsAsync<HttpOperationException<object>>(() => client.Localizacao.EstadosAsyncAsync());
            // The three calls cover a JSON-body POST, a GET and a POST with a plain string body.
            await Assert.ThrowsAsync<HttpOperationException<object>>(() => client.QrCode.PostAsync("QRBU:1:1 HASH:A"));
        }
    }
}
