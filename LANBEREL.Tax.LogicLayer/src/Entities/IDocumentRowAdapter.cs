using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.LogicLayer.Entities
{
	/// <summary>
	/// Интерфейc адапктера документа.
	/// </summary>
    public interface IDocumentRowAdapter : IRowAdapter
    {
        /// <summary>
        /// Документ/жалоба.
        /// </summary>
        IDocument Document { get; }

        /// <summary>
        /// Состояние документа (не просмотрен, просмотрен...).
        /// </summary>
	    StatementStatus Status { get; }
		
		/// <summary>
		/// Просмотрен ли документ в программе ЭО.
		/// </summary>
		bool Viewed { get; }
    }
}
