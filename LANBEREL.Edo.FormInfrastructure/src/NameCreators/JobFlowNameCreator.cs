namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    public class JobFlowNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the customer's counterpart of DP_REZRUISP.
            get { return "DP_REZRUZAK"; }
        }
    }
}
