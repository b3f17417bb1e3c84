/*
 * Chains converters: each item receives the previous item's output, so their order decides the
 * result. For an empty collection the input value is returned unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Конвертер, коллекция конвертеров
    /// земена: ConverterCollection
    /// </summary>
    public class ConverterCollection : Collection<IConverter>, IConverter
    {
        public object Convert(object value, Type targetType, DependencyProperty property)
        {
            object result = value;
            foreach (var item in this)
            {
                result = item.Convert(result, targetType, property);
            }
            return result;
        }
    }
}
