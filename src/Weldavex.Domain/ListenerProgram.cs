/*
 * One program in a listener's education: its code, form and duration identifiers, plus its own
 * attestation date, result and protocol number used in per-program mode.
 */
using System;

namespace Weldavex.Domain
{
    public class ListenerProgram
    {
        public int Code { get; set; }

        public Guid EducationForm { get; set; }

        public Guid Duration { get; set; }

        public DateTime AttestationDate { get; set; }

        public bool Completed { get; set; }

        public string? ProtocolNumber { get; set; }

        public ListenerProgram()
        {

        }
    }
}
