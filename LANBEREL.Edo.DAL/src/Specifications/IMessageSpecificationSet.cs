namespace LANBEREL.Edo.DAL.Specifications
{
    #region Using

    using System;

    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Utility.Specifications;

    #endregion

    /// <summary>
    /// Представляет специфИфИкации на поиск сообщений.
    /// </summary>
    public interface IMessageSpecificationSet
    {
        /// <summary>
        /// Получить все документы с ошибками
        /// </summary>
        /// <returns>Спецификация на поиск процессов документооборотов с ошибками.</returns>
        ISpecification<IMessage> GetAllErrorMessages();

        /// <summary>
        /// Получить сообщение по идентификатору.
        /// </summary>
        /// <param name="id">Идентификатор сообщения.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IMessage> ById(Guid id);

        /// <summary>
        /// Получить сообщение по идентификатору.
        /// </summary>
        /// <param name="remoteId">Идентификатор сообщения.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IMessage> ByRemoteMessageID(long remoteId);

        /// <summary>
        /// Получить сообщения для определенного соединения.
        /// </summary>
        /// <param name="conn">Соединение.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IMessage> ReadyToSendForConnection(IConnection conn);

        /// <summary>
        /// Локализовать сообщения, сообщения к обработке.
        /// </summary>
        /// <param name="connection">Соединение.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IMessage> MessagesToProcess(IConnection connection);

        /// <summary>
        /// Локализовать сообщения, сообщения к повторной обработке.
        /// </summary>
        /// <param name="connection">Соединение.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IMessage> NeedReprocessMessages(IConnection connection);

        /// <summary>
        /// Находит коллекцию всех сообщений
        /// </summary>        
        /// <param name="connection">Соедидчение.</param>
        /// <returns>Спецификация на поиск всех сообщений.</returns>
        ISpecification<IMessage> GetAllForProcessing(IConnection connection);
    }
}
