using System;
using System.Collections.Generic;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Builds document inventories and looks up reporting forms, periods and already-sent
    /// inventories.
    /// </summary>
    public interface IInventoryService
    {
        /// <summary>
        /// Возвращает имя файла описи документа по входным параметрам.
        /// </summary>
        string GetDocumentNameByParam(int? korrNumber, int? year, int? period);

        /// <summary>
        /// Возвращает имя файла описи документов по дескриптору документа.
        /// </summary>
        string GetDocumentNameById(Guid docId);

        /// <summary>
        /// Имя xml-файла должно быть следующего формата: Name_Year_Period_Adjust, где
        /// Name - формат отчетной формы, например, TD_2012_4_0.xml
        /// </summary>
        /// <param name="originalFileName">Имя оригинального файла</param>
        /// <param name="korrNumber"></param>
        /// <param name="year"></param>
        /// <param name="period"></param>
        /// <returns></returns>
        bool GetParamsIfXmlExists(string originalFileName, out int? korrNumber, out int? year, out int? period);

        /// <summary>
        /// Возвращает перечень документов для их вывода в форме построения описи по заданному фильтру
        /// </summary>
        IEnumerable<IDocumentForInventoryAdapter> GetDocumentsByFilter(IReportingInfo selectedForm = null, int? korrNumber = null, int? reportingYear = null, IReportingPeriod selectedReportingPeriod = null);

        /// <summary>
        /// True if an inventory with this document name has already been sent.
        /// </summary>
        bool IsInventorySend(string documentName);

        /// <summary>
        /// Возвращает список  всех возможных отчетных форм
        /// </summary>
        IEnumerable<IReportingInfo> GetAllFormsInfo();

        /// <summary>
        /// Возвращает список всех возможных отчетных периодов в зависимости от типа отчетной формы и выбранного года документа
        /// </summary>
        IEnumerable<IReportingPeriod> GetReportingPeriods(IReportingInfo info, int? year = null);
    }
}
