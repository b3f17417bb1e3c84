/*
 * Names where an error came from: XSD validation, Schematron, or custom code.
 */
namespace LANBEREL.TalmetraCore.Enums
{
	public enum TalmetraErrorSource
	{
		CommonByXSD,
		BySchematron,
		Custom
	}
}
