using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    /// <summary>
    /// CodesCompany implements this with plain auto-properties. None of these codes carries a
    /// validator, unlike the ICompany fields.
    /// </summary>
    public interface ICodesCompany
    {
        string OKVED { get; set; }
        string OKTMO { get; set; }
        string OKATO { get; set; }
        string OKOPF2 { get; set; }
        string OKOPF5 { get; set; }
        string OKFS { get; set; }
        string OKOGU { get; set; }
        string OKDP { get; set; }

        #region FFOM info

        /// <summary>
        /// Код подчиненности
        /// </summary>
        string SubordinationCode { get; set; }

        /// <summary>
        /// Регистрационный номер в головном отделении
        /// </summary>
        string HeadOrgRegNumber { get; set; }

        /// <summary>
        /// Регион расположения отделения ФСС
        /// </summary>
        string PribevioRegionName { get; set; }

        /// <summary>
        /// Регистрационный номер в ПФР
        /// </summary>
        string PfrRegNumber { get; set; }

        /// <summary>
        /// КПП в головном отделении
        /// </summary>
        string MainKpp { get; set; }

        #endregion
    }
}
