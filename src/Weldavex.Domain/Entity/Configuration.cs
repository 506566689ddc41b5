/*
 * Database row for one configuration kind, keyed by its ConfigurationEnum value, with the settings
 * held as text.
 */
using System.ComponentModel.DataAnnotations;
using Weldavex.Domain.Configuration;

namespace Weldavex.Domain.Entity
{
    public class Configuration
    {
        [Key]
        public ConfigurationEnum Name { get; set; }

        public string Settings { get; set; } = null!;
    }
}
