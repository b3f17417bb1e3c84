using LANBEREL.Edo.DAL.Enums;

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Информация о економическом объекте
    /// </summary>
    public interface ILegalInfo
    {
        /// <summary>
        /// Тип этого юридического лица
        /// </summary>
        LawType PartyLawType { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        string Inn { get; set; }

        /// <summary>
        /// КПП
        /// </summary>
        string Kpp { get; set; }

        /// <summary>
        /// Название организации
        /// </summary>
        string OrganizationName { get; set; }

        /// <summary>
        /// ОГРН
        /// </summary>
        string Ogrn { get; set; }

        /// <summary>
        /// Имя Физического лица
        /// </summary>
        string FirstName { get; set; }

        /// <summary>
        /// Фамилия физ лица
        /// </summary>
        string LastName { get; set; }

        /// <summary>
        /// отчество
        /// </summary>
        string MiddleName { get; set; }

        /// <summary>
        /// Реквизиты
        /// </summary>
        IRequisites Requisites { get; set; }

        /// <summary>
        /// Get title by <paramref name="PartyLawType"/>
        /// </summary>
        string Title { get; }
    }
}
