/*
 * Sends an accounting report to a company over one of its connections and records it as a
 * document. Execute reads the company id, OKPO, a region-picking delegate and a content-stream
 * accessor from the argument catalog. It asks GetRoute for a connection, has CreateAndSaveDocument
 * store the content in its own committed scope, and then runs the express send activity. GetRoute
 * may block the calling thread while a route picker on the UI thread waits for the user. A false
 * result means the send was cancelled, failed or threw, and errors go to the progress report.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Fsgs.Module.Constants;
using LANBEREL.Fsgs.Module.Views;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Entities;
using LANBEREL.Infrastructure.Interface.IntermodularInteraction.Enums;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Fsgs;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF;

#endregion

namespace LANBEREL.Fsgs.Module.IntermodularInteraction
{
    public class AccountingReportsInteraction : IInteractionAction
    {
        private IFsgsActivitiesSet _fsgsActivities;
        private IFsgsDalFacade _dalFacade;
        private IFsgsUoWService _uowService;
        private Func<IEnumerable<string>, string> _chooseRouteFunc;
        private IRegionManager _regionManager;

        public AccountingReportsInteraction(IFsgsActivitiesSet fsgsActivities,
            IFsgsDalFacade dalFacade, IFsgsUoWService uowService, IRegionManager regionManager)
        {
            _fsgsActivities = fsgsActivities;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _regionManager = regionManager;
        }

        public string Description { get { return Text.AccountingReportsInteractionDescription; } }

        public void SetChooseRouteFunc(Func<IEnumerable<string>, string> chooseRouteFunc)
        {
            _chooseRouteFunc = chooseRouteFunc;
        }

        /// <summary>
        /// Picks the connection in three steps. A single connection is taken as is. Otherwise it
        /// takes the first one whose Okpo equals the given OKPO, and if none matches the user
        /// chooses. Returns null when the user cancels. With no connections at all, Count is 0,
        /// nothing matches, and the picker opens with an empty list.
        /// </summary>
        public IConnection GetRoute(IEnumerable<IConnection> companyConnections, string OKPO, Func<string, string> chooseRute)
        {
            if (companyConnections.Count() == 1)
            {
                return companyConnections.FirstOrDefault();
            }
            IConnection conn =
                companyConnections.Where(c => c.Okpo == OKPO).FirstOrDefault();
            if (conn.IsNull())
            {
                // Signalled by whichever picker callback fires; WaitOne below keeps this thread
                // blocked until then, so conn is only read after the UI side has assigned it.
                AutoResetEvent autoResetEvent = new AutoResetEvent(false);
                string regionHost = chooseRute(ViewNames.ChooseRouteView);
                UIThreadDispatcher.Instance.Invoke(new Action(() =>
                {
                    _regionManager.RequestNavigate(regionHost, ViewNames.ChooseRouteView);
                    // Single() requires exactly one active view in the host region right after
                    // navigation, otherwise it throws.
                    IView<IChooseRouteViewModel> vm = (IView<IChooseRouteViewModel>)_regionManager.Regions[regionHost].ActiveViews.Single();
                    // Choosing a connection stores it in conn and cancelling stores null; both
                    // release the waiting thread.
                    vm.ViewModel.Initialize(companyConnections,
                        c =>
                        {
                            conn = c;
                            autoResetEvent.Set();
                        }, () =>
                        {
                            conn = null;
                            autoResetEvent.Set();
                        });
                }), System.Windows.Threading.DispatcherPriority.Normal);
                autoResetEvent.WaitOne();
            }
            return conn;
        }

        public bool Execute(IProgressReport progressReport, IParamsCatalog<IntermodularInteractionArgs> interactionArgs)
        {
            try
            {
                // CreateNew gives this work its own transaction, separate from any ambient scope.
                using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                {
                    // The company identifier must be a GUID string; a null or malformed value
                    // makes new Guid throw, which the catch turns into a reported error and false.
                    string id = interactionArgs.GetParameter(IntermodularInteractionArgs.CompanyIdentifierString) as string;
                    FsgsConnectionQueryParam qpc = new FsgsConnectionQueryParam { CompanyIdentifiers = new Guid[] { new Guid(id) } };

                    string OKPO = interactionArgs.GetParameter(IntermodularInteractionArgs.DocumentOKPO) as string;
                    // ToList materialises the query once, so GetRoute's Count, Where and the
                    // picker all work on the same list.
                    IEnumerable<IConnection> companyConnections = _dalFacade.Repositories.ConnectionRepository.Query(qpc).ToList();
                    Func<string, string> chooseRute = interactionArgs.GetParameter(IntermodularInteractionArgs.DocumentChooseRute) as Func<string, string>;
                    IConnection connection = GetRoute(companyConnections, OKPO, chooseRute);
                    if (connection.IsNull())
                    {
                        //отмена отправки
                        return false;
                    }
                    // The document is committed in its own new scope before the send, so it exists
                    // even if the outer scope is later left uncommitted.
                    var doc = CreateAndSaveDocument(connection, interactionArgs);

                    var act = _fsgsActivities.GetExpressAccountantReportSendActivity(doc, connection);
                    act.Run(progressReport);
                    if (!act.IsDocumentSendCorrect)
                    {
                        // The outer scope is left without commit, so what the activity wrote is rolled back;
                        // the document, committed apart, is then deleted in a new scope.
                        scope.Dispose();
                        using (var deleteScope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
                        {
                            _dalFacade.Repositories.DocumentRepository.Delete(doc);
                            deleteScope.Commit();
                        }
                        return false;
                    }
                    // Only a send the activity reports as correct commits the outer scope.
                    scope.Commit();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any exception, including a missing content accessor or an invalid identifier, is
                // reported through progressReport instead of being rethrown.
                progressReport.ReportError(e);
                return false;
            }
        }

        /// <summary>
        /// Builds an XML accountant-report document for the connection. It is stamped with the
        /// current local time, named from the DocumentName argument, filled from the stream
        /// accessor and committed in a new scope. Throws if the catalog holds no Func&lt;Stream&gt;
        /// under DocumentContentStreamAccessor.
        /// </summary>
        private IDocument CreateAndSaveDocument(IConnection connection,
            IParamsCatalog<IntermodularInteractionArgs> interactionArgs)
        {
            using(var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.CreateNew))
            {
                string fileName = interactionArgs.GetParameter(IntermodularInteractionArgs.DocumentName) as string;

                IDocument doc = _dalFacade.Repositories.DocumentRepository.CreateNew()
                                                          .CreationDate(DateTime.Now)
                                                          .ForConnection(connection)
                                                          .Done();
                doc.ContentType = Repository.Enums.ContentType.Xml;
                doc.Description = Text.AccountingReportDescription;
                doc.FileName = fileName;
                doc.Type = Repository.Enums.DocumentType.AccountantReport;
                if (!interactionArgs.Contains<Func<System.IO.Stream>>(IntermodularInteractionArgs.DocumentContentStreamAccessor))
                {
                    throw new Exception(Text.ErrCanNotLoadTaxDocumentContent);
                }
                var docContentFactory = interactionArgs.GetParameter(IntermodularInteractionArgs.DocumentContentStreamAccessor) as Func<System.IO.Stream>;
                var contentStream = docContentFactory();
                // Rewinding makes the copy start at the beginning even if the accessor hands back
                // a stream already read; a non-seekable stream throws here.
                contentStream.Position = 0;
                // Existing content is cleared first so the copy does not append to it.
                doc.ClearContent();
                contentStream.StreamCopyTo(doc.Content);
                _dalFacade.Repositories.DocumentRepository.Save(doc);
                scope.Commit();
                return doc;
            }
        }
    }
}
