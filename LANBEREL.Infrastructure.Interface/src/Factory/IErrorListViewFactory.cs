using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Factory
{
	/// <summary>
	/// Фабрика для создания представления списка проблемных документов
	/// </summary>
	public interface IErrorListViewFactory
	{
		/// <summary>
		/// Получить представление ProblemListView
		/// Используется в НАВИГАЦИИ.
		/// </summary>
		/// <param name="forCompany">Компания</param>
		/// <param name="connectionsIdentifiers">Идентификаторы подключений</param>
		/// <param name="module">Идентификатор подключения модуля, по которому запросить данные. 
		/// Выполняется объединение подключений из модуля, и для статистики передается идентификатор модуля.</param>
        /// <param name="navigationPath">Путь к элементу навигации</param>
		/// <returns>Представление ProblemListView</returns>
        object GetErrorsView(ICompany forCompany, IEnumerable<string> connectionsIdentifiers, ModuleType? module, string navigationPath);
	}
}
