namespace LANBEREL.Pribevio.LogicLayer.Entities.DocumentExchange
{
    using System.IO;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// Объявление объекта, который умеет формировать транзакции
    /// </summary>
    public interface IPackageBuilder
    {
        /// <summary>
        /// Создать упаковку для транзакции
        /// </summary>
        /// <param name="inputData">входящий документа для упаковки</param>
        /// <param name="signerCerts">Сертфикат подписанта</param>
        /// <param name="recipientCerts">сертификат(ы) получателя(ей)</param>
        /// <param name="resultPackage">Результирующий файл упаковки</param>
        void BuildPackage(Stream inputData, X509Certificate2Collection signerCerts, X509Certificate2Collection recipientCerts, Stream resultPackage);
    }
}
