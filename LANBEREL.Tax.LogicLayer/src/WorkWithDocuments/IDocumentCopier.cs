using System.Collections.Generic;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Создает копии указанного документа.
    /// </summary>
    public interface IDocumentCopier
    {
        /// <summary>
        /// Создает копии указанного документа.
        /// </summary>
        /// <param name="documentForCopy">Документ для создания копий.</param>
        /// <returns>Возвращает идентификаторы созданных копий, если копий несколько.</returns>
        IEnumerable<IDocument> Copy(IDocument documentForCopy);
    }
}
