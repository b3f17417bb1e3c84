/*
 * Entry point to the include sets for documents, document exchanges and disability sheets; every
 * property read builds a new set, so callers never share an instance.
 */
namespace LANBEREL.Pribevio.DAL.Includes
{
    public class IncludesSets:IIncludesSets
    {
        public IDocumentIncludesSet DocumentIncludesSet
        {
            get
            {
                return new DocumentIncludesSet();
            }
        }

        public IDocumentExchangeIncludesSet DocumentExchangeIncludesSet
        {
            get
            {
                return new DocumentExchangeIncludesSet();
            }
        }

        public IDisabiltySheetIncludesSet DisabiltyIncludesSet
        {
            get
            {
                return new DisabiltySheetIncludesSet();
            }
        }
    }
}
