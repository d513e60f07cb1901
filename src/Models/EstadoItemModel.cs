/*
 * Estado record whose ToString returns Nome, so string conversion shows the name.
 */
namespace ValdeDor.Models
{
    public class EstadoItemModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }


        public string Uf { get; set; }

        public override string ToString()
        {
            return Nome;
        }

    }
}
