namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Продавец. Формат титула исправления универсального передаточного документа.
    /// </summary>
    public class UniversalCorrectionDocNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the seller's title; the buyer's title uses ON_KORSCHFDOPPOK.
            get { return "ON_KORSCHFDOPPR"; }
        }
    }
}
