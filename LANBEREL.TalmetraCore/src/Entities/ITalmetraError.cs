/*
 * Common contract for every error: its source, an editable description, a translated flag and a
 * copy.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using Enums;

	public interface ITalmetraError
	{
		TalmetraErrorSource TalmetraErrorSource { get; set; }

		string Description { get; set; }

		bool Translated { get; }



		ITalmetraError Clone();
	}
}
