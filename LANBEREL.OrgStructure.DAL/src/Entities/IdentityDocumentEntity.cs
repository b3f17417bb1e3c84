using System;
using LANBEREL.Repository.DAL.Entities;

namespace LANBEREL.OrgStructure.DAL.Entities
{
	/// <summary>
	/// Документ, удостоверяющий личность
	/// </summary>
	internal class IdentityDocumentEntity : BaseEntity, IIdentityDocument
	{
		/// <summary>
		/// Empty identity document. The document type is required, and the series, number and
		/// issuing code use the limits set on IIdentityDocument, for example 15 characters for each
		/// series part and 7 for the code.
		/// </summary>
		public IdentityDocumentEntity()
		{
		}

		/// <summary>
		/// Тип документа, удостоверяющего личность
		/// </summary>
		public string DocumentType { get; set; }

		/// <summary>
		/// Серия документа, удостоверяющего личность (Часть первая)
		/// </summary>
		public string SeriesPart1 { get; set; }

		/// <summary>
		/// Серия документа, удостоверяющего личность (Часть вторая)
		/// </summary>
		public string SeriesPart2 { get; set; }

		/// <summary>
		/// Номер документа, удостоверяющего личность
		/// </summary>
		public string SerialNumber { get; set; }

		/// <summary>
		/// Дата выдачи документа, удостоверяющего личность
		/// </summary>
		public DateTime? ReceiptDate { get; set; }

		/// <summary>
		/// Код подразделения, выдавшего документ, удостоверяющий личность
		/// </summary>
		public string GivenOutCode { get; set; }

		/// <summary>
		/// Наименование подразделения, выдавшего документ, удостоверяющий личность
		/// </summary>
		public string GivenOutDepartmentName { get; set; }
	}
}
