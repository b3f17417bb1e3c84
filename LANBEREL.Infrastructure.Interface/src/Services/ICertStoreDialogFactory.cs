using System;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Фабричный интерфейс для диалоговых окон справочника сертификатов.
    /// </summary>
    public interface ICertStoreDialogFactory
    {
        #region Public methods

        /// <summary>
        /// Фабричный метод для создания диалогового окна.
        /// </summary>
        /// <param name="storeType">Тип справочника сертификатов.</param>
        /// <param name="continueWith">Действие выполняемое после выбора сертификата.</param>
        /// <returns>Объект диалогового окна.</returns>
        IView<ICertificateStoreViewModel> Create(StoreType storeType, Action<X509Certificate2> continueWith);

        #endregion
    }
}
