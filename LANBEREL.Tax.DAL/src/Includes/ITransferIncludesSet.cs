namespace LANBEREL.Tax.DAL.Includes {
	using System.Linq.Expressions;

	using TORDALOR.Utility;
	using TORDALOR.Utility.Misc;

	using LANBEREL.UnitOfWork;
	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Enums;

	/// <summary>
	/// Выражения для включения частей объекта
	/// </summary>
	public interface ITransferIncludesSet {
		/// <summary>
		/// Включить содержимое
		/// </summary>
		IInclude<ITransfer> IncludeContent { get; }

	}
}
