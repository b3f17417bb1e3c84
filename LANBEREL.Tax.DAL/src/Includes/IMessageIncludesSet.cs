namespace LANBEREL.Tax.DAL.Includes {
	using System.Linq.Expressions;

	using TORDALOR.Utility;
	using TORDALOR.Utility.Misc;

	using LANBEREL.UnitOfWork;
	using LANBEREL.Tax.DAL.Entities;

	/// <summary>
	/// Выражения для включения частей объекта
	/// </summary>
	public interface IMessageIncludesSet {
		
		/// <summary>
		/// Данные для формы
		/// </summary>
		/// <value>The include content.</value>
		IInclude<IMessage> IncludeContent { get; }

		/// <summary>
		/// Включить архивные файлы
		/// </summary>
		/// <value>The archived content.</value>
		IInclude<IMessage> IncludeArchivedContent { get; }

	}
}
