using System;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Информация о лицензии абонента.
    /// </summary>
    public class ContractorLicenseInfo
    {
        /// <summary>
        /// Серийный номер лицензии.
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Кем выдана лицензия.
        /// </summary>
        public string IssueDepartment { get; set; }

        /// <summary>
        /// Дата выдачи лицензии.
        /// </summary>
        public DateTime? IssueDate { get; set; }

        /// <summary>
        /// Дата истечения срока действия лицензии.
        /// </summary>
        public DateTime? ExpireDate { get; set; }
    }
}
