/*
 * Reference record for a location: identifier, non-null name and numeric code.
 */
using System;

namespace Weldavex.Domain
{
    public class Location
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = null!;

        public int Code { get; set; }

        public Location()
        {
        }
    }
}
