/*
 * Chooses which of the two check protocol files, XML or HTML, to locate.
 */
namespace LANBEREL.Pfr.FormInfrastructure.Talmetra
{
	public enum CheckPfrLogType
	{
		XML,
		HTML
	}
}
