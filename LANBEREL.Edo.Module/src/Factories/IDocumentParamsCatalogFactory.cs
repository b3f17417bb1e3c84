using System.Collections.Generic;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Edo.Module.Factories
{
    /// <summary>
    /// Builds the parameter catalogs that printed and rendered document forms read their values
    /// from.
    /// </summary>
    public interface IDocumentParamsCatalogFactory
    {
        /// <summary>
        /// Создает каталог параметров <see cref="IDocument"/>
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="catalog">Каталог параметров</param>
        /// <param name="selectedYear">Выбранный год для документа</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, int? selectedYear);

        /// <summary>
        /// Создает каталог параметров <see cref="IDocument"/>
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="contractingParty">Организация</param>
        /// <param name="document">Документ</param>
        /// <param name="signatures">Список подписей</param>
        /// <param name="catalog">Каталог параметров</param>
        /// <param name="selectedYear">Выбранный год для документа</param>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IContractingParty contractingParty,
            IEdoExchangeMember document, IEnumerable<ISignature> signatures, IParamsCatalog<object> catalog = null, int? selectedYear = null);

        /// <summary>
        /// Добавляет в каталог параметров список не считавшихся ранее подписей
        /// </summary>
        /// <param name="document">Документ, содержащий дополнительные подписи</param>
        /// <param name="catalog">Каталог для заполнения</param>
        /// <param name="areThrowingCustomer">Признак того, что подписи используются для рендеринга печатной формы</param>
        void AddAdditionalSignToCatalog(IDocument document, IParamsCatalog<object> catalog, bool areThrowingCustomer = false);
    }
}
