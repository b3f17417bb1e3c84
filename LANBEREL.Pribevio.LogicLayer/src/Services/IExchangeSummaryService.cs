namespace LANBEREL.Pribevio.LogicLayer.Services
{
    using System;

    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Infrastructure.DAL.Entities;
    using LANBEREL.Infrastructure.Interface.Entities;

    /// <summary>
    /// Сервис для сбора информации об обмене
    /// </summary>
    public interface IExchangeSummaryService
    {
        /// <summary>
        /// Метод для извлечения информации об обмене
        /// </summary>
        /// <param name="exchange">Входящий обмен для выборки информации о нем</param>
        /// <returns>Информация об обмене</returns>
        IDocumentInfo GetInfoAbout(IDocumentExchange exchange);

        /// <summary>
        /// Метод для извлечения информации об обмене
        /// </summary>
        /// <param name="exchange">Объект выборки метаданных</param>
        /// <returns>Информация об обмене</returns>
        IDocumentInfo GetInfoWithCheck(IDocumentExchange exchange);

        /// <summary>
        /// Операция возвращает делегат для открытия обмена через проводник
        /// </summary>
        /// <param name="repInfo">Документ или обмен какого-то документа (Для ФСС)</param>
        /// <returns>Делегат открытия проводника</returns>
        Action<Action<string>> GetOpenAction(IReportingInformation repInfo);
    }
}
