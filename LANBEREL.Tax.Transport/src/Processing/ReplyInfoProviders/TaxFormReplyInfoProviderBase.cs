/*
 * Root of the provider hierarchy: keeps a reference to the raw bytes and gives both getters a
 * default that returns a new empty party, which subclasses start from or inherit.
 */
namespace LANBEREL.Tax.Transport.Processing.ReplyInfoProviders
{
    public abstract class TaxFormReplyInfoProviderBase
    {
        protected readonly byte[] Data;

        protected TaxFormReplyInfoProviderBase(byte[] data)
        {
            this.Data = data;
        }

        public virtual TaxFormParty GetNp()
        {
            return new TaxFormParty();
        }

        public virtual TaxFormParty GetRecipient()
        {
            return new TaxFormParty();
        }
    }
}
