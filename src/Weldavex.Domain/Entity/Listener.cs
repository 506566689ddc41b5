/*
 * Flattened database row for a listener: person, employer and education data are plain columns,
 * and the programs are child rows in a collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Weldavex.Domain.Entity
{
    public class Listener
    {
        [Key]
        public Guid Id { get; set; }

        public string? Firstname { get; set; }

        public string? Lastname { get; set; }

        public string? Middlename { get; set; }

        public string? Snils { get; set; }

        public string? Position { get; set; }

        /// <summary>
        /// This field and the three employer Guid fields below hold ids of reference items, such as
        /// a category, an ownership kind, an activity or a location.
        /// </summary>
        public Guid Category { get; set; }

        public string? EmployerName { get; set; }

        public string? EmployerInn { get; set; }

        public Guid EmployerOwnership { get; set; }

        public Guid EmployerActivity { get; set; }

        public Guid EmployerLocation { get; set; }

        public DateTime EducationAttestationDate { get; set; }

        public bool EducationCompleted { get; set; }

        public string? EducationProtocolNumber { get; set; }

        /// <summary>
        /// Two independent flags, one for each export target; each is set by its own export.
        /// </summary>
        public bool ExportedNso { get; set; }

        public bool ExportedRf { get; set; }

        /// <summary>
        /// Starts as an empty list, so a listener without programs still has a collection rather
        /// than null.
        /// </summary>
        public ICollection<ListenerProgram> Programs { get; set; } = new List<ListenerProgram>();
    }
}
