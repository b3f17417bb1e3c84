namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.IO;

    /// <summary>
    /// Прокси-сущность транзакции для ленивой загрузки
    /// </summary>
    public class ProxyTransactionEntity : AbstractTransaction
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProxyTransactionEntity"/>.
        /// </summary>
        /// <param name="fillMime">
        /// Действие по заполнению Mime-контента
        /// </param>
        /// <param name="fillPackage">
        /// Действие по заполнению контента пакета
        /// </param>
        public ProxyTransactionEntity(Action<Stream> fillMime, Action<Stream> fillPackage)
            : base(fillMime, fillPackage)
        {
        }
    }
}
