/*
 * Reference record for an education center, holding an identifier, a name and a non-null Inn
 * string.
 */
using System;

namespace Weldavex.Domain
{
    public class EducationCenter
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = null!;

        public string Inn { get; set; } = null!;

        public EducationCenter()
        {
        }
    }
}
