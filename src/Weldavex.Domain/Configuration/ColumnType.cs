/*
 * Listener field that a spreadsheet column is read into; Skip marks a column that feeds no field,
 * and the rest name person, employer and education fields.
 */
namespace Weldavex.Domain.Configuration
{
    public enum ColumnType
    {
        Skip,
        LastName,
        FirstName,
        MiddleName,
        Snils,
        Position,
        Category,
        EmployerName,
        EmployerInn,
        EmployerOwnership,
        EmployerActivity,
        EmployerLocation,
        EducationAttestationDate,
        EducationCompleted,
        EducationProtocolNumber,
        EducationProgram,
        EducationForm,
        EducationDuration
    }
}
