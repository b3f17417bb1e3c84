using System.Collections.Generic;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Admin.DAL.Constants
{
    public static class ModuleConstants
    {
        /// <summary>
        /// Модули, для которых доступно включение/выключение
        /// </summary>
        public static readonly IEnumerable<ModuleType> ALL_DEPARTMENTS = new[]
        {                       
            ModuleType.Operative,
            ModuleType.Economy,
            ModuleType.Payroll,
            ModuleType.Manufacturing,
            ModuleType.Reporting,
            ModuleType.Budget,
            ModuleType.ExpertiseOfDocuments,
        };
    }
}
