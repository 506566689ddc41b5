/*
 * General settings: the Guid of the selected education center, which is Guid.Empty until set.
 */
using System;

namespace Weldavex.Domain.Configuration
{
    public class GeneralConfiguration
    {
        public Guid EducationCenterId { get; set; }

        public static GeneralConfiguration Empty => new GeneralConfiguration();
    }
}
