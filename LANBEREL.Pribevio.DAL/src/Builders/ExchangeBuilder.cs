namespace LANBEREL.Pribevio.DAL.Builders
{
    using System;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Построитель обмена
    /// </summary>
    public class ExchangeBuilder : BaseEntityBuilder<IDocumentExchange>, IDocumentExchangeBuilder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ExchangeBuilder"/>.
        /// </summary>
        public ExchangeBuilder(IDocumentExchange exchange)
            : base(exchange)
        {
        }

        #region IDocumentExchangeBuilder реализация

        /// <summary>
        /// Вызов построения сущности с учетом даты создания
        /// </summary>
        /// <param name="creationDate">
        /// Дата создания
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        public IDocumentExchangeBuilder CreationDate(DateTime creationDate)
        {
            // The builder method is named CreationDate, but it sets the exchange's CreateDate
            // property.
            _entity.CreateDate = creationDate;
            return this;
        }

        /// <summary>
        /// Вызов построения сущности с учетом связанного соединения
        /// </summary>
        /// <param name="relatedConnection">
        /// Связанное соединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        public IEntityBuilder<IDocumentExchange> ForConnection(IConnection relatedConnection)
        {
            // The connection object itself is stored, not just its identifier. The return type is
            // IEntityBuilder<IDocumentExchange>, so CreationDate must be chained before this call.
            _entity.Connection = relatedConnection;
            return this;
        }
        #endregion  
    }
}
