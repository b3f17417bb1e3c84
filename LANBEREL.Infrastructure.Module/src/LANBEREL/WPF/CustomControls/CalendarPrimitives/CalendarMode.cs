namespace LANBEREL.WPF.CustomControls.CalendarPrimitives
{
    /// <summary>
    /// Режим отображения календаря
    /// </summary>
    public enum CalendarMode
    {
        /// <summary>
        /// Месяц
        /// </summary>
        Month,

        /// <summary>
        /// Год
        /// </summary>
        Year,

        /// <summary>
        /// Десятилетие
        /// </summary>
        Decade
    }
}
