namespace LANBEREL.Infrastructure.DAL.Enums
{
    /// <summary>
    /// Типы действий пользователя
    /// </summary>
    public enum UserActionType
    {
        /// <summary>
        /// Создание документа (формы)
        /// </summary>
        CreateDoc = 1,
        /// <summary>
        /// Изменение документа (формы)
        /// </summary>
        EditDoc = 2,
        /// <summary>
        /// Отправка документа (формы)
        /// </summary>
        SendDoc = 3,
        /// <summary>
        /// Удаление документа (формы)
        /// </summary>
        DeleteDoc = 4,
        /// <summary>
        /// Получение квитанции
        /// </summary>
        ReceiveRecept = 5,
        /// <summary>
        /// Изменение документа (формы) произведено вручную
        /// </summary>
        ManualChangeState = 6,
        /// <summary>
        /// Создание компании
        /// </summary>
        CreateCompany = 7,
        /// <summary>
        /// Изменение компании
        /// </summary>
        EditCompany = 8,
        /// <summary>
        /// Удаление компании
        /// </summary>
        DeleteCompany = 9,
        /// <summary>
        /// Импорт документа (формы)
        /// </summary>
        ImportDoc = 10,
        /// <summary>
        /// Создание документа (формы) из копии
        /// </summary>
        CreateDocFromCopy = 11,
        /// <summary>
        /// Создание документа из синхронизации
        /// </summary>
        CreateDocFromSync = 12,
        /// <summary>
        /// Удаление пакета документов
        /// </summary>
        DeleteExchange = 13,
        DocumentExchangeProcessed
    }
}
