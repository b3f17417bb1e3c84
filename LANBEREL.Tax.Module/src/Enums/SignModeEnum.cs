namespace LANBEREL.Tax.Module.Enums
{
    /// <summary>
    /// Перечень вариантов автоподписи документа
    /// </summary>
    public enum SignModeEnum
    {
        /// <summary>
        /// Подписать выбранным сертификатом
        /// </summary>
        AutoSign,
        /// <summary>
        /// Подписать уже существующей подписью
        /// </summary>
        ChooseExistsSign,
        /// <summary>
        /// Отмена автоподписи (оставить текущий на подписи)
        /// </summary>
        CancelChooseSign,
        /// <summary>
        /// Автоимпорт (аварийный перевод в определённый статус при отклонении, утверждении или удалении)
        /// </summary>
        AutoImport,
    }
}
