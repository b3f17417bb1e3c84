namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Иницилизированный построитель.
    /// </summary>
    public interface IInitializedDocBuilder
    {
        /// <summary>
        /// Выполнить трансформация данных документа в целевой формат.
        /// </summary>
        /// <param name="data">Данные документа.</param>
        /// <param name="sourceFileName">Имя файла документа источника.</param>
        /// <returns>Построитель.</returns>
        IInitializedDocBuilder FillFromDocument(System.IO.Stream data, string sourceFileName);

        /// <summary>
        /// Получить результат выполнения авто-создания документа.
        /// </summary>
        /// <returns>Результат авто-создания.</returns>
        AutoGenerationResult GetResult();
    }
}
