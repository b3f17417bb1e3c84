using System;
using System.Windows;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// Описывает интегральные характеристики обертки, в которую помещены данные из xml
    /// </summary>
    public interface IDictionaryValue : IDisposable
    {
        /// <summary>
        /// Ключ, вычисленный в зависимости от строки справочника
        /// </summary>
        string KeyValue { get; }
        /// <summary>
        /// Get and set a field by column name.
        /// </summary>
        object GetValueByName(string valueName);
        void SetValueByName(string valueName, object value);
        /// <summary>
        /// Изменяет видимость
        /// </summary>
        void SetVisibility(Visibility vis);
        
    }
}
