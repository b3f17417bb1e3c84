using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Factory
{
    /// <summary>
    /// Интерфейс фабрика для списка непроцессированных сообщений
    /// </summary>
    public interface INotProcessedListViewFactory
    {
        /// <summary>
        /// Получить представление списка непроцессированных сообщений
        /// </summary>
        /// <param name="forCompany">Компания</param>
        /// <param name="connectionsIdentifiers">Идентификаторы подключений</param>
        /// <param name="module">Идентификатор подключения модуля, по которому запросить данные. 
        /// Выполняется объединение подключений из модуля, и для статистики передается идентификатор модуля.</param>
        /// <param name="navigationPath">Путь к элементу навигации</param>
        /// <returns>Объект представления списка непроцессированных сообщений</returns>
        object GetNotProcessedView(ICompany forCompany, IEnumerable<string> connectionsIdentifiers, ModuleType? module, string navigationPath);
    }
}
