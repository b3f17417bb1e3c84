using System;

namespace LANBEREL.WpfFormEngine.FormControllers.FormFunction
{
    /// <summary>
    /// Аргументы события изменения значения у объекта
    /// </summary>
    public class ValueEventArgs : EventArgs
    {
        /// <summary>
        /// The arguments are immutable once created. The path is the expression text or the group
        /// path of the sender.
        /// </summary>
        public ValueEventArgs(string path, object value)
        {
            ValuePath = path;
            Value = value;
        }
        /// <summary>
        /// Путь изменившегося выражения
        /// </summary>
        public string ValuePath { get; private set; }
        /// <summary>
        /// Изменившееся значение
        /// </summary>
        public object Value { get; private set; }
    }
}
