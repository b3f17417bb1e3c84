using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель записей истории при обращении к документу
    /// </summary>
    internal class DocumentIncludeHistory : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the document's history records together with the document itself.
            _include.With<IEnumerable<IHistoryRecord>>(o => o.HistoryRecords);
        }
    }
}
