using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Repository;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Delegates;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис получения информации о пакете документов
    /// </summary>
    public interface IDocumentExchangeInfoService
    {
        /// <summary>
        /// Получить краткие сведения о документе.
        /// </summary>
        /// <param name="document"> Документ, информацию о котором нужно вернуть</param>
        /// <returns>Объект с краткими сведениями о документе</returns>
        IDocumentInfo GetInfoAbout(IDocumentExchange document);

        /// <summary>
        /// Получить открывающее действие
        /// </summary>
        /// <param name="repInfo"></param>
        /// <param name="isView"></param>
        /// <returns></returns>
        Action<Action<string>> GetOpenAction(IReportingInformation repInfo, bool isView = false);

        /// <summary>
        /// Действие проверки документов
        /// </summary>
        /// <param name="repInfo"></param>
        /// <returns></returns>
        Func<ReportOpenViewDelegate, IDocumentCheckActivity> CheckAction(IReportingInformation repInfo);

        /// <summary>
        /// Сервис получения действия по отправке документов
        /// </summary>
        /// <param name="repInfo"></param>
        /// <returns></returns>
        Func<ReportConfirmViewDelegate, IDocumentSendActivity> SendActivity(IReportingInformation repInfo);

        /// <summary>
        /// Получить действие по удалению документов
        /// </summary>
        /// <param name="repInfo"></param>
        /// <returns></returns>
        Func<ReportConfirmViewDelegate, IActivity> DeleteActionFor(IReportingInformation repInfo);

        /// <summary>
        /// Получить описание пакета документов
        /// </summary>
        /// <param name="type"></param>
        /// <param name="isIncoming"></param>
        /// <param name="category"></param>
        /// <param name="docsTypesNames"></param>
        /// <returns></returns>
        string GetDescription(ExchangeType type, bool isIncoming, DocumentExchangeCategories category, IEnumerable<string> docsTypesNames);

        /// <summary>
        /// Получить описание документа пакета
        /// </summary>
        /// <param name="exchange"></param>
        /// <returns></returns>
        string GetDescription(IDocumentExchange exchange);

        /// <summary>
        /// Получить описание отчетного периода пакета документов
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="periodCode"></param>
        /// <param name="reportYear"></param>
        /// <returns></returns>
        IReportingPeriod GetPeriod(PFRDocumentType reportType, string periodCode, int reportYear);
    }
}
