/*
 * Passes listener add, update, delete and list requests straight to the injected IListenerRepo,
 * with no checks of its own.
 */
using System.Collections.Generic;
using System.Linq;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.Dto;

namespace Weldavex.Core.Services.Impl
{
    public class ListenerService : IListenerService
    {
        private readonly IListenerRepo _listenerRepo;

        public ListenerService(IListenerRepo listenerRepo)
        {
            _listenerRepo = listenerRepo;
        }

        public void AddListener(Listener listener)
        {
            _listenerRepo.Add(listener);
        }

        public void UpdateListener(Listener listener)
        {
            _listenerRepo.Update(listener);
        }

        public void DeleteListeners(IEnumerable<Listener> listeners)
        {
            // The sequence is turned into a list here, so a lazy query is evaluated once before
            // the repository receives it.
            _listenerRepo.Delete(listeners.ToList());
        }

        public ICollection<Listener> GetList(Filter filter = null)
        {
            // filter defaults to null and is passed on unchanged.
            return _listenerRepo.GetListeners(filter);
        }
    }
}
