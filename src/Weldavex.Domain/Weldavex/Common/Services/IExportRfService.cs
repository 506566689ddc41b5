/*
 * Writes the given listeners as an RF registry file at filepath.
 */
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface IExportRfService
    {
        void Export(string filepath, IEnumerable<Listener> listeners);
    }
}
