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
        Halted = 1
    }
}
