/*
 * Stores and reads education centers through a shared context, mapping between domain and entity
 * types with AutoMapper. The bulk method upserts a whole batch with one SaveChanges, while Save
 * changes only the Inn of an existing row.
 */
using AutoMapper;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using E = Weldavex.Domain.Entity;
using Microsoft.EntityFrameworkCore;

namespace Weldavex.Core.Services.Db.Impl
{
    public class EducationCenterRepo : IEducationCenterRepo
    {
        private readonly IMapper _mapper;
        private readonly WeldavexDbContext _context;

        public EducationCenterRepo(WeldavexDbContext context, IMapper mapper)
        {
            _context = context;
            _mapper = mapper;
        }

        public void BulkInsertOrUpdate(IEnumerable<EducationCenter> centers)
        {
            // Clearing the tracker lets Update attach freshly mapped entities without clashing
            // with instances already tracked under the same Id; the existence check uses
            // AsNoTracking for the same reason.
            _context.ChangeTracker.Clear();
            foreach (var center in centers)
            {
                var entity = _mapper.Map<E.EducationCenter>(center);
                if (_context.EducationCenters.AsNoTracking().FirstOrDefault(i => i.Id == center.Id) == null)
                {
                    _context.Add(entity);
                }
                else
                {
                    _context.Update(entity);
                }
            }
            _context.SaveChanges();
        }

        public void Save(EducationCenter center)
        {
            var entity = _context.EducationCenters.FirstOrDefault(i => i.Id == center.Id);
            if (entity == null)
                return;
            // Only Inn is copied; an unknown Id returns without saving.
            entity.Inn = center.Inn;
            _context.SaveChanges();
        }

        public EducationCenter? Get(Guid id)
        {
            var entity = _context.EducationCenters.FirstOrDefault(i => i.Id == id);
            return _mapper.Map<EducationCenter>(entity);
        }

        public IEnumerable<EducationCenter> Find()
        {
            var r = _context.EducationCenters.OrderBy(i => i.Name);
            return _mapper.Map<IEnumerable<EducationCenter>>(r);
        }
    }
}
