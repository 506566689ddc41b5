/*
 * Imports listeners from an XML registry whose RegistrySet root holds RegistryRecord entries.
 * Records are grouped by SNILS and then by protocol number, and each such pair becomes one
 * listener whose programs come from the group's records. Category, ownership, activity, location,
 * education form and duration do not come from the records and are set to Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Weldavex.Common.Services;
using Weldavex.Domain;
using Weldavex.Domain.ExportRf;

namespace Weldavex.Core.Services.Impl
{
    public class ImportXmlService : IImportXmlService
    {
        public IEnumerable<Listener> ReadListeners(string filepath)
        {
            var listeners = new List<Listener>();
            using (var fileReader = new StreamReader(filepath))
            {
                // The explicit root name replaces the default root element that the serializer
                // uses for an array.
                var serializer = new XmlSerializer(typeof(RegistryRecord[]), new XmlRootAttribute("RegistrySet"));
                // A null result leaves the list empty; malformed XML throws out of the method.
                if (serializer.Deserialize(fileReader) is RegistryRecord[] importedListeners)
                {
                    // For example, three records with one SNILS, two under protocol A and one
                    // under B, yield two listeners: one with two programs and one with one.
                    var groups = importedListeners.GroupBy(i => i.Worker.Snils);
                    foreach (var snilsGroup in groups)
                    {
                        var protocolGroups = snilsGroup.GroupBy(i => i.Test.ProtocolNumber);
                        foreach (var protocolGroup in protocolGroups)
                        {
                            // The first record of the group supplies the name, position, employer
                            // and test data; differing values in later records are ignored.
                            var importedListener = protocolGroup.First();

                            // The test date must be in yyyy-MM-dd form, or FormatException leaves
                            // the method and no list is returned. Every program takes its date and
                            // pass flag from the first record, and repeated LearnProgramId values
                            // are kept.
                            var listener = new Listener
                            {
                                Id = System.Guid.NewGuid(),
                                Firstname = importedListener.Worker.FirstName,
                                Lastname = importedListener.Worker.LastName,
                                Middlename = importedListener.Worker.MiddleName,
                                Snils = importedListener.Worker.Snils,
                                Position = importedListener.Worker.Position,
                                Category = System.Guid.Empty,
                                Employer = new Employer
                                {
                                    Name = importedListener.Worker.EmployerTitle,
                                    Inn = importedListener.Worker.EmployerInn,
                                    Ownership = System.Guid.Empty,
                                    Activity = System.Guid.Empty,
                                    Location = System.Guid.Empty
                                },
                                Education = new Education
                                {
                                    AttestationDate = DateTime.ParseExact(importedListener.Test.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                                    Completed = importedListener.Test.IsPassed,
                                    ProtocolNumber = importedListener.Test.ProtocolNumber,
                                    Programs = protocolGroup.Select(i => new ListenerProgram
                                    {
                                        Code = i.Test.LearnProgramId,
                                        EducationForm = System.Guid.Empty,
                                        Duration = System.Guid.Empty,
                                        AttestationDate = DateTime.ParseExact(importedListener.Test.Date, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                                        Completed = importedListener.Test.IsPassed,
                                        ProtocolNumber = importedListener.Test.ProtocolNumber,
                                    }).ToArray(),
                                },
                            };
                            
                            listeners.Add(listener);
                        }
                    }
                }
            }
            
            return listeners;
        }
    }
}
