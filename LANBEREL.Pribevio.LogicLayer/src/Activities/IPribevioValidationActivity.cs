namespace LANBEREL.Pribevio.LogicLayer.Activities
{
    using LANBEREL.Pribevio.LogicLayer.Validators;

    /// <summary>
    /// Активность для выполнения валидации документа
    /// </summary>
    public interface IPribevioValidationActivity
    {
        /// <summary>
        /// Результат валидации
        /// </summary>
        IValidationDocumentResult ValidationResult { get; }
    }
}
