using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.DocumentValidation
{
	/// <summary>
	/// Фабрика бизнес-валидаторов.
	/// </summary>
	public interface IDocumentBusinessValidatorFactory
	{
		/// <summary>
		/// Создаёт валидатор для проверки размера файла.
		/// </summary>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetFileSizeValidator();

		/// <summary>
		/// Создаёт валидатор для проверки ФИО и ИНН в подписях.
		/// </summary>
		/// <param name="connection">Подключение к НО.</param>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetFIOValidator(IConnection connection);

		/// <summary>
		/// Создаёт валидатор для проверки кода ИФНС.
		/// </summary>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetTaxCodeValidator();

		/// <summary>
		/// Создаёт валидатор для проверки дублирующихся документов.
		/// </summary>
		/// <param name="connection">Подключение к НО.</param>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetDuplicateValidator(IConnection connection);

			/// <summary>
			/// Создаёт валидатор для проверки корректности периода.
			/// </summary>
			/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetPeriodValidator();

		/// <summary>
		/// Создаёт валидатор для проверки действительности доверенности.
		/// </summary>
		/// <param name="connection">Подключение к НО.</param>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetProcurationValidator(IConnection connection);

		/// <summary>
		/// Создаёт валидатор для проверки вложений на наличие дубликатов.
		/// </summary>
		/// <returns>Валидатор.</returns>
		IDocumentBusinessValidator GetDuplicateAttachmentsValidator();
	}
}
