using System;
using System.IO;

namespace LANBEREL.Tax.LogicLayer.MailExchange
{
    /// <summary>
    /// Клиент обмена почтовыми сообщениями.
    /// </summary>
    public interface IMailClient: IDisposable
    {
        /// <summary>
        /// Проверяет наличие новых сообщений для POP3.
        /// </summary>
        /// <returns><b>true</b> - есть непрочитанные письма, <b>otherwise</b> - иначе.</returns>
        bool HaveNewMessages();

        /// <summary>
        /// Возвратить количество новых сообщений.
        /// </summary>
        int GetNewMessagesCount();

        /// <summary>
        /// Начать процесс отпавки очередного пакета сообщений.
        /// </summary>
        /// <param name="remoteTransferId">Идентификатор сообщения.</param>
        /// <returns>Идентификатор передачи. Переыается в следующие вызовы.</returns>
        long StartSend(long remoteTransferId);

        /// <summary>
        /// Отправить одно сообщение.
        /// </summary>
        /// <param name="remoteTransferId">Идентификатор сообщения.</param>
        /// <param name="from">Электронный адрес отпраителя.</param>
        /// <param name="to">Электронный адрес получателя.</param>
        /// <param name="message">Соержимое сообщения.</param>
        void Send(long remoteTransferId,string from, string to, Stream message);

        /// <summary>
        /// Завершить отправку сообщений.
        /// </summary>
        /// <param name="remoteTransferId">Идентификатор сообщения.</param>
        void CompleteSend(long remoteTransferId);


        /// <summary>
        /// Начать получение новых сообщений.
        /// </summary>
        /// <returns>Идентификаторы полученных сообщений.</returns>
        long [] StartReceive();

        /// <summary>
        /// Получить очередное сообщение.
        /// </summary>
        /// <param name="transferId">Идентификатор передачи. Возвращается из <see cref="StartReceive"/> метода.</param>
        /// <param name="message">Поток, в который записывается сообщение.</param>
        /// <param name="isHalted">Функция, отображающая необходимость досрочного прекращения передачи.</param>
        void Receive(long transferId, Stream message, Func<bool> isHalted);

        /// <summary>
        /// Завершить передачую.
        /// </summary>
        /// <param name="transferId">Идентификатор передачи. Возвращается из <see cref="StartReceive"/> метода.</param>
        void CompleteReceive(long transferId);

        /// <summary>
        /// Отображаемое имя получателя.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Завершает сеанс ввода-вывода.
        /// </summary>
        void Close();

    }
}
