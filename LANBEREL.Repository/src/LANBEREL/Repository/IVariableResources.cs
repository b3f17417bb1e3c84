using System;
using System.Collections.Generic;

namespace LANBEREL.Repository
{
    /// <summary>
    /// Хранит любые ресурсы, могущие по разным причинам изменяться в приложении
    /// </summary>
    public interface IVariableResources
    {
        /// <summary>
        /// Возвращает коллекцию ресурсов стилей ресурсов, применяемых к данному приложения
        /// </summary>
        IEnumerable<Uri> VariableStylesUriCollection { get; }
        /// <summary>
        /// Если true - значит запущен демо-режим
        /// </summary>
        bool IsDemoMode { get; }
        /// <summary>
        /// Возвращает имя продукта (LANBEREL)
        /// </summary>
        string ProductName { get; }
        /// <summary>
        /// Возвращает версию продукта
        /// </summary>
        string ProductVersion { get; }
        /// <summary>
        /// Путь к папке, где хранится бд, файле, шрифты и т.д.
        /// </summary>
        string ApplicationRootDirectory { get; }

        /// <summary>
        /// Ключевая информация определяющая версию типового конфига на данный момент.
        /// Используется для определения той минимальной версии, что должна стоять в новом приложении
        /// </summary>
        string CriticalVersionName { get; }

        /// <summary>
        /// Определяет имя налоговой системы по умолчанию.
        /// Если данное значение указано в теге settings.xml, оно здесь и учитывается.
        /// Иначе устанавливается значение по умолчанию - "NTO";
        /// </summary>
        string XTaxSystem { get; }
    }
}
