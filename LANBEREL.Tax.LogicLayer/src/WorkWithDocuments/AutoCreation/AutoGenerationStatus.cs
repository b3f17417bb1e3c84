namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Результата работы автоматического создания документа.
    /// </summary>
    public enum AutoGenerationStatus
    {
        /// <summary>
        /// Выполнен успешно.
        /// </summary>
        Success = 0,

        /// <summary>
        /// Прекращена работа.
        /// </summary>
        Halted = 1,

        /// <summary>
        /// Ошибка создания.
        /// </summary>
        Error = 2,

        /// <summary>
        /// Созданный документ не прошёл проверку.
        /// </summary>
        ValidationError = 3
    }
}
