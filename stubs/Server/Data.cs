// Stand-in for the election service's data: states, cities with their coordinates, section and
// electorate counts, and each office's candidates and votes, read from a JSON file on every request
// so that an edit of the file shows as news. Every figure the service answers is computed here.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace ValdeDor.Server
{
    public class Data
    {
        public List<Estado> Estados { get; set; }

        public List<Cidade> Cidades { get; set; }

        public static Data Read(string path) => JsonSerializer.Deserialize<Data>(File.ReadAllText(path));

        public Cidade Cidade(int? id) => Cidades.FirstOrDefault(c => c.Id == id);

        /// <summary>
        /// The name in lower case without accents, as the app searches it.
        /// </summary>
        public static string Busca(string nome) =>
            new string(nome.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .ToArray()).ToLowerInvariant();

        public static double Porcento(double parte, double total) => total == 0 ? 0 : Math.Round(100 * parte / total, 2);

        public static string Hash(string text) =>
            Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(text))).Substring(0, 16);
    }

    public class Estado
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Uf { get; set; }
    }

    public class Cidade
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Uf { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int Secoes { get; set; }

        public int SecoesApuradas { get; set; }

        public int Eleitorado { get; set; }

        /// <summary>
        /// Electors of the sections counted so far.
        /// </summary>
        public int EleitoradoApurado { get; set; }

        /// <summary>
        /// Electors who voted, in the sections counted so far.
        /// </summary>
        public int Comparecimento { get; set; }

        public Cargo Prefeito { get; set; }

        public Cargo Vereador { get; set; }

        /// <summary>
        /// The office of the app's TipoCargo: 1 Prefeito, 2 Vereador.
        /// </summary>
        public Cargo Cargo(int? tipoCargo) => tipoCargo == 1 ? Prefeito : tipoCargo == 2 ? Vereador : null;

        public double UrnasApuradas => Data.Porcento(SecoesApuradas, Secoes);

        /// <summary>
        /// Kilometres from this city to a position.
        /// </summary>
        public double Distancia(double lat, double lng)
        {
            double Rad(double graus) => graus * Math.PI / 180;
            var a = Math.Pow(Math.Sin(Rad(lat - Latitude) / 2), 2) +
                    Math.Cos(Rad(Latitude)) * Math.Cos(Rad(lat)) * Math.Pow(Math.Sin(Rad(lng - Longitude) / 2), 2);
            return 6371 * 2 * Math.Asin(Math.Sqrt(a));
        }

        /// <summary>
        /// Hash of one office's tally: it changes with any vote or section counted.
        /// </summary>
        public string HashCargo(int? tipoCargo)
        {
            var cargo = Cargo(tipoCargo);
            return Data.Hash(string.Join(";", Id, tipoCargo, SecoesApuradas, cargo.Brancos, cargo.Nulos, cargo.Legenda,
                string.Join(",", cargo.Candidatos.OrderBy(c => c.Id).Select(c => c.Id + ":" + c.Votos))));
        }

        /// <summary>
        /// Hash of the partial totals: it changes with the counts and with either office's tally.
        /// </summary>
        public string HashParcial() =>
            Data.Hash(string.Join(";", Secoes, SecoesApuradas, Eleitorado, EleitoradoApurado, Comparecimento, HashCargo(1), HashCargo(2)));
    }

    public class Cargo
    {
        public int Brancos { get; set; }

        public int Nulos { get; set; }

        /// <summary>
        /// Votes for a party only (councillors).
        /// </summary>
        public int Legenda { get; set; }

        public List<Candidato> Candidatos { get; set; }

        public int Validos => Candidatos.Sum(c => c.Votos) + Legenda;

        public int Apurados => Validos + Brancos + Nulos;
    }

    public class Candidato
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Numero { get; set; }

        public string Partido { get; set; }

        public int Votos { get; set; }
    }
}
