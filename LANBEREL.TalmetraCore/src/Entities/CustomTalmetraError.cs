/*
 * An error with source Custom that is marked translated from the start. Clone rebuilds it from the
 * description alone.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using LANBEREL.TalmetraCore.Enums;

	public class CustomTalmetraError : BaseTalmetraError, ITalmetraError
	{
		public CustomTalmetraError(string description)
			:base(description, TalmetraErrorSource.Custom)
		{
			Translated = true;
		}



		public override ITalmetraError Clone()
		{
			return new CustomTalmetraError(this.Description);
		}
	}
}
