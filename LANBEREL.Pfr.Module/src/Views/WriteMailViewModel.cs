/*
 * Letter editor on top of the shared request and letter view model. It adds a subject (Theme) that
 * replaces the built subject when filled in, and it opens itself from the first ViewLetterEvent it
 * receives. It loads the theme from the exchange's main document and validates against the rules
 * of IWriteMailViewModel. Marking of exchanges does nothing here, and no extra subject parts are
 * given.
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
using LANBEREL.Pfr.Module.Events;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Editor of a free letter to the PFR, opened by the ViewLetterEvent: a new letter of the
    /// chosen connection, or an existing letter to read or edit.
    /// </summary>
    public class WriteMailViewModel : PfrRequestLetterViewModel, IWriteMailViewModel
    {
        private string _theme;
        private IEventAggregator _openEventAggregator;

        public WriteMailViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
            : base(uowService, dalFacade, regionManager, exchangeFactory, docInfoFactory, eventAggregator, activities, hostFactory,
                reportingStatistic, errorsInfo, logger)
        {
        }

        /// <summary>
        /// Subject of the letter.
        /// </summary>
        public string Theme
        {
            get { return _theme; }
            // Marks the letter changed on every user edit; loading goes around this setter.
            set { _theme = value; _isChanged = true; RaisePropertyChanged(() => Theme); }
        }

        protected override string SubjectPrefix { get { return "Письмо"; } }

        protected override string BuildSubject(IConnection connection)
        {
            // A null or empty theme falls back to the base subject for the connection.
            return string.IsNullOrEmpty(Theme) ? base.BuildSubject(connection) : Theme;
        }

        protected override IEnumerable<string> SubjectParts()
        {
            return new string[0];
        }

        protected override void SubscribeOpenEvent(IEventAggregator eventAggregator)
        {
            // Keeps the aggregator so the handler can unsubscribe itself.
            _openEventAggregator = eventAggregator;
            eventAggregator.GetEvent<ViewLetterEvent>().Subscribe(ViewLetterHandle);
        }

        private void ViewLetterHandle(ViewLetterEventArgs arg)
        {
            // Unsubscribes before opening, so only the first ViewLetterEvent opens this instance;
            // later events go to other subscribers only.
            _openEventAggregator.GetEvent<ViewLetterEvent>().Unsubscribe(ViewLetterHandle);
            Open(arg.ViewMode, arg.Exchange, arg.Connection);
        }

        protected override void OnFilled(IDocumentExchange exchange)
        {
            // Sets the field, not the property, so filling from a stored exchange leaves the
            // changed flag as it was; a missing main document clears the theme.
            _theme = exchange.MainDocument == null ? null : exchange.MainDocument.Theme;
            RaisePropertyChanged(() => Theme);
        }

        protected override void MarkExchange(IDocumentExchange exchange)
        {
        }

        protected override ValidationResults ValidateFields()
        {
            // Runs the validation rules declared for IWriteMailViewModel against this instance.
            return Validation.Validate<IWriteMailViewModel>(this);
        }
    }
}
