using System.Collections.Generic;
using Weldavex.Domain;
using Weldavex.Domain.Dto;

namespace Weldavex.Common.Services.Db
{
    /// <summary>
    /// Storage for listeners. Insert takes a batch and returns the stored listeners; the database
    /// tests expect an empty result, with nothing stored, when an Id repeats. Two setters mark a
    /// batch as exported, one setter for each target.
    /// </summary>
    public interface IListenerRepo
    {
        void Add(Listener listener);

        void Update(Listener listener);

        ICollection<Listener> Insert(IReadOnlyCollection<Listener> listeners);

        void Delete(IReadOnlyCollection<Listener> listeners);

        ICollection<Listener> GetListeners(Filter? filter);

        string[] GetListenerNames();

        string[] GetPositions();

        void SetExportedRfFlag(IReadOnlyCollection<Listener> listeners, bool isExported);

        void SetExportedNsoFlag(IReadOnlyCollection<Listener> listeners, bool isExported);
    }
}
