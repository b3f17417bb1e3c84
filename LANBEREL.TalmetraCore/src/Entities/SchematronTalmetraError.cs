/*
 * An error with source BySchematron that keeps a context and a target tag. Clone rebuilds it from
 * the description, context and target tag only.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using LANBEREL.TalmetraCore.Enums;
	using System;

	public class SchematronTalmetraError : BaseTranslatedTalmetraError , ISchematronTalmetraError
	{
		public SchematronTalmetraError(string description, string context, string targetTag)
			: base(description, TalmetraErrorSource.BySchematron)
		{
			// Null inputs become empty strings, so readers of TargetTag and Context need no null
			// checks.
			this.TargetTag = targetTag ?? String.Empty;
			this.Context = context ?? String.Empty;
		}



		public string TargetTag { get; set; }

		public string Context { get; set; }



		public override ITalmetraError Clone()
		{
			return new SchematronTalmetraError(this.Description, this.Context, this.TargetTag);
		}
	}
}
