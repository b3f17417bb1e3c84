namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Генератор имени для формы NoteSignReject.xsd.
	/// </summary>
	public class NoteSignRejectNameCreator : BaseEDONameCreator
	{
		/// <summary>
		/// Префикс в имени файла.
		/// </summary>
		protected override string Prefix
		{
			// The name follows the shared pattern from the base class.
			get { return "UO_SIGN"; }
		}
	}
}
