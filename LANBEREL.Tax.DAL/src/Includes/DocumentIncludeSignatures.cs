using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Tax.DAL.Includes
{
    /// <summary>
    /// Обогатитель подписей для документов
    /// </summary>
    internal class DocumentIncludeSignatures : DecoratorInclude<IDocument>
    {
        /// <summary>
        /// Setup обогатителя
        /// </summary>
        protected override void Configurate()
        {
            // This loads the document's signatures together with the document itself.
            _include.With<IEnumerable<ISignature>>(o => o.Signatures);
        }
    }
}
