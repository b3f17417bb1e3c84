/*
 * Contract for a Schematron error, adding target tag and context strings.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	public interface ISchematronTalmetraError : ITranslatedTalmetraError
	{
		string TargetTag { get; set; }

		string Context { get; set; }
	}
}
