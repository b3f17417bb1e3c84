namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Формат уведомления об уточнении.
	/// </summary>
	public class NoteOfClarificationNameCreator : BaseEDONameCreator
	{
		/// <summary>
		/// Префикс в имени файла.
		/// </summary>
		protected override string Prefix
		{
			// The name follows the shared pattern from the base class.
			get { return "DP_UVUTOCH"; }
		}
	}
}
