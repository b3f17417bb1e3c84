/*
 * Concessional professions request letter that reuses the request letter flow of
 * PfrRequestLetterViewModel. It supplies only the subject prefix, a flag on the exchange and the
 * validation rules. Unlike the retro-conversion reply, it keeps the inherited SubjectParts.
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
    /// Request letter about a person's work in concessional professions.
    /// </summary>
    public class ConcesProfessionsViewModel : PfrRequestLetterViewModel, IConcesProfessionsViewModel
    {
        public ConcesProfessionsViewModel(IPfrUoWService uowService, IPfrDalFacade dalFacade, IRegionManager regionManager,
            IExchangeBuilderFactory exchangeFactory, IDocumentInfoFactory docInfoFactory, IEventAggregator eventAggregator,
            IPfrActivitiesSet activities, IHostContentFactory hostFactory, IPfrReportingStatisticRepository reportingStatistic,
            IViewModelErrorsInfo errorsInfo, ILoggerFacade logger)
            : base(uowService, dalFacade, regionManager, exchangeFactory, docInfoFactory, eventAggregator, activities, hostFactory,
                reportingStatistic, errorsInfo, logger)
        {
        }

        protected override string SubjectPrefix { get { return "Льготные_профессии"; } }

        protected override void MarkExchange(IDocumentExchange exchange)
        {
            // The exchange is marked by the IsConcessionalProfessions flag rather than by a letter
            // category.
            exchange.IsConcessionalProfessions = true;
        }

        protected override ValidationResults ValidateFields()
        {
            // The rules come from the attributes on IConcesProfessionsViewModel: a required SNILS
            // and an area code of exactly seven characters.
            return Validation.Validate<IConcesProfessionsViewModel>(this);
        }
    }
}
