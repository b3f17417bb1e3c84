using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Utility.Collections;

namespace LANBEREL.Fsrar.Module.Factories
{
    /// <summary>
    /// Фабрика каталогов документа
    /// </summary>
    public interface IDocumentParamsCatalogFactory
    {
        /// <summary>
        /// Метод создает на базе указанного каталога новый с параметрами документа
        /// </summary>
        /// <param name="connection">Подключение</param>
        /// <param name="catalog">Каталог, на базе которого создается новый но с параметрами документа</param>
        /// <param name="document">Документ</param>
        /// <returns>Каталог с параметрами документа</returns>
        IParamsCatalog<object> CreateCatalog(IConnection connection, IParamsCatalog<object> catalog, IDocument document);
    }
}
