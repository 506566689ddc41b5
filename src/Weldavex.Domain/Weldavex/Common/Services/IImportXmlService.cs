/*
 * Reads listeners from an XML file, such as an RF export.
 */
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services
{
    public interface IImportXmlService
    {
        IEnumerable<Listener> ReadListeners(string filepath);
    }
}
