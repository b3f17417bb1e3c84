/*
 * Contract for an XSD error, adding the source line number, a classified error type and the tag
 * paths involved.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using LANBEREL.TalmetraCore.Enums;
	using System.Collections.Generic;

	public interface IXsdTalmetraError : ITranslatedTalmetraError
	{
		int LineNumber { get; set; }

		ValidationErrorType ErrorType { get; set; }

		IEnumerable<ITagPath> TagPathes { get; set; }
	}
}
