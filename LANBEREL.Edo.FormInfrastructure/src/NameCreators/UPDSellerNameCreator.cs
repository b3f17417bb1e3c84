namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Продавец. Универсальный передаточный документ.
    /// </summary>
    public class UPDSellerNameCreator : BaseEDONameCreator
    {

        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the seller's title; the buyer's title uses ON_SCHFDOPPOK.
            get { return "ON_SCHFDOPPR"; }
        }
    }
}
