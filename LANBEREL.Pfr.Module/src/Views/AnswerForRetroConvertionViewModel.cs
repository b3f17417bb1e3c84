/*
 * Retro-conversion reply letter that reuses the whole request letter flow of
 * PfrRequestLetterViewModel. It only supplies the subject prefix, an empty set of extra subject
 * parts, the letter category set on the exchange and the validation rules.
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
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.Module.Views
{
    /// <summary>
    /// Reply letter to a retro-conversion letter: a letter of the retro-conversion kind.
    /// </summary>
    public class AnswerForRetroConvertionViewModel : PfrRequestLetterViewModel, IAnswerForRetroConvertionViewModel
    {
        public AnswerForRetroConvertionViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
            : base(uowService, dalFacade, regionManager, exchangeFactory, docInfoFactory, eventAggregator, activities, hostFactory,
                reportingStatistic, errorsInfo, logger)
        {
        }

        protected override string SubjectPrefix { get { return "Ответ_ретроконвертация"; } }

        /// <summary>
        /// Returns an empty array rather than null, because this letter has no extra subject parts.
        /// </summary>
        protected override IEnumerable<string> SubjectParts()
        {
            return new string[0];
        }

        /// <summary>
        /// The only marking this override adds to the exchange is the RetroConvertion category.
        /// </summary>
        protected override void MarkExchange(IDocumentExchange exchange)
        {
            exchange.SetLetterCategory(PFRLetterKind.RetroConvertion);
        }

        protected override ValidationResults ValidateFields()
        {
            // Validation.Validate<T> reads the validator attributes declared on the
            // IAnswerForRetroConvertionViewModel interface, so the rules are changed there, not
            // here.
            return Validation.Validate<IAnswerForRetroConvertionViewModel>(this);
        }
    }
}
