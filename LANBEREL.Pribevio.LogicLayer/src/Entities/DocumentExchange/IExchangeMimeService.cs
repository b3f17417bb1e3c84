namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Служба для работы с MIME в обмене
    /// </summary>
    public interface IExchangeMimeService
    {
        /// <summary>
        /// Выполнить построение Mime для выгрузки
        /// </summary>
        /// <param name="documentExchange">документ, по которым следует собрать MIME</param>
        void BuildMime(IDocumentExchange documentExchange);
    }
}
