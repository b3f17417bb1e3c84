namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    /// Корректировочный счет-фактура.
    /// </summary>
    public class CorrectionNameCreator : BaseEDONameCreator
    {


        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The same prefix is used by CorrectionInvoiceNameCreator.
            get { return "ON_KORSFAKT"; }
        }
    }
}
