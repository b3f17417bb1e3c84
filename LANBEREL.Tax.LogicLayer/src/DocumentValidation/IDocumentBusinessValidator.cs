using LANBEREL.Tax.LogicLayer.Entities;

namespace LANBEREL.Tax.LogicLayer.DocumentValidation
{
	/// <summary>
	/// Бизнес-валидатор документа.
	/// </summary>
	public interface IDocumentBusinessValidator
	{
		/// <summary>
		/// Проверить документ.
		/// </summary>
		/// <param name="document">Документ с данными подписывающего.</param>
		/// <returns>Результат проверки.</returns>
		DocumentValidateResult Validate(IDocumentWithSign document);
	}
}
