using System;

namespace LANBEREL.WpfFormEngine.FormBuild.ParamsSetter
{
    /// <summary>
    /// Обозначает класс конвертирующий
    /// установливаемое занение.
    /// </summary>
    internal interface IRequisiteConverter
    {
        /// <summary>
        /// Преобразует значение value в другое
        /// значение. Используется для курируемых
        /// характеристик. Если null входной параметр
        /// то возвращает null.
        /// </summary>
        object Convert(object value);
    }
}
