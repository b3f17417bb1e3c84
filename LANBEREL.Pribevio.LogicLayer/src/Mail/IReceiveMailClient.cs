namespace LANBEREL.Pribevio.LogicLayer.Mail
{
    using System;
    using System.IO;

    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Интерфейс клиента приема писем
    /// </summary>
    public interface IReceiveMailClient : IDisposable
    {
        /// <summary>
        /// Операция проверят, есть ли новые ожидающие обработки письма
        /// </summary>
        /// <param name="email">Email, для которого выполняется проверка наличия писем</param>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <returns>True - если ожидают обработки новые письма; False - если нет новых писем для обработки</returns>
        bool HaveNewMessages(string email, string thumbprint);

        /// <summary>
        /// Операция выполняет получение колисества писем, ожидающих обработку
        /// </summary>
        /// <param name="email">Email, для которого выполняется проверка наличия писем</param>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <returns>Количество писем, ожидающих обработки</returns>
        int GetNewMessagesCount(string email, string thumbprint);

        /// <summary>
        /// Признак того, что клиент поддерживает загрузку текущего письма.
        /// </summary>
        bool SupportsDownload { get; }

        /// <summary>
        /// Операция выполняет инициализацию идентификатора передачи информации от сервера
        /// </summary>
        /// <param name="transferId">Идентификатор передачи информации</param>
        void SetTransfer(long transferId);

        /// <summary>
        /// Операция выполняет получение идентификаторов передачи для информации клиента
        /// </summary>
        /// <returns>Набор идентификаторов передачи информации</returns>
        long[] GetTransfers();

        /// <summary>
        /// Операция выполняет прием сообщения
        /// </summary>
        /// <param name="data">Входящие данные</param>
        /// <param name="offset">смещение</param>
        void ReceiveMessage(Stream data, long offset);

        /// <summary>
        /// Операция выполняет аутентификацию подключения на сервере
        /// </summary>
        /// <param name="connection">Активное подключение</param>
        void Authenticate(IConnection connection);

        /// <summary>
        /// Операция возвращает состояние подключения к серверу
        /// </summary>
        bool IsAuthenticated { get; }
    }
}
