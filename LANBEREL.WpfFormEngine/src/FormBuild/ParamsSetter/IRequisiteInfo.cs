using System;

namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает реквизит, к которому можно
    /// установить значения.
    /// </summary>
    internal interface IRequisiteInfo:IBaseRequisiteInfo
    {
        /// <summary>
        /// Метод для проставления значения
        /// в реквизит.
        /// </summary>
        IRequisiteSetValue Setter { get; }
        /// <summary>
        /// Ключ (Идентификатор реквизита).
        /// </summary>
        object Key { get; }
        /// <summary>
        /// Метод для конвертации.
        /// </summary>
        IRequisiteConverter Converter { get; }
        /// <summary>
        /// Значение по умолчанию.
        /// </summary>
        IDefaultValue DefaultValue { get; }
    }
}
