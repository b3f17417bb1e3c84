namespace LANBEREL.Tax.DAL.Includes {
	using System.Linq.Expressions;

	using TORDALOR.Utility;
	using TORDALOR.Utility.Misc;

	using LANBEREL.UnitOfWork;
	using LANBEREL.Tax.DAL.Entities;

	/// <summary>
	/// Предоставляет доступ к наборам включений
	/// </summary>
	public interface IIncludesSets {
		
		/// <summary>
		/// Наборы включений, связанные с документами
		/// </summary>
		IDocumentIncludesSet DocumentIncludes { get; }

		/// <summary>
		/// Наборы включений, связанные с отправками
		/// </summary>
		ITransferIncludesSet TransferIncludes { get; }

		/// <summary>
		/// Наборы включений, связанные с сообщениями
		/// </summary>
		IMessageIncludesSet MessageIncludes { get; }

		/// <summary>
		/// Наборы включений по подключениям
		/// </summary>
		IConnectionIncludesSet ConnectionIncludesSet { get; }

	}
}
