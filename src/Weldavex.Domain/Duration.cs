/*
 * Reference record for a duration: identifier, optional name, numeric code and an hour count.
 */
using System;

namespace Weldavex.Domain
{
    public class Duration
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public int Code { get; set; }

        public int Hours { get; set; }

        public Duration()
        {
        }
    }
}
