/*
 * Factory contract for the three error kinds. When the XSD variant's last arguments are omitted,
 * it gets no tag paths and error type None.
 */
namespace LANBEREL.TalmetraCore
{
	using System.Collections.Generic;

	using LANBEREL.TalmetraCore.Entities;
	using LANBEREL.TalmetraCore.Enums;

	public interface ITalmetraEntitiesFactory
	{
		ITalmetraError GetCustomTalmetraError(string description);

		ITalmetraError GetSchematronTalmetraError(string description, string context, string targetTag);

		ITalmetraError GetXsdTalmetraError(int lineNumber, string description, IEnumerable<ITagPath> tagPathes = null, ValidationErrorType errorType = ValidationErrorType.None);
	}
}
