namespace LANBEREL.Pribevio.LogicLayer.Update
{
    /// <summary>
    /// Интерфейс клиента подключения для получения обновлений
    /// </summary>
    public interface IUpdatePribevioClient
    {
        /// <summary>
        /// Операция обновления сертификата ForPost
        /// </summary>
        /// <returns>Результат работы операции</returns>
        bool UpdatePostServer();

        /// <summary>
        /// Операция обновления сертификата PribevioCert
        /// </summary>
        /// <returns>Результат работы операции</returns>
        bool UpdatePribevioCert();

        /// <summary>
        /// Операция обновления сертификата ElnCert
        /// </summary>
        /// <returns>Результат работы операции</returns>
        bool UpdateElnCert();
    }
}
