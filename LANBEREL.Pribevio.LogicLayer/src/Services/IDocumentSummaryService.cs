namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using System;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Repository.Activities;
    using LANBEREL.Repository.Delegates;

    using IConnection = LANBEREL.Pribevio.DAL.Entities.IConnection;
    using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;

    /// <summary>
    /// Сервис обработки информации о документе
    /// </summary>
    public interface IDocumentSummaryService
    {
        /// <summary>
        /// Метод для извлечения информации о документе
        /// </summary>
        /// <param name="document">Объект выборки метаданных</param>
        /// <returns>Информация о документе</returns>
        IDocumentInfo GetInfoAbout(IDocument document);

        /// <summary>
        /// Метод получения информации о заданном документе в контексте определенного подключения
        /// </summary>
        /// <param name="document">Документ, информация о котором выбирается</param>
        /// <param name="connection">Подключение, косвенно определяющее состояние документа</param>
        /// <returns>Сведения о документе в контексте подключения</returns>
        IDocumentInfo GetInfoAbout(IDocument document, IConnection connection);

        /// <summary>
        /// Метод для извлечения информации о документе
        /// </summary>
        /// <param name="document">Объект выборки метаданных</param>
        /// <returns>Информация о документе</returns>
        IDocumentInfo GetInfoWithCheck(IDocument document);

        /// <summary>
        /// Операция возвращает делегат для открытия документа через проводник
        /// </summary>
        /// <param name="repInfo">Документ или обмен какого-то документа (Для ФСС)</param>
        /// <param name="isView">Является ли операция просмотром</param>
        /// <returns>Делегат открытия проводника</returns>
        Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView = false);

        /// <summary>
        /// Операция возвращает делегат для проверки документа
        /// </summary>
        /// <param name="repInfo">Объект документа или обмена по документу (Для ФСС)</param>
        /// <returns>Делегат с параметром, который открывает окно с результатом проверки</returns>
        Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo);

        /// <summary>
        /// Операция предоставляет делегат для передачи документа
        /// </summary>
        /// <param name="repInfo">Документ или обмен по документу (Для ФСС)</param>
        /// <returns>Делегат для отправки документа</returns>
        Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo);

        /// <summary>
        /// Операция предоставляет делегат для удаления документа
        /// </summary>
        /// <param name="repInfo">Документ или обмен по документу (Для ФСС)</param>
        /// <returns>Делегат для удаления документа</returns>
        Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo);

        /// <summary>
        /// Операция определяет имя документа для проактивных документов
        /// </summary>
        /// <param name="document">документ</param>
        /// <returns>Имя документа</returns>
        string GetProactiveDocName(IDocument document);
    }
}
