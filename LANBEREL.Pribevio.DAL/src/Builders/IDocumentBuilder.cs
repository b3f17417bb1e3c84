namespace LANBEREL.Pribevio.DAL.Builders
{
    using System;
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Pribevio.Repository.Enums;
    using LANBEREL.Repository.DAL.Builders;
    using LANBEREL.Repository.DAL.Entities;

    /// <summary>
    /// Интерфейс построитель документа
    /// </summary>
    public interface IDocumentBuilder
    {
        /// <summary>
        /// Вызов построения сущности с учетом типа документа и его версии
        /// </summary>
        /// <param name="type">
        /// Тип
        /// </param>
        /// <param name="version">
        /// Версия
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        IDocumentBuilder SetTypeAndVersion(DocumentType type, string version);

        /// <summary>
        /// Вызов построения сущности с учетом связанного соединения
        /// </summary>
        /// <param name="relatedConnection">
        /// Связанное соединение
        /// </param>
        /// <returns>
        /// Построитель
        /// </returns>
        IDocumentBuilder ForConnection(IConnection relatedConnection);

        /// <summary>
        /// Вызов построения сущности с учетом даты создания
        /// </summary>
        /// <param name="creationDate">
        /// Дата создания
        /// </param>
        /// <returns>
        /// построитель
        /// </returns>
        IEntityBuilder<IDocument> CreationDate(DateTime creationDate);
    }
}
