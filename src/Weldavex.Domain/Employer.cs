/*
 * Employer data for a listener; Listener.IsValid requires a valid Inn and non-empty Ownership,
 * Activity and Location identifiers.
 */
using System;

namespace Weldavex.Domain
{
    public class Employer
    {
        public string? Name { get; set; }

        public string? Inn { get; set; }

        public Guid Ownership { get; set; }

        public Guid Activity { get; set; }

        public Guid Location { get; set; }

        public Employer()
        {
        }
    }
}
