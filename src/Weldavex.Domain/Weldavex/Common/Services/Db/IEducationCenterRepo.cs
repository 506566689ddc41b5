/*
 * Storage for education centers: bulk insert-or-update by id, single save, lookup by id that may
 * return null, and listing.
 */
using System;
using System.Collections.Generic;
using Weldavex.Domain;

namespace Weldavex.Common.Services.Db
{
    public interface IEducationCenterRepo
    {
        void BulkInsertOrUpdate(IEnumerable<EducationCenter> centers);

        void Save(EducationCenter center);

        EducationCenter? Get(Guid id);

        IEnumerable<EducationCenter> Find();
    }
}
