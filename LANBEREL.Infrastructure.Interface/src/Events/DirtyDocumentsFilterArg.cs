using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события фильтрации плав. документов
    /// </summary>
    public sealed class DirtyDocumentsFilterArg
    {
        /// <summary>
        /// Список компаний
        /// </summary>
        public ICollection<ICompany> Companies { get; set; }
        /// <summary>
        /// Тип отчетности
        /// </summary>
        public ModuleType? Module { get; set; }
        /// <summary>
        /// Идентификатор файла
        /// </summary>
        public string DocumentIdentifier { get; set; }
    }
}
