namespace LANBEREL.Edo.DAL.Specifications
{
    /// <summary>
    /// Представляет набор локализаторов.
    /// </summary>
    public interface ISpecificationsSets
    {
        /// <summary>
        /// Набор маркеров для поиска обмена документами.
        /// </summary>
        IDocumentExchangeSpecificationSet DocumentExchangeSpecifications { get; }

        /// <summary>
        /// Набор спецификаций для поиска сообщений
        /// </summary>
        IMessageSpecificationSet MessageSpecifications { get; }
    }
}
