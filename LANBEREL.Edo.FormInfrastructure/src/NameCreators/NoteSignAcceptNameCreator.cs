using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.FormInfrastructure.NameCreators
{
	/// <summary>
	/// Формат квитанции о приеме.
	/// </summary>
	public class NoteSignAcceptNameCreator : BaseEDONameCreator
	{
		/// <summary>
		/// Префикс в имени файла.
		/// </summary>
		protected override string Prefix
		{
			// The name follows the shared pattern from the base class.
			get { return "IS_ACCEPT"; }
		}
	}
}
