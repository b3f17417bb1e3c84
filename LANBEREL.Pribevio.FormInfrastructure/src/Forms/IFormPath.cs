namespace LANBEREL.PRIBEVIO.FormInfrastructure.Forms
{
	/// <summary>
	/// Путь к визуальной форме, её имя и ключ печати PDF.
	/// </summary>
	public interface IFormPath
	{
		string Path { get; }
		string FormName { get; }
		string PDFPrintKey { get; }
	}
}
