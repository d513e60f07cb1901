/*
 * Groups UrnasApuradas, a Hash string and the Cadintato list that
 * IApuracaoService.ObterApuracaoAsync returns.
 */
using System.Collections.Generic;

namespace ValdeDor.Models
{
    public class ResultApuracaoModel
    {
        public decimal UrnasApuradas { get; set; }

        public string Hash { get; set; }
        public IEnumerable<CadintatoItemModel> Candidatos { get; set; }
    }
}
