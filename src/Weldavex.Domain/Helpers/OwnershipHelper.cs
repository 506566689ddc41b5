/*
 * Maps a Company to one of the Ownership reference entries. A null company or an empty Inn gives
 * OwnershipOther, and an Inn of the personal length gives OwnershipPrivate. Otherwise the Okopf
 * value is parsed as an integer and looked up in the private, municipal and government lists in
 * that order, and the first match wins. An unparsable or unlisted value gives OwnershipOther.
 */
using System.Linq;

namespace Weldavex.Domain.Helpers
{
    public static class OwnershipHelper
    {
        private static int[] Other = new[]
        {
            20201, 20202, 20210, 20211, 20217, 40000, 40001, 40002, 70000, 70400, 70401, 70402, 70403, 70404,
            71400, 71500, 71610, 21200
        };

        private static int[] OwnershipPrivateList = new[]
        {
            10000, 11000, 11051, 11064, 12000, 12200, 12247, 12267, 12300, 13000, 14000, 14100, 14153, 14154, 14155,
            14200, 15300, 19000, 20000, 20100, 20101, 20102, 20103, 20104, 20105, 20106, 20107, 20108, 20109, 20110,
            20111, 20112, 20115, 20116, 20121, 20200, 71600, 75500, 75502, 75505, 20600, 20601, 20604, 20605, 20606,
            20607, 20608, 20609, 20610, 20611, 20612, 20613, 20614, 20615, 20616, 20619, 20620, 20700, 20702, 20716,
            21100, 30000, 30001, 30002, 30003, 30004, 30005, 30006, 50000, 50100, 50101, 50102, 50200, 50201, 50202,
            60000, 65000, 65100
        };

        private static int[] OwnershipGovernmentList = new[]
        {
            75000, 75100, 75101, 75103, 75104, 75105, 75200, 75201, 75203, 75204, 75300, 71601, 71602, 65200, 65241,
            65242, 30008, 65141, 65142
        };

        private static int[] OwnershipMunicipalList = new[]
        {
            75400, 75401, 75403, 75404, 65143, 65243, 20603
        };

        /// <summary>
        /// For example, Okopf "75401" is absent from the private list and found in the municipal
        /// one, so OwnershipMunicipal is returned; Okopf "abc" fails to parse and gives
        /// OwnershipOther.
        /// </summary>
        public static Ownership Get(Company company)
        {
            if (company == null || string.IsNullOrEmpty(company?.Inn))
            {
                return Ownership.OwnershipOther;
            }

            // Personal-length numbers skip the Okopf lookup entirely.
            if (company.Inn.Length == Constants.InnIpLength)
            {
                return Ownership.OwnershipPrivate;
            }

            if (int.TryParse(company.Okopf, out var okopf))
            {
                if (OwnershipPrivateList.Any((i) => i == okopf))
                {
                    return Ownership.OwnershipPrivate;
                }

                if (OwnershipMunicipalList.Any((i) => i == okopf))
                {
                    return Ownership.OwnershipMunicipal;
                }

                if (OwnershipGovernmentList.Any((i) => i == okopf))
                {
                    return Ownership.OwnershipGovernment;
                }
            }

            return Ownership.OwnershipOther;
        }
    }
}
