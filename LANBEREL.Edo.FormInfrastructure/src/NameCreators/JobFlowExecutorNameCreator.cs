namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    public class JobFlowExecutorNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // This is the executor's counterpart of DP_REZRUZAK.
            get { return "DP_REZRUISP"; }
        }
    }
}
