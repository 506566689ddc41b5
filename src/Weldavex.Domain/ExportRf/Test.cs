/*
 * Test part of an RF export record; the pass result and the program id are written as
 * lower-camel-case XML attributes, and the rest as child elements.
 */
using System.Xml.Serialization;

namespace Weldavex.Domain.ExportRf
{
    public class Test
    {
        [XmlAttribute("isPassed")]
        public bool IsPassed { get; set; }

        [XmlAttribute("learnProgramId")]
        public int LearnProgramId { get; set; }

        public string Date { get; set; } = null!;

        public string? ProtocolNumber { get; set; }

        public string? LearnProgramTitle { get; set; }
    }
}
