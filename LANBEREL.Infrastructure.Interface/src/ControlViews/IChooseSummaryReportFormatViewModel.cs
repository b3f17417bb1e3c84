/*
 * Contract for a view model that offers a summary report format choice for a set of documents. A
 * caller first passes the documents to Configure. InfoDialogMessage carries a message dialog
 * request to the view, and the base interfaces add commands and change notifications.
 */
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Infrastructure.Interface.Entities;
using System.Collections.Generic;
using System.ComponentModel;

namespace LANBEREL.Infrastructure.Interface.ControlViews
{
    public interface IChooseSummaryReportFormatViewModel : IWithCommandsViewModel, IViewModel, INotifyPropertyChanged, INotifyCanCloseChanged
    {
        /// <summary>
        /// Диалог на сообщение
        /// </summary>
        UserDialogRequest InfoDialogMessage { get; }

        /// <summary>
        /// Конфигурирование ViewModel
        /// </summary>
        /// <param name="documents">Документы для отображения</param>
        void Configure(IEnumerable<DocumentInfoForReport> documents);
    }
}
