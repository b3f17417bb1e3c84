using System.Collections.Generic;
using System.IO;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Обобщенный сервис управления аналитической информацией для всех алгоритмов внутри камеральной проверки.
    /// </summary>
    public interface IReportingDataManageService
    {
        /// <summary>
        /// Конфигурация для текущей ревизии системы.
        /// </summary>
        IReportingDataManageServiceConfig Config { get; }

        /// <summary>
        /// Reads reporting data from a stored document, with the config found from the document's
        /// form code and version.
        /// </summary>
        IEnumerable<IReportingDataInfo> GetReportingDataInfos(IDocument document);

        /// <summary>
        /// Uses the given document config instead of looking it up.
        /// </summary>
        IEnumerable<IReportingDataInfo> GetReportingDataInfos(IDocument document, IReportingDocumentConfig documentConfig);

        /// <summary>
        /// Form code and version pick the config for raw content.
        /// </summary>
        IEnumerable<IReportingDataInfo> GetReportingDataInfos(Stream documentContent, string knd , decimal version);

        /// <summary>
        /// Raw content read with an explicit config.
        /// </summary>
        IEnumerable<IReportingDataInfo> GetReportingDataInfos(Stream documentContent, IReportingDocumentConfig documentConfig);

        /// <summary>
        /// Получить документ с учетом измененных или добавленных данных.
        /// </summary>
        /// <param name="documentContent">Исходное содержимое.</param>
        /// <param name="objectiveCollection">Значения для вставки в документ.</param>
        /// <param name="isDynamicAdded">Признак того, что данные были добавлены.</param>
        /// <returns>Новое содержимое.</returns>
        Stream GetModifiedContent(Stream documentContent, IEnumerable<IObjectiveReportingDataInfo> objectiveCollection, out bool isDynamicAdded);

        /// <summary>
        /// Получить документ с учетом измененных или добавленных данных.
        /// </summary>
        /// <param name="documentContent">Исходное содержимое.</param>
        /// <param name="knd">КНД формы.</param>
        /// <param name="version">Версия формы</param>
        /// <returns>Новое содержимое.</returns>
        Stream ClearReportingDataFileds(Stream documentContent, string knd, decimal version);

        /// <summary>
        /// Получить список специфической информации для вставки в правилами конфигурации.
        /// </summary>
        /// <param name="documents">Документы для поиска.</param>
        /// <param name="documentConfig">Конфигурация целевого документа.</param>
        /// <param name="args">Дополнительные параметры для выборки.</param>
        /// <returns>Список специфической информации, которая будет внесена в отчет.</returns>
        IEnumerable<IObjectiveReportingDataInfo> GetObjectiveReportingDatas(IEnumerable<IDocument> documents , IReportingDocumentConfig documentConfig , CriteriaArgs args);
    }
}
