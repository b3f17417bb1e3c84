/*
 * Presents an IDocumentExchange through the IDocumentInfo interface. Every property reads the
 * wrapped exchange again on each access rather than caching, and Status is computed on demand by
 * the injected status detector. Description and DocumentType both come from the main document of
 * the first transaction. Dates are converted to local time when read. The open callback is fixed
 * at construction, while NavigateToDocument is left for callers to assign.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using System.Linq;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Reflection;
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Pribevio.LogicLayer.Entities
{
    /// <summary>
    /// Информация об обмене с ФСС.
    /// </summary>
    public class PribevioExchangeInfo : IDocumentInfo
    {
        /// <summary>
        /// The wrapped exchange is the only data source for every property below.
        /// </summary>
        protected IDocumentExchange _exchange;

        protected IExchangeStatusDetector _statusDetector;

        /// <summary>
        /// ctor.
        /// </summary>
        public PribevioExchangeInfo(IDocumentExchange exchange, IExchangeStatusDetector statusDetector, OpenDocumentInfoDelegate openAction)
        {
            _exchange = exchange;
            _statusDetector = statusDetector;
            Open= openAction;
        }

        #region Implementation of IDocumentInfo

        /// <summary>
        /// Идентификатор документа.
        /// </summary>
        public string DocumentIdentifier
        {
            get { return _exchange.Identifier.ToString(); }
        }

        /// <summary>
        /// Тип документа.
        /// </summary>
        public LANBEREL.Repository.Enums.ModuleType ModuleType
        {
            get { return LANBEREL.Repository.Enums.ModuleType.Pribevio; }
        }

        /// <summary>
        /// Статус обмена с ФСС.
        /// </summary>
        public StatementStatus Status
        {
            // Asked again on every read, so the status reflects the exchange's current state
            // rather than its state at construction.
            get { return _statusDetector.Get(_exchange); }
        }

        /// <summary>
        /// Дата создания документа.
        /// </summary>
        public System.DateTime CreationDate
        {
            // Converted to local time, which assumes the stored value is not already local.
            get { return _exchange.CreateDate.ToLocalTime(); }
        }

        /// <summary>
        /// Описание документа
        /// </summary>
        public string Description
        {
            // First() throws InvalidOperationException when the exchange has no transactions;
            // DocumentType below has the same requirement.
            get { return _exchange.Transactions.First().MainDocument.Type.FriendlyName(); }
        }

        /// <summary>
        /// Организация-владелец документа.
        /// </summary>
        public ICompany RelatedCompany
        {
            get { return _exchange.Connection.Company; }
        }

        /// <summary>
        /// Дата отправки документа.
        /// </summary>
        public System.DateTime SendDate
        {
            // StartDate is nullable, and .Value throws InvalidOperationException for an exchange
            // that has no start date yet.
            get { return _exchange.StartDate.Value.ToLocalTime(); }
        }

        /// <summary>
        /// Признак того, что документ просмотрен.
        /// </summary>
        public bool Viewed
        {
            get { return _exchange.Viewed; }
        }

        /// <summary>
        /// Тип документа.
        /// </summary>
        public string DocumentType
        {
            get { return _exchange.Transactions.First().MainDocument.Type.FriendlyName(); }
        }

        /// <summary>
        /// Идентификатор головного документа.
        /// </summary>
        public string TopDocumentIdentifier
        {
            // Always null, so this info never reports a parent document.
            get { return null; }
        }

        /// <summary>
        /// Отчётный период документа.
        /// </summary>
        public IReportingPeriod Period
        {
            // The period identifier is the hash code of the Quart value rendered as text, and its
            // title is read from the StringValue attribute of that same value.
            get { return new LANBEREL.Repository.ReportingPeriod(_exchange.Quart.GetHashCode().ToString(), StringValueAttribute.GetStringValueFrom(_exchange.Quart)); }
        }

        public OpenDocumentInfoDelegate Open
        {
            get;
            set;
        }

        /// <summary>
        /// Not assigned here; it stays null unless a caller sets it.
        /// </summary>
        public System.Action NavigateToDocument { get; set; }

        #endregion
    }
}
