/*
 * Request letter asking to assign a pension to a person, built on PfrRequestLetterViewModel. It
 * keeps the inherited subject parts and changes only the subject prefix. It flags the outgoing
 * exchange with IsPensionAssignment and validates against the rules declared for
 * IPensionAssignmenViewModel rather than for the concrete class.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Request letter for assigning a pension to a person.
    /// </summary>
    public class PensionAssignmenViewModel : PfrRequestLetterViewModel, IPensionAssignmenViewModel
    {
        public PensionAssignmenViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
            : base(uowService, dalFacade, regionManager, exchangeFactory, docInfoFactory, eventAggregator, activities, hostFactory,
                reportingStatistic, errorsInfo, logger)
        {
        }

        protected override string SubjectPrefix { get { return "Назначение_пенсии"; } }

        protected override void MarkExchange(IDocumentExchange exchange)
        {
            // Sets only IsPensionAssignment on the exchange it is given and changes nothing else
            // on it.
            exchange.IsPensionAssignment = true;
        }

        protected override ValidationResults ValidateFields()
        {
            // Validate<IPensionAssignmenViewModel> applies the rules declared for the interface
            // type, not for this concrete class.
            return Validation.Validate<IPensionAssignmenViewModel>(this);
        }
    }
}
