/*
 * City list item whose setters are all internal, so only this assembly assigns them.
 */
namespace ValdeDor.Models
{
    public class CidadeItemModel
    {
        public int Id { get; internal set; }

        public string Nome { get; internal set; }

        public string NomeBusca { get; internal set; }

        public string Uf { get; internal set; }
    }
}
