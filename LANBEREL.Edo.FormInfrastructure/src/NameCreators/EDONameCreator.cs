namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Счет-фактура.
    /// </summary>
    public class EDONameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The same prefix is used by InvoiceNameCreator.
            get { return "ON_SFAKT"; }
        }
    }
}
