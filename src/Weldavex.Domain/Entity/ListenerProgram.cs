/*
 * Child row for one program a listener takes, with its own form, duration, attestation date,
 * result and protocol number.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Weldavex.Domain.Entity
{
    /// <summary>
    /// Maps to the table name ListenerPrograms instead of a name derived from the class.
    /// </summary>
    [Table("ListenerPrograms")]
    public class ListenerProgram
    {
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Matches Listener.Id; together with the navigation below, it ties each program to one
        /// listener.
        /// </summary>
        public Guid ListenerId { get; set; }

        public Listener Listener { get; set; } = null!;

        public int Code { get; set; }

        public Guid EducationForm { get; set; }

        public Guid Duration { get; set; }

        public DateTime AttestationDate { get; set; }

        public bool Completed { get; set; }

        public string? ProtocolNumber { get; set; }
    }
}
