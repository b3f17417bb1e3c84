using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    ///   Конвертирует значения выполненных функций на форме
    /// </summary>
    public interface IConverter
    {
        /// <summary>
        /// Конвертирует входные данные для записи в свойства элементов формой
        /// </summary>
        /// <param name="value">Входное значение для конвертации</param>
        /// <param name="targetType">Тип свойства</param>
        /// <param name="property">Ссылка на свойство</param>
        /// <returns>Результат работы конвертера, если необходимо - IEnumerable</returns>
        object Convert(object value, Type targetType, DependencyProperty property);
    }
}
