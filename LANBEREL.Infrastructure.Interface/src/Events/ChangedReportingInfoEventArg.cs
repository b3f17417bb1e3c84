using System;
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.Interface.Events
{
    /// <summary>
    /// Аргументы события изменения информации об отчетности
    /// </summary>
    public class ChangedReportingInfoEventArg : EventArgs
    {
        /// <summary>
        /// This wraps the arg without copying. TargetCompanies returns the same list instance, so
        /// changing it changes the source.
        /// </summary>
        private readonly GetReportingInfoEventArg _info;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="info">Информация об отчетности</param>
        public ChangedReportingInfoEventArg(GetReportingInfoEventArg info)
        {
            _info = info;
        }

        /// <summary>
        /// Кол-во документов
        /// </summary>
        public int Count
        {
            get { return _info.Count; }
        }

        /// <summary>
        /// Список компаний
        /// </summary>
        public List<ICompany> TargetCompanies
        {
            get { return _info.TargetCompanies; }
        }

        /// <summary>
        /// The result is the already trimmed and sorted collection from GetReportingInfoEventArg,
        /// newest first, with at most Count items.
        /// </summary>
        public IEnumerable<IDocumentInfo> Collection
        {
            get { return _info.Collection; }
        }
    }
}
