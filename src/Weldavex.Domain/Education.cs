/*
 * Education results for a listener; Listener reads the date, result and protocol number here only
 * when it is not in per-program mode.
 */
using System;

namespace Weldavex.Domain
{
    public class Education
    {
        public DateTime AttestationDate { get; set; }

        public bool Completed { get; set; }

        public ListenerProgram[] Programs { get; set; } = null!;

        public string? ProtocolNumber { get; set; }

        public Education()
        {
        }
    }
}
