using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.DAL
{
    /// <summary>
    /// Cтруктура для передачи параметров для отчета: Использование подсистем
    /// </summary>
    public struct SessionReportQueryParam
    {
        /// <summary>
        /// ID компании
        /// </summary>
        public Guid? CompanyIdentifier { get; set; }

        /// <summary>
        /// Тип модуля в рамках которого произошла сессия
        /// </summary>
        public ModuleType? Module { get; set; }

        /// <summary>
        /// Дата начала сессии
        /// </summary>
        public DateTime? FromDate { get; set; }

        /// <summary>
        /// Дата окончания сессии
        /// </summary>
        public DateTime? ToDate { get; set; }

        /// <summary>
        /// Username пользователя, выполнившего сессию
        /// </summary>
        public string UserLogin { get; set; }
    }
}
