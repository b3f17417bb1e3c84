using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель данных отчета при обращении к документу
    /// </summary>
    internal class DocumentIncludeReportingData : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the document's reporting data collection together with the document
            // itself.
            _include.With<IEnumerable<IReportingData>>(o => o.ReportingDatas);
        }
    }
}
