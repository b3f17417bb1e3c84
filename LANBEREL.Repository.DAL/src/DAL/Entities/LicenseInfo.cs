using System;

namespace LANBEREL.Repository.DAL.Entities
{
    /// <summary>
    /// Описывает структуру лицензии
    /// </summary>
	public class LicenseInfo : ILicenseInfo
	{
        /// <summary>
        /// Серия лицензии
        /// </summary>
        public string Series { get; set; }
        /// <summary>
        /// Номер лицензии
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Дата выдачи лицензии
        /// </summary>
        public DateTime? IssueDate { get; set; }
        /// <summary>
        /// Дата окончания действия лицензии
        /// </summary>
        public DateTime? ExpireDate { get; set; }
        /// <summary>
        /// Код типа лицензии
        /// </summary>
        public string TypeCode { get; set; }
    }
}
