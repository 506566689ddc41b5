/*
 * Reads listeners from a text file holding one comma-separated record per line. Blank lines and
 * lines whose trimmed text starts with '#' are skipped, and a line that fails to parse in any way
 * is dropped silently. Fields 0 to 13 hold personal, employer and attestation data, with reference
 * values given as numeric codes looked up in the Constants lists; field 14 lists the programs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Weldavex.Common.Services;
using Weldavex.Domain;

namespace Weldavex.Core.Services.Impl
{
    public class ImportTextfileService : IImportTextfileService
    {
        public IEnumerable<Listener> ReadListeners(string filepath)
        {
            var listeners = new List<Listener>();
            using (var reader = new StreamReader(filepath))
            {
                while (!reader.EndOfStream)
                {
                    var line = reader.ReadLine();
                    // A whitespace-only line passes this check but splits into a single field, so
                    // TryParse fails on parts[1] and the line is dropped.
                    if (string.IsNullOrEmpty(line) == false && IsComment(line) == false)
                    {
                        if (TryParse(line, out var listener))
                        {
                            listeners.Add(listener);
                        }
                    }
                }
            }
            return listeners;
        }

        private bool IsComment(string line)
        {
            // Spaces are allowed before the '#'.
            return line?.Trim()?.StartsWith("#") ?? false;
        }

        private bool TryParse(string line, out Listener listener)
        {
            try
            {
                // A plain split with no quoting: a comma inside a name shifts every later field.
                // Fields after index 14 are ignored.
                var parts = line.Split(",").Select(i => i.Trim()).ToArray();
                // Each coded field must match an entry's Code. First throws when nothing matches,
                // and Convert.ToInt32 throws on non-numeric text, so either case rejects the whole
                // line. Completed is true only for the value 1.
                listener = new Listener
                {
                    Id = Guid.NewGuid(),
                    Lastname = parts[0],
                    Firstname = parts[1],
                    Middlename = parts[2],
                    Snils = parts[3],
                    Position = parts[4],
                    Category = Constants.CategoryList.First(i => i.Code == Convert.ToInt32(parts[5])).Id,
                    Employer = new Employer
                    {
                        Name = parts[6],
                        Inn = parts[7],
                        Ownership = Constants.OwnershipList.First(i => i.Code == Convert.ToInt32(parts[8])).Id,
                        Activity = Constants.ActivityList.First(i => i.Code == Convert.ToInt32(parts[9])).Id,
                        Location = Constants.LocationList.First(i => i.Code == Convert.ToInt32(parts[10])).Id
                    },
                    Education = new Education
                    {
                        AttestationDate = DateTime.ParseExact(parts[11], "dd.MM.yyyy", CultureInfo.InvariantCulture),
                        Completed = Convert.ToInt32(parts[12]) == 1,
                        ProtocolNumber = parts[13],
                        Programs = ParsePrograms(parts),
                    }
                };
                
                return true;
            }
            catch
            {
                listener = null;
                return false;
            }
        }

        private ListenerProgram[] ParsePrograms(string[] parentParts)
        {
            var programs = new List<ListenerProgram>();
            // Field 14 is split on single spaces, with each item read as code;form;duration, so
            // '101;1;2 205;2;1' gives two programs. Two spaces in a row produce an empty item
            // whose code fails to convert, which rejects the line.
            var programParts = parentParts[14].Split(" ").Select(i => i.Trim()).ToArray();
            
            foreach (var programPart in programParts)
            {
                var details = programPart.Split(";").Select(i => i.Trim()).ToArray();
                
                // Each program repeats the listener's date, completion flag and protocol number
                // from fields 11 to 13; the stored Code is the one found in ProgramList, so an
                // unknown code rejects the line.
                var program = new ListenerProgram
                {
                    Code = Constants.ProgramList.First(i => i.Code == Convert.ToInt32(details[0])).Code,
                    EducationForm = Constants.EducationFormList.First(i => i.Code == Convert.ToInt32(details[1])).Id,
                    Duration = Constants.DurationList.First(i => i.Code == Convert.ToInt32(details[2])).Id,
                    AttestationDate = DateTime.ParseExact(parentParts[11], "dd.MM.yyyy", CultureInfo.InvariantCulture),
                    Completed = Convert.ToInt32(parentParts[12]) == 1,
                    ProtocolNumber = parentParts[13],
                };
                
                programs.Add(program);
            }

            // Keeps the first program for each code: '101;1;2 101;2;1' yields one program with
            // form 1.
            return programs.DistinctBy(i => i.Code).ToArray();
        }
    }
}
