/*
 * Exposes one static sequence of seven module types, built once when the class is first used;
 * callers read it through IEnumerable, so it enumerates in array order, from Tax to Talrefen.
 */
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
            ModuleType.Tax,
            ModuleType.Pfr,
            ModuleType.Pribevio,
            ModuleType.Fsgs,
            ModuleType.Fsrar,
            ModuleType.CalviNia,
            ModuleType.Talrefen,
        };
    }
}
