using System.Collections.Generic;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;

namespace LANBEREL.Pfr.LogicLayer.Services
{
    /// <summary>
    /// Сервис получения информации о типе документа
    /// </summary>
    public interface IDocumentCheckService
    {
        /// <summary>
        /// Выполняет контроль документа
        /// </summary>
        /// <param name="document">документ</param>
        /// <returns>Результат ФЛК</returns>
        IPFRCheckable Check(IDocument document);

        /// <summary>
        /// Проверяет документ с учетом вложений
        /// </summary>
        /// <param name="document">Документ</param>
        /// <param name="includedDocuments">Перечень вложений, без самого документа</param>
        /// <returns></returns>
        IPFRCheckable CheckWithIncludes(IDocument document, IEnumerable<IDocument> includedDocuments);
    }
}
