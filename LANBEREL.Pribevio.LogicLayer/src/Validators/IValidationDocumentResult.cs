namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    using LANBEREL.Pribevio.Repository.Enums;

    /// <summary>
    /// Результат валидации документа
    /// </summary>
    public interface IValidationDocumentResult : IValidationInfo
    {
        /// <summary>
        /// Год
        /// </summary>
        string Year { get; set; }

        /// <summary>
        /// Квартал
        /// </summary>
        string Quart { get; set; }

        /// <summary>
        /// Дата регистрации
        /// </summary>
        string RegDate { get; set; }

        /// <summary>
        /// Номер регистрации
        /// </summary>
        string RegNum { get; set; }

        /// <summary>
        /// Версия
        /// </summary>
        string Version { get; set; }

        /// <summary>
        /// Номер корректировки
        /// </summary>
        string CorrectionNumber { get; set; }

        /// <summary>
        /// Тип документа
        /// </summary>
        DocumentType? DocType { get; set; }

        /// <summary>
        /// Тип формы отчетности
        /// </summary>
        FormType? FormType { get; set; }
    }
}
