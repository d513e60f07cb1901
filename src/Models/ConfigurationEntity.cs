/*
 * Holds a single IdCidade value and declares no other settings.
 */
using SQLite;

namespace ValdeDor.Models
{
    public class ConfigurationEntity
    {
        public ConfigurationEntity()
        {

        }
        public int IdCidade { get; set; }
    }
}
