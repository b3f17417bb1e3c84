namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Генератор имени для формы Letter.xsd.
    /// </summary>
    public class LetterNameCreator : BaseEDONameCreator
    {
        /// <summary>
        /// Префикс в имени файла.
        /// </summary>
        protected override string Prefix
        {
            // The prefix is used unchanged before the shared underscore-separated pattern.
            get { return "LETTER"; }
        }
    }
}
