namespace LANBEREL.TalmetraCore.Entities
{
	using System.Collections.Generic;

	using Enums;

	/// <summary>
	/// In TalmetraResult, Status is derived from Errors: NoError when the list is empty, otherwise
	/// Error.
	/// </summary>
	public interface ITalmetraResult
	{
		TalmetraStatus Status { get; }

		IList<ITalmetraError> Errors { get; set; }
	}
}
