using System.Collections.Generic;
using LANBEREL.Pribevio.DAL.Builders;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.DAL.Repositories
{
    /// <summary>
    /// Задает поведение репозитория для объектов с интерфейсом <see cref="IDocument"/>
    /// </summary>
    public interface IDocumentRepository 
        : IQueryObjectRepository<IDocument, IDocumentBuilder, PribevioDocumentQueryParam>
    {
        /// <summary>
        /// Создает новый документ, соответствующий мигрированной отчетности
        /// </summary>
        /// <returns>Инициализатор объекта, имеющего интерфейс <see cref="IDocument"/></returns>
        IDocumentBuilder CreateNewExternalMigrated();

        /// <summary>
        /// Извлекает из БД идентификаторы документов, которые уже присутствуют в базе данных, среди 
        /// коллекции переданных идентификаторов. Фактически служит для фильтрации уже загруженных из коробки транспорта документов
        /// </summary>
        /// <param name="identifiers">Коллекция идентификаторов-кандидатов, попавших под подозрение о наличии в БД</param>
        /// <returns>Коллекция идентификаторов, уже присутствующих в БД</returns>
        IEnumerable<string> GetExistingIdentifiers(IEnumerable<string> identifiers);

        /// <summary>
        /// Takes one document and returns a boolean answer about its session. The query side of
        /// this repository uses PribevioDocumentQueryParam.
        /// </summary>
        bool SessionIsChanged(IDocument document);
    }
}
