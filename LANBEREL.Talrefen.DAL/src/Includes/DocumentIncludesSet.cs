/*
 * Supplies document includes. Each read of IncludeContent builds a new DocumentContentInclude, so
 * callers never share an include instance.
 */
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Talrefen.DAL.Includes
{
    class DocumentIncludesSet : IDocumentIncludesSet
    {
        /// <summary>
        /// Документ с полем "ФайлТело" 
        /// </summary>
        public IInclude<IDocument> IncludeContent
        {
            get { return new DocumentContentInclude(); }
        }
        
    }
}
