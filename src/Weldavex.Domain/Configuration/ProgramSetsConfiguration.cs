/*
 * Collection of named program sets, stored under the ProgramSetConfigurations key; Empty returns a
 * new instance with no sets each time it is read.
 */
using System.Collections.Generic;

namespace Weldavex.Domain.Configuration
{
    public class ProgramSetsConfiguration
    {
        public ICollection<ProgramSet> ProgramSets { get; set; } = new List<ProgramSet>();

        public static ProgramSetsConfiguration Empty => new ProgramSetsConfiguration();

        public ConfigurationEnum ConfigurationType => ConfigurationEnum.ProgramSetConfigurations;
    }
}
