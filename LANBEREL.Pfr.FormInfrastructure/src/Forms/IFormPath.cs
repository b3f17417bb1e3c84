/*
 * Exposes a form's path, its name and its PDF print key.
 */
namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
	public interface IFormPath
	{
		string Path { get; }
		string FormName { get; }

		string PDFPrintKey { get; }
	}
}
