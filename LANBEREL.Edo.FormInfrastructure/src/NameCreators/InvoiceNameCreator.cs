namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Транспортный файл счета-фактуры.
    /// </summary>
    public class InvoiceNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The same prefix is used by EDONameCreator.
            get { return "ON_SFAKT"; }
        }
    }
}
