using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Документ и данные его подписывающего.
	/// </summary>
	public class DocumentWithSign : IDocumentWithSign
	{
		public DocumentWithSign(IDocument document, SignerInfo signInfo)
		{
			Document = document;
			SignInfo = signInfo;
		}

		/// <summary>
		/// Документ.
		/// </summary>
		public IDocument Document { get; set; }

		/// <summary>
		/// Данные подписывающего.
		/// </summary>
		public SignerInfo SignInfo { get; set; }
	}
}
