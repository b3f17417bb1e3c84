using System.Collections.Generic;

namespace LANBEREL.Utility.MVVM
{
    /// <summary>
    /// Строка таблицы, хранящая значения по имени колонки; колонка без значения читается как null.
    /// </summary>
    public class RowAdapter : IRowAdapter
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public object this[string columnName]
        {
            get
            {
                object value;
                return _values.TryGetValue(columnName, out value) ? value : null;
            }
            set { _values[columnName] = value; }
        }
    }
}
