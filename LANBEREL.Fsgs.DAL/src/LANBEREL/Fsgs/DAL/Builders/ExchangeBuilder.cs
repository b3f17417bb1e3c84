using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Repository.DAL.Builders;

namespace LANBEREL.Fsgs.DAL.Builders
{
    /// <summary>
    /// Строитель объектов обмена.
    /// </summary>
    public class ExchangeBuilder : BaseEntityBuilder<IDocumentExchange>, IDocumentExchangeBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ExchangeBuilder" />.
        /// </summary>
        /// <param name="exchange">Обмен.</param>
        public ExchangeBuilder(IDocumentExchange exchange)
            : base(exchange)
        {
        }
    }
}
