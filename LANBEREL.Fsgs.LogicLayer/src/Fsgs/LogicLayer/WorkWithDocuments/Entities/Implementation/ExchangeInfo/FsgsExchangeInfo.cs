/*
 * Adapts a document exchange record to the IDocumentInfo shape so it can be listed alongside other
 * documents. Most properties read straight through to the wrapped exchange each time they are
 * accessed, while status and the open delegate are fixed at construction and the module type is a
 * constant. The reporting period is worked out on every read by asking the exchange configuration
 * which transaction type comes first and taking the period code from that transaction's documents.
 * Description and DocumentType return the same value, the friendly name of the exchange type.
 */
using System;
using System.Linq;

using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Entities.Implementation.ExchangeInfo
{
    public class FsgsExchangeInfo: IDocumentInfo
    {

        private global::LANBEREL.Fsgs.DAL.Entities.IDocumentExchange _exchange;

        private StatementStatus _status;

        private IExchangeConfiguration _exchangeConfiguration;

        public FsgsExchangeInfo(global::LANBEREL.Fsgs.DAL.Entities.IDocumentExchange exchange, StatementStatus status, IExchangeConfiguration exchangeConfiguration, OpenDocumentInfoDelegate openAction)
        {
            _exchange = exchange;
            _status = status;
            _exchangeConfiguration = exchangeConfiguration;
            // Only Open is supplied here; NavigateToDocument stays null until a caller assigns it.
            Open = openAction;
        }

        #region IDocumentInfo implementation

        public string DocumentIdentifier
        {
            get
            {
                return _exchange.Identifier.ToString();
            }
        }

        public global::LANBEREL.Repository.Enums.ModuleType ModuleType
        {
            get
            {
                return global::LANBEREL.Repository.Enums.ModuleType.Fsgs;
            }
        }

        public StatementStatus Status
        {
            get
            {
                return _status;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                return _exchange.CreateDate;
            }
        }

        public string Description
        {
            get
            {
                return _exchange.Type.FriendlyName();
            }
        }

        public global::LANBEREL.Infrastructure.DAL.Entities.ICompany RelatedCompany
        {
            get
            {
                return _exchange.Connection.Company;
            }
        }

        public DateTime SendDate
        {
            get
            {
                // Requires the exchange to have a start date, because reading Value on an empty
                // nullable throws InvalidOperationException.
                return _exchange.StartDate.Value;
            }
        }

        public bool Viewed
        {
            get 
            {
                return _exchange.Viewed;
            }
        }

        public string DocumentType
        {
            get
            {
                return _exchange.Type.FriendlyName();
            }
        }

        public string TopDocumentIdentifier
        {
            get
            {
                // Always null for an exchange.
                return null;
            }
        }

        public IReportingPeriod Period
        {
            get
            {
                // The exchange is expected to contain a transaction of this type; only the first
                // matching transaction is used, and its documents are checked in order.
                var firstTransactionType = _exchangeConfiguration.FirstTransactionType(_exchange);
                foreach (var document in _exchange.Transactions.Where(t => t.Type == firstTransactionType).FirstOrDefault().Documents)
                {
                    // The first document with a non-empty period code decides the period and later
                    // documents are not looked at; if none has one, the getter returns null.
                    if (!document.PeriodCode.IsNullEmpty())
                    {
                        // The code string is parsed into a Periods value, and that value supplies
                        // both the string value and the description of the new ReportingPeriod.
                        var period = document.PeriodCode.GetFromStringValue<Periods>();
                        return new LANBEREL.Repository.ReportingPeriod(period.ToStringValue(), period.ToDescription());
                    }
                }
                return null;
            }
        }

        public OpenDocumentInfoDelegate Open { get; set; }

        public Action NavigateToDocument { get; set; }

        #endregion


    }
}
