namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Фабрика для создания объекта, который умеет собирать упаковки для транзакций
    /// </summary>
    public interface IPackageBuildFactory
    {
        /// <summary>
        /// Получение обработчика упакового обмена для документа
        /// </summary>
        /// <param name="document">Документ, для которого формируется упаковка</param>
        /// <param name="exchange">Обмен, для которого создается упакока</param>
        /// <returns>Объект для создания упаковки</returns>
        IPackageBuilder GetBuilderFor(IDocument document, IDocumentExchange exchange);
    }
}
