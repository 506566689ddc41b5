/*
 * Writes the given listeners to filename, working from the database at dbPath.
 */
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface IExportNsoService
    {
        void Export(string dbPath, string filename, IEnumerable<Listener> listeners);
    }
}
