namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Среда выполнения автоматического создания документа.
    /// </summary>
    public interface IAutoCreationEnvironment
    {
        /// <summary>
        /// Послан признак прекращения.
        /// </summary>
        bool AutoCreationIsHalted { get; set; }

        /// <summary>
        /// Добавить параметр.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <param name="value">Значение параметра.</param>
        void AddParam(AutoCreationEnvironmentParams name, object value);

        /// <summary>
        /// Проверить наличие значение параметра.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <returns>Есть ли значение параметра.</returns>
        bool Contains(AutoCreationEnvironmentParams name);

        /// <summary>
        /// Получить значение.
        /// </summary>
        /// <param name="name">Имя параметра.</param>
        /// <returns>Значение.</returns>
        object GetParam(AutoCreationEnvironmentParams name);
    }
}
