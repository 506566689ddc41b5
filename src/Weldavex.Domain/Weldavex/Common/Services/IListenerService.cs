/*
 * Listener operations used by the UI; GetList returns every listener when given no filter or an
 * empty Filter.
 */
using System.Collections.Generic;
using Weldavex.Domain;
using Weldavex.Domain.Dto;

namespace Weldavex.Common.Services
{
    public interface IListenerService
    {
        void AddListener(Listener listener);

        void UpdateListener(Listener listener);

        void DeleteListeners(IEnumerable<Listener> listeners);

        ICollection<Listener> GetList(Filter? filter = null);
    }
}
