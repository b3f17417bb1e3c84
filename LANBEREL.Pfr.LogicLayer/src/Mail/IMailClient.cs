using LANBEREL.Pfr.LogicLayer.Mail.Utility;
using System;
using LANBEREL.Pfr.DAL.Entities;

namespace LANBEREL.Pfr.LogicLayer.Mail
{
    /// <summary>
    /// Клиент обмена сообщениями
    /// </summary>
    public interface IMailClient
    {
        /// <summary>
        /// Проверить наличие новых сообщений
        /// </summary>
        /// <returns></returns>
        bool CheckNewMessages(bool needLog = true);

        ///<summary>
        /// Получить количество новых писем
        ///</summary>
        ///<returns></returns>
        int GetNewMessagesCount();

        ///<summary>
        /// Осталось для выгрузки сообщений
        ///</summary>
        int UnHandledMessagesCount { get; }

        /// <summary>
        /// Выгрузить обмен
        /// </summary>
        /// <param name="exchange"></param>
        int Send(IDocumentExchange exchange, Action afterSend = null);

        /// <summary>
        /// Выгрузить обмен порциями
        /// </summary>
        /// <param name="exchange"></param>
        int Send(IDocumentExchange exchange, int limit, Action afterSend = null);

        /// <summary>
        /// Загрузить новый обмен
        /// </summary>
        int Receive(Action afterReceive = null, bool checkNewMessagesBeforeReceive = true);
        
        /// <summary>
        /// Загрузить новые обмены порциями
        /// </summary>
        int Receive(int limit, Action afterReceive = null, bool checkNewMessagesBeforeReceive = true);

        /// <summary>
        /// Описание клиента обмена сообщениями
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Остановить обмен
        /// </summary>
        void Halt();

        /// <summary>
        /// Прерван ли обмен
        /// </summary>
        bool IsHalt { get; }

        /// <summary>
        /// Информирует об ошибках при отправке
        /// </summary>
        event EventHandler<MailLogEventArgs> MailLog;
    }
}
