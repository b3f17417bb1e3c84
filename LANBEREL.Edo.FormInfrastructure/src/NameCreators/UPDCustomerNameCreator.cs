namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Покупатель. Универсальный передаточный документ.
    /// </summary>
    public class UPDCustomerNameCreator : BaseEDONameCreator
    {

        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the buyer's title; the seller's title uses ON_SCHFDOPPR.
            get { return "ON_SCHFDOPPOK"; }
        }
    }
}
