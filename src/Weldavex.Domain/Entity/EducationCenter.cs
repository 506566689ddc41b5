/*
 * Education center row with a Guid key, a required name and an optional INN.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Weldavex.Domain.Entity
{
    public class EducationCenter
    {
        [Key]
        public Guid Id { get; set; }

        public string Name { get; set; } = null!;

        public string? Inn { get; set; }
    }
}
