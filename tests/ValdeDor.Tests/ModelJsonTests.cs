/*
 * Checks how the models are written to and read from Newtonsoft JSON through SerializeJson and
 * DeserializeJson, each called with null. Request models are written, and the resulting JObject is
 * checked key by key. Answer models are filled from parsed text and read back. Writing leaves out
 * null values and null list entries but refuses required fields that are unset. Reading leaves
 * absent or null members null.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using ValdeDor.Models;
using Xunit;

namespace ValdeDor.Tests
{
    /// <summary>
    /// The rules of the models' JSON that the service calls rest on.
    /// </summary>
    public class ModelJsonTests
    {
        [Fact]
        public void RequestsLeaveNullFieldsOutAndRefuseMissingRequiredOnes()
        {
            // Only the three assigned properties appear, in this order, so every property left
            // null is omitted rather than written as null, while Skip = 0 shows that zero is still
            // written.
            var apuracao = (JObject)new ApuracaoModel { IdCidade = 7, Skip = 0, Take = 10 }.SerializeJson(null);
            Assert.Equal(new[] { "IdCidade", "Skip", "Take" }, apuracao.Properties().Select(p => p.Name));

            // These models throw ArgumentNullException when a required field is still null,
            // instead of omitting it.
            Assert.Throws<ArgumentNullException>(() => new NovidadeModel { IdCidade = 7 }.SerializeJson(null));
            Assert.Throws<ArgumentNullException>(() => new NovidaParcialdeModel { IdCidade = 7 }.SerializeJson(null));
            Assert.Throws<ArgumentNullException>(() => new NomeCidadeNomeEstadoModel { NomeCidade = "campinas" }.SerializeJson(null));
        }

        [Fact]
        public void BulletinWritesItsItemsOnlyWhenGiven()
        {
            var empty = new EnviaRqCodeModel { IdUrna = "123" }.SerializeJson(null);
            // With Itens null the key is absent, and the JToken indexer gives null for a missing
            // key.
            Assert.Null(empty["Itens"]);

            var model = new EnviaRqCodeModel
            {
                IdUrna = "123",
                WasConnected = false,
                Itens = new[] { new EnviaRqCodeItemModel { QRCodeData = "QRBU:1:1 HASH:AB", TimeSpentForReadQRCode = 2 }, null }
            };
            // The null entry in Itens is dropped, so the array holds one element, and its unset
            // HashData is omitted. False for WasConnected is kept because only nulls are left out.
            var json = model.SerializeJson(null);
            var itens = (JArray)json["Itens"];
            Assert.Single(itens);
            Assert.Equal("QRBU:1:1 HASH:AB", (string)itens[0]["QRCodeData"]);
            Assert.Null(itens[0]["HashData"]);
            Assert.False((bool)json["WasConnected"]);
        }

        [Fact]
        public void AnswersReadNestedObjectsAndListsAndSkipNulls()
        {
            var parcial = new ResultApuracaoParcialViewModel();
            parcial.DeserializeJson(JToken.Parse(
                @"{ ""Success"": true, ""Dados"": { ""Hash"": ""h1"", ""Secoes"": { ""Total"": 10, ""ApuradasTotal"": 4, ""ApuradasPorcento"": 40.0 }, ""Voto"": null } }"));
            Assert.True(parcial.Success);
            Assert.Equal("h1", parcial.Dados.Hash);
            Assert.Equal(4, parcial.Dados.Secoes.ApuradasTotal);
            // Members missing from the text, such as Apurar and Eleitorado, end up null just as
            // members given as null, such as Voto.
            Assert.Null(parcial.Dados.Secoes.Apurar);
            Assert.Null(parcial.Dados.Voto);
            Assert.Null(parcial.Dados.Eleitorado);

            var apuracao = new ResultApuracaoViewModel();
            apuracao.DeserializeJson(JToken.Parse(
                @"{ ""Data"": { ""UrnasApuradas"": 40.0, ""Candidatos"": [ { ""Id"": 1, ""Nome"": ""Ana"", ""TotalVoltos"": 30 }, { ""Id"": 2, ""Nome"": null } ] } }"));
            Assert.Null(apuracao.Success);
            // A candidate whose Nome is null stays in the list, and only its name is null.
            Assert.Equal(new[] { "Ana", null }, apuracao.Data.Candidatos.Select(c => c.Nome));
            Assert.Equal(30, apuracao.Data.Candidatos[0].TotalVoltos);

            var cidades = new ResultCidadesViewModel();
            cidades.DeserializeJson(JToken.Parse(@"{ ""Cidades"": [ { ""Id"": 3, ""Nome"": ""Campinas"", ""Uf"": ""SP"" } ] }"));
            Assert.Equal("SP", cidades.Cidades.Single().Uf);

            var envio = new ResultRqCodeViewModel2();
            envio.DeserializeJson(JToken.Parse(@"{ ""Success"": true, ""Data"": { ""Status"": 3, ""DataEnvio"": ""2026-10-04T18:00:00-03:00"" } }"));
            Assert.Equal(3, envio.Data.Status);
            // DateTimeOffset equality compares instants, so this shows the text was read as the
            // same moment with its offset applied.
            Assert.Equal(new DateTimeOffset(2026, 10, 4, 18, 0, 0, TimeSpan.FromHours(-3)), envio.Data.DataEnvio);
        }
    }
}
