using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Интерфейс данных об документе и её подписывающем.
	/// </summary>
	public interface IDocumentWithSign
	{
		/// <summary>
		/// Документ.
		/// </summary>
		IDocument Document { get; set; }

		/// <summary>
		/// Данные подписывающего.
		/// </summary>
		SignerInfo SignInfo { get; set; }
	}
}
