/*
 * Exposes one typed include set each for the IDocument, IDisabiltySheet and IDocumentExchange
 * aggregates.
 */
namespace LANBEREL.Pribevio.DAL.Includes
{
    public interface IIncludesSets
    {
        IDocumentIncludesSet DocumentIncludesSet { get; }
        IDisabiltySheetIncludesSet DisabiltyIncludesSet { get; }
        IDocumentExchangeIncludesSet DocumentExchangeIncludesSet { get; }
    }
}
