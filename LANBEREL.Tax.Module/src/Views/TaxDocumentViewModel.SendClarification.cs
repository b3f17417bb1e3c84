/*
 * Starts a clarification by turning a copy of the current document into a new document from a
 * template. OnSendClarification freezes the view, then on a worker task switches to
 * NewFromTemplate and copies the stored document with its included parts. It makes the top-level
 * copy current and reconfigures commands, included documents and bound properties, then builds a
 * form renderer from the copy's content and waits for it. A continuation installs the renderer and
 * unfreezes the view on the UI thread, unless the failure delegate has cancelled the token source.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LANBEREL.Repository.Constants;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.LogicLayer.Enums;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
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
        private void OnSendClarification()
        {
            _freezeIndeicator.Freeze();
            // Its token goes to StartNew and the failure delegate cancels it; this is how the
            // continuation learns that the first stage failed.
            var cancellationTokenSource = new CancellationTokenSource();
            Task.Factory.StartNew(_errorsHandlerService.CreateFunction(this, "OnSendClarification", "Отправка уточнения", "Возникла ошибка при отправке уточнения. Начало", () =>
            {
                cancellationTokenSource.Cancel();
                CanCloseDialog = true;
                return null;
            }, () =>
            {
                // Set before ConfigureIncludedDocuments and CreateRenderer, which both read the
                // view mode.
                _viewMode = ViewMode.NewFromTemplate;
                var arguments = new TaxDocumentQueryParam { Identifiers = new[] { _document.Identifier.ToString() } };
                Task<IFormRenderer> rendererCreatingTask;
                // This scope is Required, unlike the RequiresNew scopes used by the loading code.
                using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.Required))
                {
                    var documentsInfos = _dalFacade.Repositories.DocumentRepository.Query(arguments).FirstOrDefault();
                    var copiedDocuments = _documentCopierBuilder.SetCopierForDocument(documentsInfos).Done();
                    // Exactly one copy must lack a TopDocument, or Single throws; the copies that
                    // have one become the included documents.
                    _document = copiedDocuments.Single(d => d.TopDocument.IsNull());
                    _document.Viewed = true;
                    var includedDocuments = copiedDocuments.Where(d => !d.TopDocument.IsNull());
                    ConfigureCommandsForDocument();
                    ConfigureIncludedDocuments(includedDocuments);
                    RaiseProperties();
                }
                // Runs after the scope is disposed, with _formInfo and _catalog as they were set
                // up for the original document.
                rendererCreatingTask = _formRendererFactory.CreateRenderer(_formInfo, _catalog, _viewMode, _document.Content.ReadAllBytes());
                // The worker thread blocks until the renderer exists; its result becomes the task
                // result handed to the continuation.
                Task.WaitAll(rendererCreatingTask);
                return rendererCreatingTask.Result;
            }), cancellationTokenSource.Token)
                .ContinueWith(t =>
                {
                    // A failure handled inside the wrapper may still let the task finish normally
                    // with a null result, so the token's own flag is checked as well as
                    // IsCanceled.
                    if (t.IsCanceled || cancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }

                    // The second stage runs on the UI thread with its own error wrapper.
                    _dispatcherService.ExecuteInUIThread(_errorsHandlerService.CreateAction(this, "OnSendClarification", "Отправка уточнения", "Возникла ошибка при отправке уточнения. Продолжение", () =>
                    {
                        CanCloseDialog = true;
                    }, () =>
                    {
                        SetRenderer(t.Result);
                        _freezeIndeicator.UnFreeze();
                    }));
                });
        }
    }
}
