/*
 * Reads education centers from the file at the given path.
 */
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface IImportCentersService
    {
        IEnumerable<EducationCenter> ReadCenters(string filepath);
    }
}
