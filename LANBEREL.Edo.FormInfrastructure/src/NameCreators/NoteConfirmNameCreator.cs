namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    public class NoteConfirmNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The name follows the shared pattern from the base class.
            get { return "DP_IZVPOL"; }
        }
    }
}
