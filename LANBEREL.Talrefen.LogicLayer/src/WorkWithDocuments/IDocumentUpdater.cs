namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
	using LANBEREL.Talrefen.DAL.Entities;
	using System.Collections.Generic;

	/// <summary>
	/// Rewrites document content together with its attachments.
	/// </summary>
	public interface IDocumentUpdater
	{
		/// <summary>
		/// Обновить документ.
		/// </summary>
		/// <param name="contentToUpdate"> Контент для обновления. </param>
		/// <param name="attachment"> Приложения. </param>
		/// <returns> Результат. </returns>
		byte[] UpdateDocument(byte[] contentToUpdate, ICollection<IAttachment> attachment);
	}
}
