namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Корректировочный счет-фактура.
    /// </summary>
    public class CorrectionInvoiceNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The same prefix is used by CorrectionNameCreator, so both produce identical names.
            get { return "ON_KORSFAKT"; }
        }
    }
}
