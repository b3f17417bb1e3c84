using System.Collections.Generic;
using System.IO;
using LANBEREL.Pfr.DAL.Enums;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Обеспечивает содержимое пакета и связь пакета с вышележащими слоями
    /// </summary>
    public interface IPackage
    {
        /// <summary>
        /// Идентификатор обмена / транзакции внутри которой идёт обмен пакетом
        /// </summary>
        string ExchangeID { get; set; }

        /// <summary>
        /// The transaction type tells how the package is handled in the exchange.
        /// </summary>
        TransactionType TransactionType { get; }

        /// <summary>
        /// All files in the package, including the special files and the description.
        /// </summary>
        IEnumerable<IPackageFile> PackageFiles { get; }

        /// <summary>
        /// Генерирует zip поток содержащий все файлы пакета
        /// </summary>
        /// <returns></returns>
        Stream GetStream();

        /// <summary>
        /// Сохраняет пакет в zip потоке
        /// </summary>
        void SaveZip(Stream stream);
    }
}
