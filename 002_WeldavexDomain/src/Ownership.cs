using System;
using System.Linq;

namespace Weldavex.Domain
{
    public class Ownership
    {
        public Guid Id { get; set; }

        public string Name { get; set; } = null!;

        public int Code { get; set; }

        public static Ownership OwnershipOther => Constants.OwnershipList.First((i) => i.Code == 1);

        public static Ownership OwnershipPrivate => Constants.OwnershipList.First((i) => i.Code == 4);

        public static Ownership OwnershipMunicipal => Constants.OwnershipList.First((i) => i.Code == 3);

        public static Ownership OwnershipGovernment => Constants.OwnershipList.First((i) => i.Code == 2);

        public static Ownership GetById(Guid id) => Constants.OwnershipList.First((i) => i.Id == id);
    }
}
