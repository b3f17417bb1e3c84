using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.InfoServiceProxy.InfoService;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Описывает требования к модели просмотра выбора организации для импорта.
    /// </summary>
    public interface ITaxCompanySelectImportViewModel : IWithCommandsViewModel, IRegionMemberLifetime,
        INotifyCanCloseChanged
    {
        /// <summary>
        /// Настраивает модель просмотра на работу.
        /// </summary>
        /// <param name="abonents">Доступные для выбора абоненты.</param>
        /// <param name="closeAction">Действие после выбора абонента.</param>
        void Configure(IEnumerable<TaxAbonentInfo> abonents, Action<TaxAbonentInfo> closeAction);

        /// <summary>
        /// Возвращает коллекцию доступных абонентов.
        /// </summary>
        ObservableCollection<TaxAbonentInfo> Abonents { get; }

        /// <summary>
        /// Возвращает или задает выбранного абонента.
        /// </summary>
        TaxAbonentInfo SelectedAbonent { get; set; }
    }
}
