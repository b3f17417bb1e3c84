namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
	using LANBEREL.Infrastructure.Interface.DocumentExport;
	using LANBEREL.Repository;

	/// <summary>
	/// Exports document content given as bytes under a file name.
	/// </summary>
	public interface ITalrefenDocumentExporter : IDocumentExporter
	{
		/// <summary>
		/// Экспортировать.
		/// </summary>
		/// <param name="content"> Контент документа. </param>
		/// <param name="fileName"> Имя файла. </param>
		/// <returns> Результат. </returns>
		OperationStatus Export(byte[] content, string fileName);
	}
}
