using System;

namespace LANBEREL.WpfFormEngine.VOC.Templates
{
    /// <summary>
    /// Позволяет получать значения по параметрам по указанию T
    /// Предполагается, что T - перечесление
    /// </summary>
    public interface IDictionaryItem<T>:IDictionaryValue,IDisposable where T:struct,IComparable,IFormattable,IConvertible
    {
        /// <summary>
        /// Reads a field chosen by an enum member.
        /// </summary>
        object GetValue(T valueParam);
        void SetValue(T valueParam, object value);
    }

}
