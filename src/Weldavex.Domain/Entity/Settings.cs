/*
 * Row of the Settings table: an integer key and the Guid of the chosen education center.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Weldavex.Domain.Entity
{
    public class Settings
    {
        [Key]
        public int Id { get; set; }

        public Guid EducationCenterId { get; set; }
    }
}
