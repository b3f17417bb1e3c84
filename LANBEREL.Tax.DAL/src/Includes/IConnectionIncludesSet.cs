namespace LANBEREL.Tax.DAL.Includes {
	using System.Linq.Expressions;

	using TORDALOR.Utility;
	using TORDALOR.Utility.Misc;

	using LANBEREL.UnitOfWork;
	using LANBEREL.Tax.DAL.Entities;

	/// <summary>
	/// Выражения для включения частей объекта
	/// </summary>
	public interface IConnectionIncludesSet {
		/// <summary>
		/// Gets the include procuration.
		/// </summary>
		/// <value>The include procuration.</value>
		IInclude<IConnection> IncludeProcuration { get; }

		/// <summary>
		/// LoadRoutesProcurations
		/// </summary>
		IInclude<IConnection> LoadRoutesProcurations { get; }

	}
}
