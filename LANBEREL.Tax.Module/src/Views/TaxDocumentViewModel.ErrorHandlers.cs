/*
 * Holds the error and progress handlers of the document view model. One creates a dialog host and
 * navigates its region to the progress report view. The other two respond to failures by setting
 * CanCloseDialog so the open dialog may be closed, and the progress error handler also publishes
 * CloseProgressOnDocumentError with no payload.
 */
using System;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.OrgStructureInteraction;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Constants;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using LANBEREL.Utility.WPF;
using Action = System.Action;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// ViewModel Документа.
    /// </summary>
    public sealed partial class TaxDocumentViewModel : UIFreezeIndicatorViewModel, ITaxDocumentViewModel, IWithCommandsViewModel, INotifyCanCloseChanged
    {
        /// <summary>
        /// Открывает диалог с отображением прогресса операции
        /// </summary>
        private void OnDocViewErrorHandler()
        {
            var dialog = _hostFactory.CreateHost();
            // DialogRequest is raised with the host before navigating, and the navigation then
            // targets the region named by that same host.
            DialogRequest.Raise(dialog);
            _regionManager.RequestNavigate(dialog.RegionName, CommonViewNames.ProgressReportView);
        }

        /// <summary>
        /// Обработчик ошибки прогресса формирвоания документа
        /// </summary>
        private void OnProgressReportErrorHandler()
        {
            CanCloseDialog = true;
            // CanCloseDialog is set before publishing, and the event is published with a null
            // payload, so subscribers receive no error details.
            _eventAggregator.GetEvent<CloseProgressOnDocumentError>().Publish(null);
        }

        /// <summary>
        /// Обработчик ошибки обновления визуальной формы
        /// </summary>
        private void OnIosErrorActionHandler()
        {
            // Unlike the progress handler, a visual form error only unlocks dialog closing and
            // publishes no event.
            CanCloseDialog = true;
        }
    }
}
