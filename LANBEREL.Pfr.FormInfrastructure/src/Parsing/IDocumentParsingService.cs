using System.IO;

namespace LANBEREL.Pfr.FormInfrastructure.Parsing
{
	/// <summary>
	/// Сервис разбора документов
	/// </summary>
	public interface IDocumentParsingService
	{
		/// <summary>
		/// Разобрать документ по пути
		/// </summary>
		/// <param name="filePath">Путь к файлу документа</param>
		/// <returns>Разобранные данные документа</returns>
		IPFRDocParsingData Parse(string filePath);

		/// <summary>
		/// Разобрать документ
		/// </summary>
		/// <param name="docStream">Поток данных документа</param>
		/// <param name="fileName">Имя файла</param>
		/// <returns>Разобранные данные документа</returns>
		IPFRDocParsingData Parse(Stream docStream, string fileName);

		/// <summary>
		/// Попытаться разобрать документ
		/// </summary>
		/// <param name="docStream">Поток данных документа</param>
		/// <param name="fileName">Имя файла</param>
		/// <param name="parsingData">Разобранные данные документа</param>
		/// <returns>Получилось ли разобрать документ</returns>
		bool TryParse(Stream docStream, string fileName, out IPFRDocParsingData parsingData);

		/// <summary>
		/// Разобрать документ по пути и выбросить исключение, если документ не прошел валидацию 
		/// </summary>
		/// <param name="filePath">Путь к файлу документа</param>
		/// <returns>Разобранные данные документа</returns>
		IPFRDocParsingData ParseAndValidateResult(string filePath);
	}
}
