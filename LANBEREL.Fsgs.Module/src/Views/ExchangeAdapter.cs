/*
 * Wraps one document exchange for display in a list, pairing it with a status, region name and
 * reporting period fixed at construction. Most values are read live from the exchange on each
 * access rather than copied. Document details come from the main document of the exchange's first
 * transaction, so they are null when that transaction or document is absent.
 */
using System;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Fsgs.LogicLayer.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Fsgs.Module.Views
{
    /// <summary>
    /// One exchange of the exchanges list, with its detected status, region name and period.
    /// </summary>
    internal class ExchangeAdapter : PropertyChangedObject, IExchangeAdapter
    {
        private readonly IDocumentExchange _exchange;
        private readonly StatementStatus _status;
        private readonly IDocumentExchangeInfoService _documentExchangeInfoService;
        private readonly string _regionName;
        private readonly IReportingPeriod _period;
        /// <summary>
        /// Selection state lives only in this adapter and is never written to the exchange.
        /// </summary>
        private bool _isSelected;

        public ExchangeAdapter(IDocumentExchange exchange, StatementStatus status, IRegionManager regionManager, IEventAggregator eventAggregator,
            IDocumentExchangeInfoService documentExchangeInfoService, IExchangeConfiguration exchangeConfig, ICompany company,
            string regionName, IReportingPeriod period)
        {
            _exchange = exchange;
            _status = status;
            _documentExchangeInfoService = documentExchangeInfoService;
            _regionName = regionName;
            _period = period;
        }

        public Action<Action<string>> Open
        {
            // A new open action is requested from the service on every read of this property.
            get { return _documentExchangeInfoService.GetOpenAction(_exchange); }
        }

        public StatementStatus Status
        {
            get { return _status; }
        }

        public DateTime CreationDate
        {
            get { return _exchange.CreateDateLocal; }
        }

        public string Description
        {
            get { return _exchange.Description; }
        }

        public IDocumentExchange AdaptedExchange
        {
            get { return _exchange; }
        }

        public bool Viewed
        {
            get { return _exchange.Viewed; }
            set
            {
                // The flag is written straight onto the wrapped exchange entity. Nothing here
                // saves it, so persisting the change is up to whoever holds that exchange.
                _exchange.Viewed = value;
                RaisePropertyChanged(() => Viewed);
            }
        }

        public string RegionName
        {
            get { return _regionName; }
        }

        public string DepartmentCode
        {
            // Reads the registration number of the connection's department, the same value
            // RouteRegNumber returns.
            get { return _exchange.Connection.Department.RegNumber; }
        }

        public int? ReportingYear
        {
            get
            {
                var document = MainDocument;
                // A Year of zero or less counts as unknown. A positive Year is returned as is,
                // while Year 0 or a missing document gives null.
                return document != null && document.Year > 0 ? document.Year : (int?)null;
            }
        }

        public string ReportingPeriodName
        {
            // Null when no period was passed to the constructor.
            get { return _period != null ? _period.Description : null; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public string RouteRegNumber
        {
            get { return _exchange.Connection.Department.RegNumber; }
        }

        public string UserLogin
        {
            get
            {
                var document = MainDocument;
                return document != null ? document.UserLogin : null;
            }
        }

        public string FileName
        {
            get
            {
                var document = MainDocument;
                return document != null ? document.FileName : null;
            }
        }

        private IDocument MainDocument
        {
            get
            {
                // Only the first transaction is consulted. FirstOrDefault gives null for an
                // exchange with no transactions, and that null carries through to ReportingYear,
                // UserLogin and FileName.
                var transaction = _exchange.Transactions.FirstOrDefault();
                return transaction != null ? transaction.MainDocument : null;
            }
        }
    }
}
