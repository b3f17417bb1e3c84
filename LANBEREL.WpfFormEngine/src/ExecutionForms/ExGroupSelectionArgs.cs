using System;

namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Аргументы события изменения выбора группы.
    /// </summary>
    public class ExGroupSelectionArgs : EventArgs
    {
        public ExGroupSelectionArgs(bool isSelectedState)
        {
            IsSelectedState = isSelectedState;
        }

        /// <summary>
        /// New value of IsSelected.
        /// </summary>
        public bool IsSelectedState { get; private set; }
    }
}
