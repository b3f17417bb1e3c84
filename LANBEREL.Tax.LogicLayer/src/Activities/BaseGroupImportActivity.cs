/*
 * Provides shared steps for activities that import a group of tax documents, using injected
 * services and delegates kept in protected fields. GetConnectionAndRoute looks up the available,
 * non-archive connection for a company's INN and KPP inside a read-only scope. When several
 * connections match, it asks a chooser delegate to pick one, and then selects the route for the
 * document's target tax code. PublishSuccessImportEvent takes a document and its connection and
 * builds the view, remove, check and send activities for it. It runs the check right away and
 * publishes the result on the event aggregator, together with a callback that rebuilds those
 * activities from a reloaded document.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Events;
using LANBEREL.FormInfrastructure;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Infrastructure.Interface.Events.Args.DocumentsImport.Utility;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Tax.Repository.FileNames;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions.StringExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Базовый Activity для импорта группы документов
    /// </summary>
    public abstract class BaseGroupImportActivity : Activity, IDocumentsGroupImportActivity
    {
        protected ITaxDalFacade _dalFacade;
        protected ITaxUoWService _uowService;
        protected IEventAggregator _eventAggregator;
        protected ITaxActivitiesSet _activitiesSet;
        /// <summary>
        /// Confirmation delegate that takes a message text and returns the user's answer. It is
        /// passed to every SendDocumentActivity and to check activities that implement
        /// IWithConfirm.
        /// </summary>
        protected Func<string, bool> _showConfirmFunc;
        protected readonly IFileNameTransformsFactory _fileNameTransforms;
        protected IDocumentInfoFactory _documentInfoFactory;
        /// <summary>
        /// Receives the companies of several matching connections and returns the chosen one. A
        /// null result stops the import with an exception.
        /// </summary>
        protected readonly Func<IEnumerable<Infrastructure.DAL.Entities.ICompany>, Infrastructure.DAL.Entities.ICompany> _chooseCompanyFunc;

        public BaseGroupImportActivity(
            ITaxDalFacade dalFacade,
            ITaxUoWService uowService,
            IEventAggregator eventAggregator,
            ITaxActivitiesSet activitiesSet,
            Func<string, bool> showConfirmFunc,
            IFileNameTransformsFactory fileNameTransforms,
            IDocumentInfoFactory documentInfoFactory,
            Func<IEnumerable<Infrastructure.DAL.Entities.ICompany>, Infrastructure.DAL.Entities.ICompany> chooseCompanyFunc
            )
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _eventAggregator = eventAggregator;
            _activitiesSet = activitiesSet;

            _showConfirmFunc = showConfirmFunc;

            _fileNameTransforms = fileNameTransforms;

            _documentInfoFactory = documentInfoFactory;
            _chooseCompanyFunc = chooseCompanyFunc;
        }

        /// <summary>
        /// Does nothing here, so subclasses that show a view must override it.
        /// </summary>
        public virtual void SetGroupImportViewAction(Action<object> showAction)
        {
        }

        /// <summary>
        /// Получить подключение и маршрут
        /// </summary>
        protected void GetConnectionAndRoute(string companyInn, string companyKpp, ITaxName documentName, out DAL.Entities.IConnection targetConnection, out DAL.Entities.ITaxRoute targetRoute)
        {
            // The read-only scope also covers the later access to targetConnection.Routes, so
            // routes are read while the scope is still open.
            using (_uowService.GetReadonlyScope())
            {
                int taxCode;

                // Получить по ИНН и КПП подключение
                var query = new DAL.QueryObjects.ConnectionQueryParam
                {
                    Inn = companyInn,
                    Kpp = companyKpp,
                    IsAvailable = true,
                    ForArchiveCompany = false
                };
                // The query is materialized once, so Any, Count and Single all use the same array
                // instead of querying again.
                var connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(query)
                    .ToArray();

                if (!connections.Any())
                    throw new Exception(Resources.Tax.Text.ErrNdsGroupImport_ConnectionNotFound);

                else if (connections.Count() > 1)
                {
                    // If no chooser was supplied, the null-conditional call yields null and leads
                    // to the exception below. For example, two companies sharing one INN and KPP
                    // would both be offered to the chooser.
                    var company = _chooseCompanyFunc?.Invoke(connections.Select(c => c.Company).ToArray());
                    if (company.IsNull())
                    {
                        throw new Exception(
                            "Найдено более одного подходящего подключения ФНС для документа. Импорт не может быть выполнен.");
                    }
                    // Single throws if the returned company matches no connection or matches more
                    // than one.
                    targetConnection = connections.Single(c => c.Company.Identifier == company.Identifier);
                }
                else
                    targetConnection = connections.Single();

                // По коду ФНС и КПП получить маршрут
                if (documentName.IsNotNull())
                    taxCode = documentName.TargetTaxCode;
                else
                    throw new Exception(Text.ErrParseTaxCode);

                // The tax code is padded to four digits, so 77 becomes "0077". An empty KPP
                // accepts a route with any KppString. Otherwise KppString must equal the KPP. The
                // first route that matches wins.
                targetRoute =
                    targetConnection.Routes.FirstOrDefault(
                        r =>
                            r.TaxCode == taxCode.ToString("0000") &&
                            (companyKpp.IsNotNullEmpty()
                                ? r.KppString == companyKpp.NullIfEmpty()
                                : true));

                if (targetRoute.IsNull())
                    throw new Exception(Text.ErrCantSelectTaxCode);
            }
        }

        protected void PublishSuccessImportEvent(DAL.Entities.IDocument document,
            DAL.Entities.IConnection targetConnection,
            IProgressReport progress)
        {
            // The send activity is created directly rather than through the activities set. The
            // check activity may be null.
            var eventArgs = new GroupImportSuccessEventArgs()
            {
                Module = ModuleType.Tax,
                DocumentIdentifier = document.Identifier,
                DocumentName = Dictionary.NameByKnd(document.Knd),
                CompanyName = targetConnection.Company.CompanyShortName,
                ViewActivity = _activitiesSet.GetDocumentViewActivity(document),
                RemoveActivity = _activitiesSet.GetRemoveDocumentsActivity(document, targetConnection,
                    document.IsDirty),
                CheckActivity = _activitiesSet.GetDocumentCheckActivity(document),
                SendActivity = new SendDocumentActivity(document, targetConnection,
                    _activitiesSet, _documentInfoFactory, _showConfirmFunc)
            };
            // The check runs synchronously before publishing, so subscribers receive
            // IsDocumentValid already filled in. The newline separates the check's output from
            // earlier progress text.
            if (eventArgs.CheckActivity != null)
            {
                progress.ReportProgress(Environment.NewLine);
                // Only checks that implement IWithConfirm get the confirmation delegate. Other
                // checks run without it.
                if (eventArgs.CheckActivity is IWithConfirm)
                {
                    ((IWithConfirm)eventArgs.CheckActivity).SetShowConfirmAction(_showConfirmFunc);
                }
                eventArgs.CheckActivity.Run(progress);
                eventArgs.IsDocumentValid = eventArgs.CheckActivity.IsDocumentValid;
            }
            // Subscribers call this after the document may have changed. The ref parameters
            // replace their activities with ones built from freshly loaded data.
            eventArgs.UpdateGroupImportActivities = (ref IActivity removeActivity, ref IDocumentCheckActivity checkActivity,
                ref IDocumentViewActivity viewActivity, ref IDocumentSendActivity sendActivity) =>
            {
                DAL.Entities.IDocument theDocument;
                // The callback runs later, outside the scope of GetConnectionAndRoute, so it opens
                // its own read-only scope for the reload.
                using (_uowService.GetReadonlyScope())
                {
                    var docIncludes = _dalFacade.Includes.DocumentIncludes;
                    // The reload brings in attachments, the related message, tax, signatures,
                    // route and content, which the rebuilt activities can then use.
                    var reloadIncludes = docIncludes.LoadAttachments
                        .With(docIncludes.IncludeRelatedMessage)
                        .With(docIncludes.IncludeTax)
                        .With(docIncludes.IncludeSignatures)
                        .With(docIncludes.IncludeRoute)
                        .With(docIncludes.IncludeContent);
                    theDocument = _dalFacade.Repositories.DocumentRepository.Reload(document, reloadIncludes);
                }

                removeActivity = _activitiesSet.GetRemoveDocumentsActivity(theDocument, targetConnection,
                    theDocument.IsDirty);
                viewActivity = _activitiesSet.GetDocumentViewActivity(theDocument);
                checkActivity = _activitiesSet.GetDocumentCheckActivity(theDocument);
                // В импорте нужно предлагать исправить документ и сразу отправить,
                // поэтому здесь пересоздаем SendDocumentActivity, пропустив проверку состояния документа
                if (sendActivity.IsNull()) return;
                // If the current send activity reports a correct send, the caller's activity is
                // set to null, so no send action remains offered.
                if (!sendActivity.IsDocumentSendCorrect)
                {
                    sendActivity = new SendDocumentActivity(theDocument, targetConnection,
                        _activitiesSet, _documentInfoFactory, _showConfirmFunc);
                }
                else
                {
                    sendActivity = null;
                }
            };
            // Published only after the check has run and the update callback has been attached.
            _eventAggregator.GetEvent<GroupImportSuccessEvent>().Publish(eventArgs);
        }
    }
}
