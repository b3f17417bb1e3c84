/*
 * Holds the legal details of a party, whether an organization or an individual, and computes a
 * display Title from them.
 */
using LANBEREL.Repository;
using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    internal class LegalInfoEntity : ILegalInfo
    {
        public LegalInfoEntity()
        {
        }

        public LawType PartyLawType { get; set; }

        public string Inn { get; set; }

        public string Kpp { get; set; }

        public string OrganizationName { get; set; }

        public string Ogrn { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public IRequisites Requisites { get; set; }

        /// <summary>
        ///  установлено равным имени организации ИЛИ ФИО (в зависимости от типа юридического лица
        /// </summary>
        public string Title
        {
            get
            {
                // Only LawType.Legal yields OrganizationName. Every other law type builds the
                // title from last, first and middle names through FioEntity, in that argument
                // order, so organization data is ignored for non-legal parties.
                return PartyLawType != LawType.Legal ? new FioEntity(LastName, FirstName, MiddleName).ToString() : OrganizationName;
            }
        }
    }
}
