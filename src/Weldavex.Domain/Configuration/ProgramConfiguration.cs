/*
 * Configured list of program items; ConfigurationType gives the key it is stored under, and Empty
 * gives a fresh instance with no items.
 */
using System.Collections.Generic;

namespace Weldavex.Domain.Configuration
{
    public class ProgramConfiguration
    {
        public ICollection<ProgramSetItem> ProgramItems { get; set; } = new List<ProgramSetItem>();

        public static ProgramConfiguration Empty => new ProgramConfiguration();

        public ConfigurationEnum ConfigurationType => ConfigurationEnum.ProgramConfigurations;
    }
}
