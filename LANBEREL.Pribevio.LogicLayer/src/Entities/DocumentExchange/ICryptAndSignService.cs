namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    using LANBEREL.Pribevio.DAL.Entities;
    using LANBEREL.Repository.ProgressReport;

    /// <summary>
    /// Интерфейс для работы с подписью
    /// Объект выполняет проверку документа и управление шифрованием/подписью, 
    /// может добавлять все нужные компоненты в MIME
    /// </summary>
    public interface ICryptAndSignService
    {
        /// <summary>
        /// Операция выполняет процесс подписи и шифрования документа
        /// </summary>
        /// <param name="documentExchange">Документ, который следует подписать</param>
        /// <param name="notifier">Объект для уведомление пользователя о прогрессе работ</param>
        /// <returns>true - подпись и шифрование прошло успешно, false - подпись и шифрование не прошли</returns>
        bool SignAndCrypt(IDocumentExchange documentExchange, IProgressReport notifier);
    }
}
