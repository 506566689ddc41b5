/*
 * Persists listeners and their program links, creating a fresh service scope and WeldavexDbContext
 * in each method so nothing tracked carries over between calls. Whole listeners are mapped to
 * entity types and written inside transactions: Insert swallows failures and returns an empty
 * list, while Delete rolls back and rethrows. Reads either load listeners with their Programs and
 * filter them, or run raw SQL for name and position lists. The export flags are set by raw update
 * statements outside any transaction.
 */
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.Dto;
using AutoMapper;
using E = Weldavex.Domain.Entity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace Weldavex.Core.Services.Db.Impl
{
    public class ListenerRepo : IListenerRepo
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly IMapper _mapper;

        public ListenerRepo(IServiceProvider serviceProvider, IMapper mapper)
        {
            _serviceProvider = serviceProvider;
            _mapper = mapper;
        }

        public void Add(Listener listener)
        {
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            var entity = _mapper.Map<E.Listener>(listener);
            context.Add(entity);
            context.SaveChanges();
        }

        public void Update(Listener listener)
        {
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            var entity = _mapper.Map<E.Listener>(listener);

            using var transaction = context.Database.BeginTransaction();
            // The old ListenerPrograms rows are deleted with a parameterized query in the same
            // transaction as the update, so both are committed together; without Commit, disposing
            // the transaction undoes both.
            context.Database.ExecuteSql($"delete from ListenerPrograms where ListenerId={listener.Id}");
            context.Update(entity);
            context.SaveChanges();
            transaction.Commit();
        }

        public ICollection<Listener> Insert(IReadOnlyCollection<Listener> listeners)
        {
            var r = new List<Listener>();

            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();

            using var transaction = context.Database.BeginTransaction();
            try
            {
                foreach (var listener in listeners)
                {
                    // Null entries are skipped; for example [a, null, b] returns [a, b] when
                    // SaveChanges succeeds.
                    if (listener == null)
                        continue;
                    var entity = _mapper.Map<E.Listener>(listener);
                    context.Add(entity);
                    r.Add(listener);
                }

                context.SaveChanges();
                transaction.Commit();
            }
            catch
            {
                // Any failure rolls everything back and returns an empty list instead of throwing,
                // so an empty result can mean either no input or failure.
                transaction.Rollback();
                r = new List<Listener>();

            }
            return r;
        }

        public void Delete(IReadOnlyCollection<Listener> listeners)
        {
            const int takeCount = 1000;
            var step = 0;
            const int maxStep = 1000;
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            using var transaction = context.Database.BeginTransaction();
            try
            {
                do
                {
                    // Ids are taken in batches of 1000. For 2500 listeners, steps 0 and 1 take
                    // 1000 each, step 2 takes 500 and the loop breaks; for exactly 2000, step 2 is
                    // empty and matches nothing. At most 1000 steps run.
                    var parts = listeners.Skip(step * takeCount).Take(takeCount);
                    var ids = parts.Select(i => i.Id).ToList();
                    // Programs are loaded so they are tracked alongside each listener being
                    // removed; removals build up and are written by the single SaveChanges after
                    // the loop.
                    context.Listeners
                        .Include(i => i.Programs)
                        .Where(i => ids.Any(id => i.Id == id))
                        .ToList()
                        .ForEach(entity =>
                        {
                            context.Remove(entity);
                        });

                    if (parts.Count() < takeCount)
                        break;
                    step++;
                }
                while (step < maxStep);

                context.SaveChanges();
                transaction.Commit();
            }
            catch
            {
                // Unlike Insert, a failure is rolled back and then rethrown.
                transaction.Rollback();
                throw;
            }
        }

        public ICollection<Listener> GetListeners(Filter filter)
        {
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            // Casting to IEnumerable makes the filters below run in memory, after all listeners
            // and their programs are loaded.
            var r = context.Listeners.Include(i => i.Programs) as IEnumerable<E.Listener>;

            // A null filter or blank EmployeeInn skips this match; each true flag below drops
            // listeners already exported to that target.
            if (!string.IsNullOrWhiteSpace(filter?.EmployeeInn))
            {
                r = r.Where(i => i.EmployerInn == filter?.EmployeeInn);
            }
            if (filter?.NotExportedRf == true)
            {
                r = r.Where(i => !i.ExportedRf);
            }
            if (filter?.NotExportedNso == true)
            {
                r = r.Where(i => !i.ExportedNso);
            }
            return _mapper.Map<ICollection<Listener>>(r.ToList());
        }

        public string[] GetListenerNames()
        {
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            // Builds "Lastname Firstname Middlename Snils"; when Middlename is null its ' ' ||
            // part is null, and ifnull turns that into empty text, so no double space appears.
            var sql = "select Lastname || ' ' || Firstname || ifnull(' ' || Middlename, '') || ' ' || Snils from Listeners order by Lastname";
            var r = context.Database.SqlQueryRaw<string>(sql).ToArray();
            return r;
        }

        public string[] GetPositions()
        {
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            // One entry per listener, duplicates kept.
            var sql = "select Position from Listeners order by Position";
            var r = context.Database.SqlQueryRaw<string>(sql).ToArray();
            return r;
        }

        public void SetExportedRfFlag(IReadOnlyCollection<Listener> listeners, bool isExported)
        {
            // Null or empty input returns before any scope or query is created.
            if (listeners == null || listeners.Any() == false)
                return;
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            // Ids go into an IN list of quoted upper-case Guid text, and the flag is written as 1
            // or 0; the statement runs at once, with no SaveChanges.
            var sql = $"update Listeners set ExportedRf = {(isExported ? 1 : 0)} where Id in ({string.Join(",", listeners.Select(i => $"'{i.Id}'".ToUpperInvariant()))})";
            context.Database.ExecuteSqlRaw(sql);
        }

        public void SetExportedNsoFlag(IReadOnlyCollection<Listener> listeners, bool isExported)
        {
            if (listeners == null || listeners.Any() == false)
                return;
            using var scope = _serviceProvider.CreateScope();
            var context = scope.ServiceProvider.GetRequiredService<WeldavexDbContext>();
            // Same as SetExportedRfFlag, for the ExportedNso column.
            var sql = $"update Listeners set ExportedNso = {(isExported ? 1 : 0)} where Id in ({string.Join(",", listeners.Select(i => $"'{i.Id}'".ToUpperInvariant()))})";
            context.Database.ExecuteSqlRaw(sql);
        }
    }
}
