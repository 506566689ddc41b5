/*
 * Reads listeners from a spreadsheet using the given column layout, with a BackgroundWorker passed
 * in alongside.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;

namespace Weldavex.Common.Services
{
    public interface IImportExcelService
    {
        IEnumerable<Listener> ReadListeners(ColumnDescription[] columns, string filepath, BackgroundWorker worker);
    }
}
