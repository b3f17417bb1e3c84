namespace LANBEREL.Pribevio.LogicLayer.Mail
{
    using System;
    using System.IO;

    using LANBEREL.Pribevio.DAL.Entities;

    /// <summary>
    /// Интерфейс клиента отправки почты
    /// </summary>
    public interface ISendMailClient : IDisposable
    {
        /// <summary>
        /// Операция определяет размер загруженных данных
        /// </summary>
        /// <returns>Размер в байтах загруженных данных</returns>
        long GetUploadedLength();

        /// <summary>
        /// Операция выполняет инициализацию идентификатора передачи информации
        /// </summary>
        /// <param name="transferId">Идентификатор передачи информации</param>
        void SetTransfer(long transferId);

        /// <summary>
        /// Операция выполняет создание обмена
        /// </summary>
        /// <returns>Идентификатор созданного обмена</returns>
        long CreateTransfer();

        /// <summary>
        /// Операция выполняет отправку сообщения
        /// </summary>
        /// <param name="data">исходящие данные</param>
        void SendMessage(Stream data);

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
