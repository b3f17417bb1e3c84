using System;
using System.IO;

namespace LANBEREL.Edo.LogicLayer.Mail
{
    /// <summary>
    /// Sending follows the order StartSend, Send, CompleteSend, and receiving follows StartReceive,
    /// Receive, CompleteReceive, each with the same transfer identifier.
    /// </summary>
    public interface IMailClient : IDisposable
    {
        /// <summary>Закрыть подключение к почте</summary>
        void Close();

        /// <summary>Начать процесс отправки</summary>
        /// <param name="remoteTransferId">Идентификатор передачи</param>
        /// <returns>Возвращает айди уже отправленного блока (чтобы не нагружать сеть посылая его зановой)</returns>
        long StartSend(long remoteTransferId);

        /// <summary>Отправить сообщение</summary>
        /// <param name="remoteTransferId">Идентификатор передачи в отправке</param>
        /// <param name="message">Сообщение</param>
        void Send(long remoteTransferId, Stream message);

        /// <summary>Завершить процесс отправки</summary>
        /// <param name="remoteTransferId">Идентификатор передачи в отправке</param>
        void CompleteSend(long remoteTransferId);

        /// <summary>Проверить наличие новых сообщений</summary>
        /// <returns>Возвращает true, если есть новые сообщения</returns>
        bool HaveNewMessages();

        /// <summary>Получить количество новых сообщений</summary>
        /// <returns>Количество новых сообщений</returns>
        int GetNewMessagesCount();

        /// <summary>Начать процесс получения новых сообщений</summary>
        /// <returns>Возвращает идентификаторы передач новых сообщений</returns>
        /// <param name="checkHaveNewMessages">Проверять ли наличие новых сообщений перед получением списка идентификаторов передач</param>
        long[] StartReceive(bool checkHaveNewMessages = true);

        /// <summary>Получить сообщение</summary>
        /// <param name="transferId">Идентификатор передачи, чьё сообщение нужно получить</param>
        /// <param name="message">Сообщение</param>
        void Receive(long transferId, Stream message);

        /// <summary>Завершить процесс получения новых сообщений</summary>
        /// <param name="transferId">Идентификатор передачи, чьё сообщение нужно получить</param>
        void CompleteReceive(long transferId);
    }
}
