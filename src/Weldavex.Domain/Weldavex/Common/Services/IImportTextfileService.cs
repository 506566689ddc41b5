/*
 * Reads listeners from the text file at the given path.
 */
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface IImportTextfileService
    {
        IEnumerable<Listener> ReadListeners(string filepath);
    }
}
