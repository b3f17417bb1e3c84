/*
 * Request letter asking for a person's EVD layout as of a chosen date, built on
 * PfrRequestLetterViewModel. It adds a SelectedDate property and fixes the subject prefix. It
 * supplies the SNILS, the area code and the formatted date as subject parts, flags the outgoing
 * exchange with IsEVDLayout and validates against the rules declared for ILayotEDVViewModel.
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
    /// Request letter for an EVD layout of a person, for the chosen date.
    /// </summary>
    public class LayotEDVViewModel : PfrRequestLetterViewModel, ILayotEDVViewModel
    {
        /// <summary>
        /// Stays null until the user picks a date.
        /// </summary>
        private System.DateTime? _selectedDate;

        public LayotEDVViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
            : base(uowService, dalFacade, regionManager, exchangeFactory, docInfoFactory, eventAggregator, activities, hostFactory,
                reportingStatistic, errorsInfo, logger)
        {
        }

        public System.DateTime? SelectedDate
        {
            get { return _selectedDate; }
            // Besides raising the notification, the setter sets the inherited _isChanged flag, so
            // picking a date counts as an edit of the letter.
            set { _selectedDate = value; _isChanged = true; RaisePropertyChanged(() => SelectedDate); }
        }

        protected override string SubjectPrefix { get { return "Макет_ЭВД"; } }

        protected override IEnumerable<string> SubjectParts()
        {
            // The parts come in a fixed order: SNILS, area code, date. The date is written as a
            // two-digit day, a two-digit month and a four-digit year joined by dots, or is null
            // when no date is chosen.
            return new[] { Snils, AreaCode, SelectedDate.HasValue ? SelectedDate.Value.ToString("dd.MM.yyyy") : null };
        }

        protected override void MarkExchange(IDocumentExchange exchange)
        {
            // Sets only IsEVDLayout on the exchange it is given and leaves everything else on it
            // as it was.
            exchange.IsEVDLayout = true;
        }

        protected override ValidationResults ValidateFields()
        {
            // Validate<ILayotEDVViewModel> applies the rules declared for the interface type, not
            // for this concrete class.
            return Validation.Validate<ILayotEDVViewModel>(this);
        }
    }
}
