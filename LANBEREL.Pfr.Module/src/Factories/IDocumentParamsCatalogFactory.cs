using System.Collections.Generic;
using LANBEREL.FormInfrastructure;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Utility.Collections;
using ITransaction = LANBEREL.Pfr.DAL.Entities.ITransaction;

namespace LANBEREL.Pfr.Module.Factories
{

    /// <summary>
    /// Four overloads of one operation, differing only in whether signatures and a transaction are
    /// passed; each gets a connection, a document, a view mode and a catalog, and returns the
    /// filled catalog.
    /// </summary>
    public interface IDocumentParamsCatalogFactory
    {
        /// <summary>
        /// Формирование каталога параметров, используемых при создании документа через форму
        /// </summary>
        /// <param name="connection">Настройки подключения</param>
        /// <param name="document">Документ</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        /// <param name="catalog">Каталог параметров</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode, IParamsCatalog<object> catalog);

        /// <summary>
        /// Формирование каталога параметров, используемых при создании документа через форму
        /// </summary>
        /// <param name="connection">Настройки подключения</param>
        /// <param name="document">Документ</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        /// <param name="catalog">Каталог параметров</param>
        /// <param name="signs">Подписи для заполнения в форме при печати или просмотра документа</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode, IParamsCatalog<object> catalog, IEnumerable<ISignature> signs);

        /// <summary>
        /// Формирование каталога параметров, используемых при создании документа через форму
        /// </summary>
        /// <param name="connection">Настройки подключения</param>
        /// <param name="document">Документ</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        /// <param name="catalog">Каталог параметров</param>
        /// <param name="signs">Подписи для заполнения в форме при печати или просмотра документа</param>
        /// <param name="transaction">Транзакция</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode, IParamsCatalog<object> catalog, IEnumerable<ISignature> signs, ITransaction transaction);

        /// <summary>
        /// Формирование каталога параметров, используемых при создании документа через форму
        /// </summary>
        /// <param name="connection">Настройки подключения</param>
        /// <param name="document">Документ</param>
        /// <param name="viewMode">Режим просмотра документа</param>
        /// <param name="catalog">Каталог параметров</param>
        /// <param name="transaction">Транзакция</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IDocument document, ViewMode viewMode, IParamsCatalog<object> catalog, ITransaction transaction);

        
    }
}
