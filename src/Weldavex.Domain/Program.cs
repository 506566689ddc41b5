/*
 * Program reference record: topic identifier and title, program name and numeric code.
 */
using System;

namespace Weldavex.Domain
{
    public class Program
    {
        public Guid TopicId { get; set; }

        public string? Topic { get; set; }

        public string? Name { get; set; }

        public int Code { get; set; }

        public Program()
        {
        }
    }
}
