/*
 * Creates and saves one document exchange inside a unit-of-work scope. The factory builds a
 * creator for a one-document list, binds it to that document's associated contracting party and
 * creates the exchange from the same document. The repository then saves the exchange, the scope
 * commits, and the result is exposed through CreatedExchange.
 */
using System.Collections.Generic;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.ActivitiesSet;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.LogicLayer.Package;
using LANBEREL.Edo.LogicLayer.ReportingStatistic;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Edo.LogicLayer.Demo.Exchange
{
    /// <summary>
    /// Demo exchange creation: the document gets its exchange with the contracting party and the
    /// exchange is saved; nothing is signed or packed, as demo mode has no certificates.
    /// </summary>
    public class CreateGroupExchangeDemoActivity : Activity
    {
        private readonly IDocument _mainDocument;
        private readonly IDocExFactory _exchangesFactory;
        private readonly IEdoDalFacade _dalFacade;
        private readonly IEdoUoWService _uowService;

        public CreateGroupExchangeDemoActivity(IDocument mainDocument, IDocExFactory exchangesFactory, IEdoDalFacade dalFacade,
            IEdoUoWService uowService, IPackageFileFacadeService packFileService, IPackagingService packagingService,
            IEdoActivitiesSet activitiesSet, IEdoReportingStatisticRepository reportingStatistic)
        {
            _mainDocument = mainDocument;
            _exchangesFactory = exchangesFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
        }

        public IDocumentExchange CreatedExchange { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            using (var scope = _uowService.GetScope())
            {
                // The main document is both the only entry of the list given to the factory and
                // the argument of Create, so the exchange holds exactly this one document.
                var docEx = _exchangesFactory.GetDocExchangeCreator(new List<IDocument> { _mainDocument })
                    .For(_mainDocument.AssociateContractingParty)
                    .Create(_mainDocument);
                _dalFacade.Repositories.DocumentExchangeRepository.Save(docEx);
                scope.Commit();
                // CreatedExchange is set only after Commit returns, so if creating, saving or
                // committing throws, it keeps its earlier value, which is null before any
                // successful run.
                CreatedExchange = docEx;
            }
            // Progress is reported after the scope is closed, and a null progress is skipped.
            progress?.ReportProgress("Документооборот создан");
        }
    }
}
