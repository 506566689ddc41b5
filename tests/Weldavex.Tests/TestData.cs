/*
 * Builds listener records that pass Listener.IsValid and turns reference codes into Guid ids
 * through the Constants lists. Tests can then change one field away from a valid baseline.
 */
using Weldavex.Domain;

namespace Weldavex.Tests;

internal static class TestData
{
    /// <summary>
    /// This INN has a matching check digit; the domain tests break it by changing the last digit.
    /// </summary>
    public const string CompanyInn = "7707083893";
    /// <summary>
    /// The SNILS digits weighted 9 down to 1 sum to 95, matching the control number.
    /// </summary>
    public const string Snils = "112-233-445 95";

    /// <summary>
    /// First throws when no entry has the code, so a wrong code fails the test during setup, before
    /// any assertion.
    /// </summary>
    public static Guid CategoryId(int code) => Constants.CategoryList.First(i => i.Code == code).Id;
    public static Guid FormId(int code) => Constants.EducationFormList.First(i => i.Code == code).Id;
    public static Guid DurationId(int code) => Constants.DurationList.First(i => i.Code == code).Id;
    public static Guid LocationId(int code) => Constants.LocationList.First(i => i.Code == code).Id;

    /// <summary>
    /// The defaults are form code 1, duration code 2, completed, March 2024 on the given day, and
    /// protocol П-1. These equal the listener-level values, so programs built this way keep a
    /// listener in single mode.
    /// </summary>
    public static ListenerProgram Program(int code, string? protocol = "П-1", int day = 15) => new()
    {
        Code = code,
        EducationForm = FormId(1),
        Duration = DurationId(2),
        AttestationDate = new DateTime(2024, 3, day),
        Completed = true,
        ProtocolNumber = protocol
    };

    /// <summary>A listener that passes <see cref="Listener.IsValid"/>, with one program per code.</summary>
    public static Listener ValidListener(string lastname = "Иванов", params int[] codes) => new()
    {
        Id = Guid.NewGuid(),
        Lastname = lastname,
        Firstname = "Иван",
        Middlename = "Иванович",
        Snils = Snils,
        Position = "Сварщик",
        Category = CategoryId(2),
        Employer = new Employer
        {
            Name = "ООО Ромашка",
            Inn = CompanyInn,
            Ownership = Ownership.OwnershipPrivate.Id,
            Activity = Constants.ActivityList.First(i => i.Okved == "41").Id,
            Location = LocationId(45)
        },
        Education = new Education
        {
            AttestationDate = new DateTime(2024, 3, 15),
            Completed = true,
            ProtocolNumber = "П-1",
            Programs = (codes.Length == 0 ? new[] { 1 } : codes).Select(c => Program(c)).ToArray()
        }
    };
}
