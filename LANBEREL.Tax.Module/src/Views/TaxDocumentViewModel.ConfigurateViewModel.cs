/*
 * Initializes the tax document view model according to its view mode. ConfigurateViewModel first
 * loads an existing document or creates a new one. It then builds the parameter catalog and the
 * included documents from the resulting _document, _formInfo and _connection, checks that a
 * non-CEO connection may act for the company, and notifies bindings. LoadDocument reloads the
 * document with its includes in a new unit-of-work scope, marks it viewed, derives its name and
 * theme, shows the fitting attachments view and records the first opening before committing. The
 * helpers below share these fields, so the order of calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.Constants;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Tax.LogicLayer.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormParams;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.OrgStructureInteraction.Entities;
using LANBEREL.Repository.DAL;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Repositories;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Includes;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.FormInfrastructure.Forms;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.LogicLayer;
using LANBEREL.Tax.Module.Constants;
using LANBEREL.Tax.Module.Events;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Tax.Transport;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.Prism;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using Text = LANBEREL.Resources.Tax.Text;

namespace LANBEREL.Tax.Module.Views
{
    public sealed partial class TaxDocumentViewModel
    {
        /// <summary>
        /// The document step must come first: the catalog is built from _document and its route,
        /// and the included documents depend on _formInfo. A view mode outside the four listed
        /// leaves _document as it was, and only CreateNew also generates content.
        /// </summary>
        private void ConfigurateViewModel()
        {
            _logger.Log("Инициализация вью-модели документа ФНС.", Category.Info, Priority.Low);
            switch (_viewMode)
            {
                case ViewMode.View:
                case ViewMode.Edit:
                    LoadDocument();
                    break;
                case ViewMode.NewFromTemplate:
                    CreateDocument();
                    break;
                case ViewMode.CreateNew:
                    CreateDocument();
                    GenerateContent();
                    break;
            }
            ConfigurateParamsCatalog();
            ConfigureIncludedDocuments();
            // This runs after ConfigurateParamsCatalog, which may have looked up _connection.
            // Without CEO rights and without procuration info, the company must represent itself.
            // If RepresentedBy is null, ?. yields null, the INN strings differ and the exception
            // is thrown.
            if (!_connection.IsCeo && this.GetProcurationInfo().IsNull())
            {
                if (_connection.Company.InnString != _connection.Company.RepresentedBy?.InnString)
                {
                    throw new Exception(Text.NeedRepresentativeButIsNotFound);
                }
            }
            // Only NewFromTemplate is logged with the creation wording; every other mode,
            // CreateNew included, uses the opening wording.
            var s = _viewMode == ViewMode.NewFromTemplate ? "Создание" : "Открытие";
            _logger.Log(String.Format("{0} документа {1}", s, _document.OriginalName), Category.Info, Priority.Low);
            RaiseProperties();
        }

        /// <summary>
        /// Bindings re-read these six values after _document or the commands change;
        /// SendClarification calls this too.
        /// </summary>
        private void RaiseProperties()
        {
            RaisePropertyChanged(() => Commands);
            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => IsShowTheme);
            RaisePropertyChanged(() => CanWriteTheme);
            RaisePropertyChanged(() => Theme);
            RaisePropertyChanged(() => AttachmentsCount);
        }

        private void ConfigurateParamsCatalog()
        {
            // When no connection was supplied, the only available connection for the document's
            // route is taken. SingleOrDefault throws if several match, and an empty result ends in
            // the exception below.
            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                if (_connection == null)
                {
                    var connectionRepository = _dalFacade.Repositories.ConnectionRepository;
                    var arguments = new ConnectionQueryParam
                    {
                        IsAvailable = true,
                        RouteIdentifier = _document.RelatedRoute.Identifier.ToString()
                    };
                    _connection = connectionRepository.Query(arguments, _dalFacade.Includes.ConnectionIncludesSet.IncludeProcuration).SingleOrDefault();
                    if (_connection == null)
                    {
                        throw new InvalidOperationException("Не найдено доступное подключение для маршрута документа.");
                    }
                }

                // ActualData(false) is passed as a delegate, so it is not evaluated here but each
                // time the catalog calls it.
                _catalog = _paramsFactory.CreateCatalog(_connection, _document, _document.Signatures, () => ActualData(false));
            }
            // Selected workers are added after the scope closes, and only when there is at least
            // one.
            if (this._selectedWorkers != null && this._selectedWorkers.Count > 0)
            {
                _catalog.AddParameter(LANBEREL.FormInfrastructure.FormParams.FormParams.Shared.dictionaryWorkers, this._selectedWorkers);
            }
        }

        /// <summary>
        /// Uses the given includes when there is at least one, as SendClarification passes its
        /// copies; otherwise it loads them from the related documents. For the NDS form, or one of
        /// the NDS registry forms, that lists included parts, it then shows the external command
        /// with a matching header and a counter of included documents.
        /// </summary>
        private void ConfigureIncludedDocuments(IEnumerable<IDocument> includes = null)
        {
            // Reset first, so the command stays hidden unless every condition below holds.
            ExternalCommandVisible = false;
            if (includes == null
                || includes.Count() == 0)
            {
                LoadIncludedDocuments();
            }
            else
            {
                IncludedDocuments = includes;
            }

            if (_formInfo != null)
            {
                if (_formInfo.KND == NDSKnd
                    || NDSRegistriesKnd.Contains(_formInfo.KND))
                {
                    if (_formInfo.Includs.Count() != 0)
                    {
                        ExternalCommandVisible = true;
                        // The indexer adds or replaces the entry, so repeated calls do not throw
                        // on a duplicate key.
                        _commands["ExternalCommand"] = new DelegateCommand(this.HandleAddPart);
                        if (_formInfo.KND == NDSKnd)
                        {
                            CommandHeader = LANBEREL.Resources.Tax.Text.AddOrRemoveNDSDocumentPartition;
                        }
                        else
                        {
                            CommandHeader = LANBEREL.Resources.Tax.Text.AddOrRemoveNDSRegistriesDocumentPartition;
                        }
                        // For NewFromTemplate the counter is "0" whatever IncludedDocuments holds,
                        // including copies passed in.
                        if (_viewMode == ViewMode.NewFromTemplate)
                        {
                            DocCommandInfo = "0";
                        }
                        else
                        {
                            DocCommandInfo = IncludedDocuments.Count().ToString();
                        }
                    }
                }
            }
            // Commands is re-raised because the dictionary may have changed above.
            RaisePropertyChanged(() => Commands);
        }

        /// <summary>
        /// Nothing is loaded for templates or for forms without included parts. Related documents
        /// whose Knd matches any included form KND are reloaded with route, content, tax and
        /// signatures. IncludedDocuments is replaced only when at least one matched; otherwise its
        /// earlier value stays.
        /// </summary>
        private void LoadIncludedDocuments()
        {
            if (_viewMode == ViewMode.NewFromTemplate)
            {
                return;
            }
            if (_formInfo == null
                || _formInfo.Includs.Count() == 0)
            {
                return;
            }

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
            {
                var documentsRepository = _dalFacade.Repositories.DocumentRepository;
                var includeContent = _dalFacade.Includes.DocumentIncludes.IncludeContent;
                var includeRoute = _dalFacade.Includes.DocumentIncludes.IncludeRoute;
                var includeTax = _dalFacade.Includes.DocumentIncludes.IncludeTax;
                var includeSignatures = _dalFacade.Includes.DocumentIncludes.IncludeSignatures;
                var d = _document.RelatedDocuments
                    .Where(document => _formInfo.Includs.Any(f => f.KND == document.Knd))
                    .Select(document => documentsRepository.Reload(document, includeRoute.With(includeContent).With(includeTax).With(includeSignatures))).ToList();

                if (d.Count() == 0)
                {
                    return;
                }

                IncludedDocuments = d;
            }
        }

        private void LoadDocument()
        {
            _errorsHandlerService.CreateAction(this, "LoadDocument", "Загрузка документа", "Произошла ошибка при загрузке документа.",
                () =>
                {
                    CanCloseDialog = true;
                },
                () =>
                {
                    using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.RequiresNew))
                    {
                        // Tax requirements are not marked viewed here; only documents of other
                        // content types that are not yet viewed are.
                        if (!_document.Viewed && _document.ContentType != DocumentContentType.TaxRequirement)
                        {
                            SetDocumentViewed();
                        }
                        var documentsRepository = _dalFacade.Repositories.DocumentRepository;
                        // Form info and connection are detected only when they were not passed in.
                        if (_formInfo == null)
                        {
                            _formInfo = _infoFactory.DetectForm(_document);
                        }
                        if (_connection == null)
                        {
                            _connection = GetConnectionForDocument(_document);
                        }
                        var include = GetDocumentIncludes();
                        if (_document.ContentType == DocumentContentType.ElectronicMail)
                        {
                            include = include.With(_dalFacade.Includes.DocumentIncludes.LoadMessage);
                        }
                        // From here on _document is the reloaded instance, carrying every include
                        // requested above.
                        _document = documentsRepository.Reload(_document, include);

                        // An attachment carrying the ExpressSelected key marks an express-sent
                        // document. The user is told on the UI thread that its sections cannot be
                        // viewed, and loading goes on.
                        if (_document.Attachments.Any(t => t.CommonAttachData.Any(a => a.Key == AttachmentParam.ExpressSelected)))
                        {
                            UIThreadDispatcher.Instance.Invoke(() =>
                            {
                                InfoDialog.Raise("Документ создан в режиме экспресс-отправки. Просмотр разделов невозможен.");
                            }, DispatcherPriority.Normal);
                        }

                        DocumentName = _document.Tax.With(t => t.Name);

                        // Mail takes its theme from the transport facade. Ordinary documents use
                        // Theme, or Description when Theme is empty. Requirements get no theme but
                        // get the requirement attachments list instead.
                        if (_document.ContentType == DocumentContentType.ElectronicMail)
                        {
                            var subject = _transportFacade.GetLetterTheme(_document);
                            Theme = subject;
                        }
                        else if (_document.ContentType == DocumentContentType.TaxRequirement || _document.ContentType == DocumentContentType.ControlMeasuresRequirement)
                        {
                            // The view is navigated into the region on the UI thread before
                            // SetRequirementAttachmentsView looks it up there.
                            _dispatcherService.ExecuteInUIThread(() =>
                            {
                                _regionManager.NavigateView<TaxRequirementAttachmentsListView>("tax:DocumentAttachmentsRegion");
                            });
                            SetRequirementAttachmentsView();
                        }
                        else
                        {
                            Theme = !_document.Theme.IsNullEmpty() ? _document.Theme : _document.Description;
                        }

                        // This check is separate from the chain above, so a letter or distribution
                        // gets the incoming attachments view in addition to whichever branch ran.
                        if (_document.IsLetterOrDistribution)
                        {
                            NavigateAttachmentsView();
                        }

                        // Fallback when the tax entry gives no name: the form label for
                        // non-requirement documents with a detected form, otherwise the friendly
                        // name of the content type. For either requirement type the content type
                        // name is always used.
                        if (DocumentName.IsNullEmpty())
                        {
                            DocumentName =
                                _document.ContentType != DocumentContentType.TaxRequirement
                                && _document.ContentType != DocumentContentType.ControlMeasuresRequirement
                                && _formInfo != null
                                    ? _formInfo.Label
                                    : _document.ContentType.FriendlyName();
                        }

                        // The first-open record is added and saved only once; later openings find
                        // it and skip this step.
                        if (!_document.HistoryRecords.Any(h => h.Action == DocumentHistoryAction.FirstOpen))
                        {
                            _document.AddHistoryRecord(DocumentHistoryAction.FirstOpen, DateTime.Now, _windowsIdentifyService.GetCurrentUserLogin());
                            _dalFacade.Repositories.DocumentRepository.Save(_document);
                        }
                        // Commit is reached only when no step above threw, so the changes made in
                        // this scope are committed together.
                        scope.Commit();
                    }
                    // Commands are configured after the scope closes, from the reloaded document.
                    ConfigureCommandsForDocument();
                })();
        }

        /// <summary>
        /// Builds one combined include spec from attachments, related message, tax, signatures,
        /// route, content and related documents, chained with With.
        /// </summary>
        private IInclude<IDocument> GetDocumentIncludes()
        {
            var include = _dalFacade.Includes.DocumentIncludes;
            return include.LoadAttachments
                .With(include.IncludeRelatedMessage)
                .With(include.IncludeTax)
                .With(include.LoadSignatures)
                .With(include.IncludeRoute)
                .With(include.IncludeContent)
                .With(include.IncludeRelatedDocuments);
        }

        /// <summary>
        /// The region lookup runs through the UI thread. The captured view model is read after
        /// ExecuteInUIThread returns, so it is set only if the delegate has already run by then. A
        /// missing region leaves it null and nothing happens; Single throws if the region holds no
        /// view or several.
        /// </summary>
        private void SetRequirementAttachmentsView()
        {
            ITaxRequirementAttachmentsListViewModel viewModel = null;
            _dispatcherService.ExecuteInUIThread(() =>
                {
                    if (_regionManager.Regions.ContainsRegionWithName("tax:DocumentAttachmentsRegion"))
                    {
                        var view = (IView<ITaxRequirementAttachmentsListViewModel>)
                                    _regionManager.Regions["tax:DocumentAttachmentsRegion"].Views.Single();
                        viewModel = view.ViewModel;
                    }
                });
            if (viewModel != null)
            {
                viewModel.SetRequirementDocument(_document);
            }
        }

        /// <summary>
        /// Navigation, lookup and handing over the document all happen in one UI-thread delegate.
        /// The cast and Single throw unless the region holds exactly one view of the expected kind.
        /// </summary>
        private void NavigateAttachmentsView()
        {
            _dispatcherService.ExecuteInUIThread(() =>
                {
                    _regionManager.NavigateView<TaxIncomingDocumentAttachmentsListView>("tax:DocumentAttachmentsRegion");
                    var view = (IView<ITaxIncomingDocumentAttachmentsListViewModel>)
                                _regionManager.Regions["tax:DocumentAttachmentsRegion"].Views.Single();
                    view.ViewModel.SetMainDocument(_document);
                });
        }
    }
}
