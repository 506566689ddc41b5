/*
 * Reference record for an education form: identifier, optional name and numeric code.
 */
using System;

namespace Weldavex.Domain
{
    public class EducationForm
    {
        public Guid Id { get; set; }

        public string? Name { get; set; }

        public int Code { get; set; }

        public EducationForm()
        {
        }
    }
}
