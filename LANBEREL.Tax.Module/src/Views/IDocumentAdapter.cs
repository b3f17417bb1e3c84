using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using System;

namespace LANBEREL.Tax.Module.Views
{
	/// <summary>
	/// Row view of a sent or received document. GetAdaptedItem returns the wrapped document.
	/// </summary>
	public interface IDocumentAdapter
	{
        DateTime SendReceiveDate { get; }
	  	StatementStatus Status { get; }
	  	string Description { get; }
	  	string FileName { get; }
	 	/// <summary>
	 	/// Null when the document has no correction number.
	 	/// </summary>
	 	int? CorrectionNumber { get; }
		bool Viewed { get; set; }
		bool IsDeclaration { get; }
		IDocument GetAdaptedItem();
		/// <summary>
		/// Swaps in a reloaded copy of the document so the row reflects its current state.
		/// </summary>
		void RefreshDocument(IDocument reloadedDocument);

        /// <summary>
        /// Null when the document has no reporting year.
        /// </summary>
        int? ReportingYear { get; }
		string ReportingPeriodName { get; }

        bool IsSelected { get; set; }
        string UserLogin { get; }

        /// <summary>
        /// Признак, что у документа есть форма
        /// </summary>
        bool IsDocumentHasTheForm { get; }

        /// <summary>
        /// Флаг подсвечивания документа (для последнего измененного от контрагента)
        /// </summary>
        bool IsHighLighted { get; set; }
	}
}
