/*
 * Economic activity entry with a chapter, a numeric code and an OKVED string; Title joins Okved
 * and Name with one space.
 */
using System;

namespace Weldavex.Domain
{
    public class Activity
    {
        public Guid Id { get; set; }

        public string Chapter { get; set; } = null!;

        public int Code { get; set; }

        public string Okved { get; set; } = null!;

        public string Name { get; set; } = null!;

        public string Title => $"{Okved} {Name}";
    }
}
