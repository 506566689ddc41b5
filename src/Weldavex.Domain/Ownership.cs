/*
 * Ownership reference entry; the static properties look up fixed entries in
 * Constants.OwnershipList by code, and GetById looks one up by identifier.
 */
using System;
using System.Linq;

namespace Weldavex.Domain
{
    public class Ownership
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = null!;

        public int Code { get; set; }

        /// <summary>
        /// Each access searches the list again, and First throws InvalidOperationException when no
        /// entry has the code.
        /// </summary>
        public static Ownership OwnershipOther => Constants.OwnershipList.First((i) => i.Code == Constants.OwnershipOther);

        public static Ownership OwnershipPrivate => Constants.OwnershipList.First((i) => i.Code == Constants.OwnershipPrivate);

        public static Ownership OwnershipMunicipal => Constants.OwnershipList.First((i) => i.Code == Constants.OwnershipMunicipal);

        public static Ownership OwnershipGovernment => Constants.OwnershipList.First((i) => i.Code == Constants.OwnershipGovernment);

        public static Ownership GetById(Guid id) => Constants.OwnershipList.First((i) => i.Id == id);
    }
}
