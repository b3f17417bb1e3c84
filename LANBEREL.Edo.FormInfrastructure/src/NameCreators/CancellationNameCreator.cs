namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
    /// <summary>
    ///     Формат предложения об аннулировании.
    /// </summary>
    public class CancellationNameCreator : BaseEDONameCreator
    {

		/// <summary>
		/// Префикс в имени файла.
		/// </summary>
		protected override string Prefix
		{
			// The name follows the shared pattern from the base class.
			get { return "DP_PRANNUL"; }
        }
    }
}
