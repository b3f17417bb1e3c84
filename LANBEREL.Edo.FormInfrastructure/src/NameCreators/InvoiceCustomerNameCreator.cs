namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Покупатель. Титул покупателя товарной накладной.
    /// </summary>
    public class InvoiceCustomerNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the buyer's title; the seller's title uses DP_TOVTORGPR.
            get { return "DP_TOVTORGPOK"; }
        }
    }
}
