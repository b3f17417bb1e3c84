/*
 * Two commands open dialogs over the current exchange document: one adds a comment and one changes
 * its status. Each passes its work to the errors handler service's CreateAction, together with a
 * name, a caption and failure text, and invokes the returned action at once. The work puts the
 * document into the module environment, sets the history record to view to a factory returning
 * null, raises a dialog host and navigates its region to the target view. CanChangeStatus enables
 * the status change only for documents that are not ready to send and whose IsDocument flag is
 * false.
 */
using LANBEREL.Repository.Constants;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer;
using System.Reflection;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.WPF;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel
    {
        private void OnAddComment()
        {
            _errorsHandlerService.CreateAction(this, "OnAddComment", "Добавление комментария", "Не удалось добавить комментарий", () =>
            {
                // The first delegate only allows the dialog to be closed; the second does the
                // work.
                CanCloseDialog = true;
            }, () =>
            {
                // Both parameters are set before navigation, so they are in place when the comment
                // view is reached; HistoryRecordToView gets a factory that returns null rather
                // than a record.
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.HistoryRecordToView, () => null);
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.DetailedExchange, _document);
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, ViewNames.ExchangeCommentView);
            })();
        }

        private void OnChangeStatus()
        {
            _errorsHandlerService.CreateAction(this, "OnChangeStatus", "Смена статуса", "Не удалось сменить статус", () =>
            {
                CanCloseDialog = true;
            }, () =>
            {
                // Same setup as in OnAddComment, with the status view as the target.
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.HistoryRecordToView, () => null);
                _moduleEnvironment.AddParameter(ModuleEnvironmentParams.DetailedExchange, _document);
                var host = _hostFactory.CreateHost();
                DialogRequest.Raise(host);
                _regionManager.RequestNavigate(host.RegionName, ViewNames.ChangeExchangeStatusView);
            })();
        }

        private bool CanChangeStatus()
        {
            return !IsReadyToSend(_document)
                    && !_document.IsDocument;
        }
    }
}
