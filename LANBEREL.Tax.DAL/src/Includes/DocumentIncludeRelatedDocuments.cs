using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель приведнных документов при обращении к документу
    /// </summary>
    internal class DocumentIncludeRelatedDocuments : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the related documents along with the document they are requested for.
            _include.With<IEnumerable<IDocument>>(o => o.RelatedDocuments);
        }
    }
}
