namespace LANBEREL.Pribevio.DAL.Builders
{
    using System;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.DAL.Builders;

    /// <summary>
    /// Интерфейс построителя обмена
    /// </summary>
    public interface IDocumentExchangeBuilder
    {
        /// <summary>
        /// Вызов построения сущности с учетом даты создания
        /// </summary>
        /// <param name="creationDate">
        /// Дата создания
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        IDocumentExchangeBuilder CreationDate(DateTime creationDate);

        /// <summary>
        /// Вызов построения сущности с учетом связанного соединения
        /// </summary>
        /// <param name="relatedConnection">
        /// Связанное соединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        IEntityBuilder<IDocumentExchange> ForConnection(IConnection relatedConnection);
    }
}
