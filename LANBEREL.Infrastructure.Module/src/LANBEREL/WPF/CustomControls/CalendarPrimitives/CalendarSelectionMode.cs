namespace LANBEREL.WPF.CustomControls.CalendarPrimitives
{
    /// <summary>
    /// Режимы выбора даты.
    /// </summary>
    public enum CalendarSelectionMode
    {
        /// <summary>
        /// Выбор единичной даты.
        /// </summary>
        SingleDate,

        /// <summary>
        /// Выбор интервала времени.
        /// </summary>
        SingleRange,

        /// <summary>
        /// Выбор нескольких промежутков времени.
        /// </summary>
        MultipleRange,

        /// <summary>
        /// Выбор отключен.
        /// </summary>
        None
    }
}
