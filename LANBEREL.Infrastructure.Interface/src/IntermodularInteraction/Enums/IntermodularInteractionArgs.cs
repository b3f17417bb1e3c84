namespace LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums
{
    /// <summary>
    /// Аргументы взаимодействия
    /// </summary>
    public enum IntermodularInteractionArgs
    {
        /// <summary>
        /// Поставщик (метод создания) потока содержимого документа
        /// </summary>
        DocumentContentStreamAccessor,

        /// <summary>
        /// Имя документа
        /// </summary>
        DocumentName,

        /// <summary>
        /// Идентификатор компании
        /// </summary>
        CompanyIdentifierString,

        /// <summary>
        /// Маршрут для выбора документа
        /// </summary>
        DocumentChooseRute,

        /// <summary>
        /// Код ОКПО документа
        /// </summary>
        DocumentOKPO
    }
}
