using System.Xml.Serialization;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.ExportRf;

namespace Weldavex.Core.Services.Impl;

public class ExportRfService : IExportRfService
{
    private readonly IConfigurationService _configurationService;
    private readonly IEducationCenterRepo _educationCenterRepo;
    private readonly IListenerRepo _listenerRepo;

    public ExportRfService(IConfigurationService configurationService, IEducationCenterRepo educationCenterRepo,IListenerRepo listenerRepo)
    {
        _configurationService = configurationService;
        _educationCenterRepo = educationCenterRepo;
        _listenerRepo = listenerRepo;
    }

    /// <summary>
    /// A null or empty path returns before anything is written and before any export flag is set.
    /// </summary>
    public void Export(string filepath, IEnumerable<Listener> listeners)
    {
        if (string.IsNullOrEmpty(filepath))
            return;

        var generalConfiguration = _configurationService.GetGeneralConfiguration();
        var organization = _educationCenterRepo.Get(generalConfiguration.EducationCenterId);
        var registries = new List<RegistryRecord>();

        // One record is made per listener-program pair. For example, a listener with three
        // programs gives three records, ordered by full name and then by program code.
        foreach (var listener in listeners.OrderBy(i => i.ListenerFullName()))
        {
            foreach (var program in listener.Education.Programs.OrderBy(i => i.Code))
            {
                // A blank middle name is written as "-". The First call throws if a program code
                // is missing from Constants.ProgramList, which stops the export before the file is
                // opened.
                var registry = new RegistryRecord()
                {
                    Worker = new Worker()
                    {
                        FirstName = listener.Firstname,
                        LastName = listener.Lastname,
                        MiddleName = string.IsNullOrWhiteSpace(listener.Middlename) ? "-" : listener.Middlename,
                        Snils = listener.Snils,
                        Position = listener.Position,
                        EmployerInn = listener.Employer.Inn,
                        EmployerTitle = listener.Employer.Name
                    },
                    Organization = new Organization()
                    {
                        Title = organization.Name,
                        Inn = organization.Inn
                    },
                    Test = new Test()
                    {
                        Date = program.AttestationDate.ToString("yyyy-MM-dd"),
                        LearnProgramId = program.Code,
                        LearnProgramTitle = Constants.ProgramList.First(i => i.Code == program.Code).Name,
                        ProtocolNumber = program.ProtocolNumber,
                        IsPassed = program.Completed
                    }
                };
                registries.Add(registry);
            }
        }

        // The root element is named RegistrySet instead of the serializer's default array name.
        var xs = new XmlSerializer(typeof(RegistryRecord[]), new XmlRootAttribute("RegistrySet"));

        using (TextWriter writer = new StreamWriter(filepath))
        {
            xs.Serialize(writer, registries.ToArray());
            // The flags are set only after Serialize returns without throwing. The listeners
            // sequence is enumerated again here.
            _listenerRepo.SetExportedRfFlag(listeners.ToList(),true);
        }
    }
}
