/*
 * Reference item with a Guid id, a numeric code and a display name.
 */
using System;

namespace Weldavex.Domain
{
    public class Category
    {
        public Guid Id { get; set; }

        public int Code { get; set; }

        public string Name { get; set; } = null!;
    }
}
