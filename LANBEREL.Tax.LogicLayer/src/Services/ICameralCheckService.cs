using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Services
{
    /// <summary>
    /// Сервис камеральной проверки для всех видов форм.
    /// </summary>
    public interface ICameralCheckService
    {
        /// <summary>
        /// Проверка наличия камеральной проверки для документа.
        /// </summary>
        /// <param name="document">Документ.</param>
        /// <returns><see langword="true"/> - если возможно построить камеральную проверку для документа, иначе <see langword="false"/>.</returns>
        bool HasCheckFor(IDocument document);

        /// <summary>
        /// Проверка документа.
        /// </summary>
        /// <param name="document">Документ для проверки.</param>
        /// <returns>Список результатов..</returns> 
        IEnumerable<ICameralCheckResult> Check(IDocument document);

        /// <summary>
        /// Проверка документа.
        /// </summary>
        /// <param name="document">Документ для проверки.</param>
        /// <param name="relatedDocuments">Документы за предыдущие периоды.</param>
        /// <returns>Список результатов.</returns> 
       IEnumerable<ICameralCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments);

        /// <summary>
        /// Проверка документа.
        /// </summary>
        /// <param name="document">Документ для проверки.</param>
        /// <param name="relatedDocuments">Документы за предыдущие периоды.</param>
        /// <param name="selectSingleDeclaration">Метод выбора из нескольких деклараций за одни итот же период, и одного вида.</param>
        /// <returns>Список результатов.</returns> 
        IEnumerable<ICameralCheckResult> Check(IDocument document, IEnumerable<IDocument> relatedDocuments,   SelectSIngleDeclarationMethod selectSingleDeclaration);
    }
}
