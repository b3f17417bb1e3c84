/*
 * Imports workers for one company. Initialize sets the company and enables the command. The
 * command collects the company's connections and their sick-leave sheets in one unit-of-work
 * scope, runs the import activity on them and announces the change.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Events;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.LogicLayer.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pribevio.Module.Views
{
    /// <summary>
    /// Imports into the workers dictionary the workers named in the company's sick-leave sheets.
    /// </summary>
    internal class PribevioImportWorkersViewModel : WithCommandsViewModel, IPribevioImportWorkersModel
    {
        private readonly IPribevioDalFacade _dalFacade;
        private readonly IPribevioUoWService _uowService;
        private readonly IPribevioActivitiesSet _activitiesSet;
        private readonly IEventAggregator _eventAggregator;
        private ICompany _company;

        public PribevioImportWorkersViewModel(IPribevioDalFacade dalFacade, IPribevioUoWService uowService,
            IPribevioActivitiesSet activitiesSet, IEventAggregator eventAggregator)
        {
            _dalFacade = dalFacade;
            _uowService = uowService;
            _activitiesSet = activitiesSet;
            _eventAggregator = eventAggregator;
            // Disabled until Initialize sets a company; raising Commands there makes the view
            // re-read this check.
            _commands["ImportWorkers"] = new DelegateCommand(ImportWorkers, () => _company != null);
        }

        public void Initialize(ICompany company)
        {
            _company = company;
            RaisePropertyChanged(() => Commands);
        }

        internal void ImportWorkers()
        {
            // Filled inside the scope and used after it closes, so the list is materialized with
            // ToList.
            List<DAL.Entities.IDisabiltySheet> sheets;
            using (_uowService.GetScope())
            {
                var connections = _dalFacade.Repositories.ConnectionRepository
                    .Query(new PribevioConnectionQueryParam { CompanyIdentifier = _company.Identifier }).ToList();
                // With no connections the sheet query is skipped and the list is left empty.
                sheets = connections.Any()
                    ? _dalFacade.Repositories.DisabiltySheetRepository.Query(new DisabiltySheetQueryParam { RelatedConnections = connections }).ToList()
                    : new List<DAL.Entities.IDisabiltySheet>();
            }
            if (!sheets.Any())
            {
                // Nothing to import: the activity does not run and the update event is not
                // published.
                return;
            }
            _activitiesSet.GetDisabiltySheetImportOfWorkersActivity(sheets).Run(new ProgressReportBackground());
            // The null payload only signals subscribers that the workers dictionary may have
            // changed.
            _eventAggregator.GetEvent<IsUpdateWorkersEvent>().Publish(null);
        }
    }
}
