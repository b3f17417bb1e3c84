using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Фабричный метод для создания объекта интерфейса <see cref="ICertificateBoxViewModel"/>.
    /// </summary>
    public interface ICertificateBoxFactory
    {
        #region Public methods

        /// <summary>
        ///  Создает объект интерфейса <see cref="ICertificateBoxViewModel"/>.
        /// </summary>
        /// <returns>Объект интерфейса <see cref="ICertificateBoxViewModel"/></returns>
        ICertificateBoxViewModel CreateCertificateBox();

        /// <summary>
        /// Создает объект интерфейса <see cref="ICertificateBoxViewModel"/> с настройками
        /// по отпечатку сертификата и типу справочника.
        /// </summary>
        /// <param name="thumbprint">Отпечаток сертификата</param>
        /// <param name="storeType">Тип справочника сертификатов</param>
        /// <returns>Объект интерфейса <see cref="ICertificateBoxViewModel"/></returns>
        ICertificateBoxViewModel CreateCertificateBox(string thumbprint, StoreType storeType);

        #endregion
    }
}
