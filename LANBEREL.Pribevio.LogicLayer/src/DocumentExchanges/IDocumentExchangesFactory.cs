namespace LANBEREL.Pribevio.LogicLayer.DocumentExchanges
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Интерфейс для фабрики создателей обменов
    /// </summary>
    public interface IDocumentExchangesFactory
    {
        /// <summary>
        /// Создание обмена для документа
        /// </summary>
        /// <param name="document">документ, для которого надо создать обмен</param>
        /// <returns>Возвращает обмен связанный с документом</returns>
        IDocumentExchange CreateForDocument(IDocument document);
    }
}
