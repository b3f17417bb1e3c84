using System.Collections.Generic;
using System.ComponentModel;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Services
{
    /// <summary>
    /// Интерфейс модели представления для диалогового окна
    /// выбра серификата из хранилища.
    /// </summary>
    public interface ICertificateStoreViewModel : IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        #region Public properties
      
        /// <summary>
        /// Тип выбранного справочника сертификатов
        /// </summary>
        StoreType StoreType { get; set; }

        /// <summary>
        /// Выбранный сертификат.
        /// </summary>
        CertStoreAdapter SelectedCertificate { get; set; }

        /// <summary>
        /// Коллекция всех сертификатов выбранного справочника
        /// </summary>
        IEnumerable<CertStoreAdapter> CertificateInfoStore { get; }

        /// <summary>
        /// Показывать ли валидные(для BackEND) сертификаты
        /// </summary>
        bool ShowValidCertificates { set; }

        /// <summary>
        /// Ключ для фильтра сертификатов по Subject.CN
        /// </summary>
        string FilterKey { get; set; }

        #endregion
    }
}
