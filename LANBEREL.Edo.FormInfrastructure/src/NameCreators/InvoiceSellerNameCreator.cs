namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Продавец. Титул продавца товарной накладной.
    /// </summary>
    public class InvoiceSellerNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the seller's title; the buyer's title uses DP_TOVTORGPOK.
            get { return "DP_TOVTORGPR"; }
        }
    }
}
