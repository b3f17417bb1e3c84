using System;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Информация о подключениии
    /// </summary>
    public interface ICompanyConnectionInfo : IDisposable
    {
        /// <summary>
        /// Тип модуля, к которому относится подключение
        /// </summary>
        ModuleType ModuleType { get; }

        /// <summary>
        /// Количество документов, требующих внимания
        /// </summary>
        long AttentionDocumentsCount { get; }

        /// <summary>
        /// Количество изменилось
        /// </summary>
        event System.EventHandler CountChanged;
    }
}
