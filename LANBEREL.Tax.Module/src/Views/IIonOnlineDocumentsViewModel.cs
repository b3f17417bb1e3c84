using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Описывает функционал модели представления принтной формы
    /// </summary>
    public interface IIonOnlineDocumentsViewModel : IWithCommandsViewModel, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Возвращает и задает список выбранных документов
        /// </summary>
        IList ChoisedReports { get; set; }
        /// <summary>
        /// Возвращает и задает список принтных форм
        /// </summary>
        IEnumerable<IIonOnlineReport> Reports { get; set; }
        /// <summary>
        /// Возвращает значение, что список пуст
        /// </summary>
        bool ReportsIsEmpty { get; }

        /// <summary>
        /// Возвращает запрос UI.
        /// </summary>
        UserDialogRequest UserRequest { get; }

        #region INavigationPathContainer Members

        /// <summary>
        /// Получить значения навигационного пути
        /// </summary>
        NavigationPathInfo NavigationPathInfo { get; }

        #endregion
    }
}
