/*
 * Abstract base for validation errors. It stores a description, turning null into an empty string,
 * and the error source. Subclasses decide Translated and how Clone copies them.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using LANBEREL.TalmetraCore.Enums;

	public abstract class BaseTalmetraError : ITalmetraError
	{
		public BaseTalmetraError(string description, TalmetraErrorSource errorSource)
		{
			this.Description = description ?? string.Empty;
			this.TalmetraErrorSource = errorSource;
		}



		public string Description { get; set; }

		public TalmetraErrorSource TalmetraErrorSource { get; set; }

		public virtual bool Translated { get; protected set; }



		public abstract ITalmetraError Clone();
	}
}
