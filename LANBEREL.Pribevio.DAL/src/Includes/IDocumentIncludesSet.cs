using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Includes
{
    /// <summary>
    /// Типизированный IncludeSet для агрегата IDocument
    /// </summary>
    public interface IDocumentIncludesSet
    {
        /// <summary>
        /// Жадная загрузка объекта интерфейса <see cref="IDocumentContent"/>, получаемого методом-расширением <see cref="Content()"/> 
        /// объекта текущего интерфейса
        /// </summary>
        IInclude<IDocument> LoadContent { get; }

        /// <summary>
        /// Жадная загрузка объекта интерфейса <see cref="ISignature"/>, получаемого методом-расширением <see cref="Signatures()"/>
        /// объекта текущего интерфейса
        /// </summary>
        IInclude<IDocument> LoadSignatures { get; }

        /// <summary>
        /// Жадная загрузка объекта интерфейса <see cref="IDocumentExchange"/>, получаемого методом-расширением <see cref="DocumentExchange()"/> 
        /// объекта текущего интерфейса
        /// </summary>
        IInclude<IDocument> LoadConnection { get; }

    }
}
