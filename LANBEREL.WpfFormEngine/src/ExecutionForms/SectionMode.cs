namespace LANBEREL.WpfFormEngine.ExecutionForms
{
    /// <summary>
    /// Определяет режим заполнения секции.
    /// </summary>
    public enum SectionMode
    {
        /// <summary>
        /// Секция создается при построении формы.
        /// </summary>
        Static,
        /// <summary>
        /// Секция создается пользователем.
        /// </summary>
        Manual,
        /// <summary>
        /// Информация о схеме включается в форму.
        /// </summary>
        Xsd,
        /// <summary>
        /// Секция не повторяется и не связана со схемой.
        /// </summary>
        None
    }
}
