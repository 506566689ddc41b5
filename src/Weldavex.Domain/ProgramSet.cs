/*
 * Named set of program items; Items starts as null and must be assigned before use.
 */
using System.Collections.Generic;

namespace Weldavex.Domain
{
    public class ProgramSet
    {
        public string? Name { get; set; }

        public IReadOnlyCollection<ProgramSetItem> Items { get; set; } = null!;

        public ProgramSet()
        {
        }
    }
}
