using System;

namespace LANBEREL.Infrastructure.Interface
{
    /// <summary>
    /// Представляет информацию о критической версии продукта.
    /// </summary>
    public interface ICriticalProductVersion
    {
        /// <summary>
        /// Необходимая минимальная версия.
        /// </summary>
        Version CriticalVersion { get; set; }

        /// <summary>
        /// Проверяет, является ли текущая версия продукта критической.
        /// </summary>
        bool IsObsoleteProductVersion { get; }
    }
}
