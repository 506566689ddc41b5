/*
 * Holds one listener's personal, employer and education data and turns it into display strings,
 * filter keys, sort keys and a completeness check. IsMixProgramMode picks where the attestation
 * date, protocol number and result come from: the single values on Education, or one value per
 * ListenerProgram. In per-program mode every output lists programs ordered by Code and joined with
 * newlines, so the lines of ProgramInfo, AttestationDateInfo, ProtocolNumberInfo and ResultInfo
 * line up row by row. Each of these returns an empty result when there are no programs, whatever
 * the mode.
 */
using System;
using System.Linq;
using System.Text;
using Weldavex.Domain.Helpers;

namespace Weldavex.Domain
{
    public class Listener
    {
        /// <summary>
        /// Program names longer than this are cut in GetProgram and get "..." appended.
        /// </summary>
        private const int ProgramNameLimit = 130;

        public Guid Id { get; set; }

        public string? Firstname { get; set; }

        public string? Lastname { get; set; }

        public string? Middlename { get; set; }

        public string? Snils { get; set; }

        public string? Position { get; set; }

        public Guid Category { get; set; }

        public Employer Employer { get; set; } = new();

        public Education Education { get; set; } = new();

        public bool ExportedRf { get; set; }

        public bool ExportedNso { get; set; }

        /// <summary>
        /// Builds the surname plus initials, so Smith, John, Paul gives "Smith J. P."; without a
        /// surname the final Trim drops the leading space, giving "J. P.".
        /// </summary>
        public string ListenerShortName()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Lastname))
            {
                sb.Append(Lastname);
            }
            if (!string.IsNullOrEmpty(Firstname))
            {
                sb.Append($" {Firstname.Substring(0, 1)}.");
            }
            if (!string.IsNullOrEmpty(Middlename))
            {
                sb.Append($" {Middlename.Substring(0, 1)}.");
            }

            return sb.ToString().Trim();
        }

        public string ListenerFullName()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Lastname))
            {
                sb.Append(Lastname);
            }
            if (!string.IsNullOrEmpty(Firstname))
            {
                sb.Append($" {Firstname}");
            }
            if (!string.IsNullOrEmpty(Middlename))
            {
                sb.Append($" {Middlename}");
            }

            return sb.ToString().Trim();
        }

        public string ListenerFullNameWithSnils()
        {
            var sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Lastname))
            {
                sb.Append(Lastname);
            }
            if (!string.IsNullOrEmpty(Firstname))
            {
                sb.Append($" {Firstname}");
            }
            if (!string.IsNullOrEmpty(Middlename))
            {
                sb.Append($" {Middlename}");
            }
            if (!string.IsNullOrEmpty(Snils))
            {
                sb.Append($" ({Snils})");
            }

            return sb.ToString().Trim();
        }

        /// <summary>
        /// The filter getters return trimmed values, and an empty string instead of null, so
        /// callers can compare without null checks.
        /// </summary>
        public string GetListenerSnilsForFilter()
        {
            return Snils?.Trim() ?? "";
        }

        public string GetListenerFirstnameForFilter()
        {
            return Firstname?.Trim() ?? "";
        }

        public string GetListenerLastnameForFilter()
        {
            return Lastname?.Trim() ?? "";
        }

        public string GetListenerMiddlenameForFilter()
        {
            return Middlename?.Trim() ?? "";
        }

        /// <summary>
        /// NSO comes before RF. Both flags give "НСО / РФ", one flag gives just that label, and no
        /// flag gives an empty string.
        /// </summary>
        public string ExportedInfo()
        {
            var values = new[] { ExportedNso ? "НСО" : "", ExportedRf ? "РФ" : "" };
            return string.Join(" / ", values.Where((i) => !string.IsNullOrEmpty(i)));
        }

        /// <summary>
        /// Formats "Name (Inn)"; a missing name leaves "(Inn)" after Trim, and a null Employer
        /// gives an empty string.
        /// </summary>
        public string EmployerTitle()
        {
            StringBuilder sb = new StringBuilder();
            if (!string.IsNullOrEmpty(Employer?.Name))
            {
                sb.Append(Employer.Name);
            }
            if (!string.IsNullOrEmpty(Employer?.Inn))
            {
                sb.Append($" ({Employer.Inn})");
            }

            return sb.ToString().Trim();
        }

        public string GetEmployerInnForFilter()
        {
            return Employer?.Inn?.Trim() ?? "";
        }

        public string GetEmployerNameForFilter()
        {
            return Employer?.Name?.Trim() ?? "";
        }

        /// <summary>
        /// Maps program code to name. The initializer runs for every new Listener, so each instance
        /// builds its own dictionary from Constants.ProgramList; duplicate codes there would make
        /// ToDictionary throw during construction.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<int, string> _program =
            Constants.ProgramList.ToDictionary((i) => i.Code, (i) => i.Name);

        /// <summary>
        /// Returns true only when the names, Snils, position and category are set, the employer's
        /// name, Inn and three identifiers are set and valid, and at least one program exists, each
        /// with a positive code and a non-empty form and duration.
        /// </summary>
        public bool IsValid()
        {
            // The protocol number rule follows the mode: in per-program mode every program needs
            // its own non-blank number, otherwise the single Education.ProtocolNumber must be
            // non-blank after trimming.
            if (!string.IsNullOrEmpty(Firstname?.Trim()) &&
                !string.IsNullOrEmpty(Lastname?.Trim()) &&
                SnilsValidator.IsValid(Snils?.Trim()) &&

                !string.IsNullOrEmpty(Position?.Trim()) &&
                Category != Guid.Empty &&
                Employer != null &&
                !string.IsNullOrEmpty(Employer?.Name?.Trim()) &&

                InnValidator.IsValid(Employer?.Inn?.Trim()) &&
                Employer.Ownership != Guid.Empty &&
                Employer.Activity != Guid.Empty &&
                Employer.Location != Guid.Empty &&
                Education != null &&

                (IsMixProgramMode
                    ? (Education?.Programs != null &&
                        Education.Programs.All(i => !string.IsNullOrEmpty(i.ProtocolNumber?.Trim())))
                    : !string.IsNullOrEmpty(Education?.ProtocolNumber?.Trim())) &&

                Education.Programs != null &&
                Education.Programs.Any() &&
                Education.Programs.All((p) =>
                    p.Code > 0 &&
                    p.EducationForm != Guid.Empty &&
                    p.Duration != Guid.Empty
                ))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Looks up the name by code, cuts it to ProgramNameLimit characters plus "..." and
        /// prefixes "Code. ". A code missing from the dictionary throws KeyNotFoundException, which
        /// the catch turns into an empty string.
        /// </summary>
        private string GetProgram(ListenerProgram program)
        {
            try
            {
                var value = _program[program.Code];
                // A 200-character name for code 5 becomes "5. " followed by 130 characters and
                // "...".
                value = value.Length > ProgramNameLimit ? value.Substring(0, ProgramNameLimit) + "..." : value;
                return program.Code > 0 ? $"{program.Code}. {value}" : value ?? "";
            }
            catch
            {
                return string.Empty;
            }
        }

        public string ProgramInfo()
        {
            if (Education?.Programs?.Any() != true)
            {
                return string.Empty;
            }

            return string.Join(Environment.NewLine, Education.Programs.OrderBy((i) => i.Code).Select(GetProgram));
        }

        public string AttestationDateInfo()
        {
            if (Education?.Programs?.Any() != true)
            {
                return string.Empty;
            }

            if (!IsMixProgramMode)
            {
                return GetAttestationDate(Education.AttestationDate);
            }

            return string.Join(Environment.NewLine, Education.Programs
                .OrderBy((i) => i.Code).Select((i) => GetAttestationDate(i.AttestationDate)));
        }

        /// <summary>
        /// Without programs this returns DateTime.MinValue, so such listeners sort first in
        /// ascending order. In per-program mode it uses the date of the lowest-code program, which
        /// matches the first line of AttestationDateInfo.
        /// </summary>
        public DateTime GetAttestationDateForSorting()
        {
            if (Education?.Programs?.Any() != true)
            {
                return DateTime.MinValue;
            }

            if (!IsMixProgramMode)
            {
                return Education.AttestationDate;
            }

            return Education.Programs.OrderBy(i => i.Code).First().AttestationDate;
        }

        /// <summary>
        /// Formats as a two-digit day, a two-digit month and a four-digit year separated by dots.
        /// </summary>
        private string GetAttestationDate(DateTime attestationDate)
        {
            return $"{attestationDate:dd.MM.yyyy}";
        }

        public string ProtocolNumberInfo()
        {
            if (Education?.Programs?.Any() != true)
            {
                return string.Empty;
            }

            if (!IsMixProgramMode)
            {
                return GetProtocolNumber(Education.ProtocolNumber);
            }

            return string.Join(Environment.NewLine, Education.Programs
                .OrderBy((i) => i.Code).Select((i) => GetProtocolNumber(i.ProtocolNumber)));
        }

        /// <summary>
        /// Makes the same choice as ProtocolNumberInfo but returns an array: one element in single
        /// mode, and one per program in code order otherwise.
        /// </summary>
        public string[] ProtocolNumberList()
        {
            if (Education?.Programs?.Any() != true)
                return Array.Empty<string>();

            if (!IsMixProgramMode)
            {
                return new string[] { GetProtocolNumber(Education.ProtocolNumber) };
            }

            return Education.Programs
                .OrderBy((i) => i.Code).Select((i) => GetProtocolNumber(i.ProtocolNumber)).ToArray();
        }

        public string ProtocolNumberForSorting()
        {
            if (Education?.Programs?.Any() != true)
            {
                return string.Empty;
            }

            if (!IsMixProgramMode)
            {
                return GetProtocolNumber(Education.ProtocolNumber);
            }

            // Returns the lowest-code program's number, which may be null in per-program mode.
            return Education.Programs.OrderBy(i => i.Code).First().ProtocolNumber;
        }

        private string GetProtocolNumber(string protocolNumber)
        {
            return protocolNumber ;
        }

        public string ResultInfo()
        {
            if (Education?.Programs?.Any() != true)
            {
                return string.Empty;
            }

            if (!IsMixProgramMode)
            {
                return GetCompleted(Education.Completed);
            }

            return string.Join(Environment.NewLine, Education.Programs
                .OrderBy((i) => i.Code).Select((i) => GetCompleted(i.Completed)));
        }

        private string GetCompleted(bool completed)
        {
            return completed ? "Удовлетворительно" : "Неудовлетворительно";
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is true when Education.ProtocolNumber is
        /// null or empty, or when the programs that have a protocol number differ in number, date
        /// or result. For example, two programs both numbered 12, with the same date and result,
        /// give one distinct key and, if Education.ProtocolNumber is set, single mode; changing one
        /// number to 13 gives two keys and per-program mode.
        /// </summary>
        public bool IsMixProgramMode => Education?.Programs?.Count() > 0 &&
                                        Education?.Programs?.Where(i => !string.IsNullOrEmpty(i.ProtocolNumber))?.Count() > 0 &&
                                        Education?.Programs?.Where(i => !string.IsNullOrEmpty(i.ProtocolNumber))
                                            ?.Select(i => $"{i.ProtocolNumber}|{i.AttestationDate}|{i.Completed}")?.Distinct()?.Count() > 1
                                        || string.IsNullOrEmpty(Education?.ProtocolNumber);
    }
}
