using System;

namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Описывает структуру лицензии
    /// </summary>
    public interface ILicenseInfo
    {
        /// <summary>
        /// Серия лицензии
        /// </summary>
        string Series { get; set; }
        /// <summary>
        /// Номер лицензии
        /// </summary>
        string Number { get; set; }
        /// <summary>
        /// Дата выдачи лицензии
        /// </summary>
        DateTime? IssueDate { get; set; }
        /// <summary>
        /// Дата окончания действия лицензии
        /// </summary>
        DateTime? ExpireDate { get; set; }
        /// <summary>
        /// Код типа лицензии
        /// </summary>
        string TypeCode { get; set; }
    }
}
