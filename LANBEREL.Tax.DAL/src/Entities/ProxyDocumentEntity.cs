/*
 * Document entity whose parts are fetched on demand through loaders handed in after construction
 * by the chained SetFunc methods. Signatures, related documents, attachments, history, reporting
 * data and attachment properties are each loaded by their callback on the first read while the
 * backing field is still null. Route, tax and message go through lazy wrappers unless a value was
 * assigned. The Is...Changed overrides mostly test whether a backing field is non-null or a set
 * flag is raised, so a caller can tell which parts were loaded or touched. Each SetFunc must run
 * before its member is read, because the getter calls the stored delegate or wrapper.
 */
namespace LANBEREL.Tax.DAL.Entities
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;
    using Enums;
    using LANBEREL.Repository.DAL.Entities;
    using Microsoft.Practices.Prism.Logging;
    using LANBEREL.Tax.DAL.Builders;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Tax.Repository.Enums;
    using LANBEREL.Utility.Common;
    using Infrastructure.DAL.Enums;

    /// <summary>
    /// Класс "Документ", для GetDocument
    /// /// </summary>
    public class ProxyDocumentEntity : AbstractDocument
    {
        #region Закрытые поля
        private Action<Stream> _getContent;
        private Action<Stream> _getProcuration;
        /// <summary>
        /// Collection loaders: each is invoked on the first read of its member while the matching
        /// base field is null, and after that the cached list is returned.
        /// </summary>
        private Func<List<IAttachment>> _getAttachments;
        /// <summary>
        /// Lazy wrappers built by SetFuncRoute, SetFuncTaxes and SetFuncMessage; getters and the
        /// Is...Changed overrides read HasValue on them, so they must be set before either is used.
        /// </summary>
        private LANBEREL.Utility.Lazy.Lazy<ITaxRoute> _getRoute;
        private Func<List<ISignature>> _getSignatures;
        private Func<int> _getSignaturesCount;
        private Func<List<IDocument>> _getRelatedDocuments;
        private LANBEREL.Utility.Lazy.Lazy<IMessage> _getMessage;
        private LANBEREL.Utility.Lazy.Lazy<ITax> _getTax;
        private Func<List<IHistoryRecord>> _getHistory;
        private Func<List<IReportingData>> _getReportingDatas;
        private Func<IDictionary<AttachmentParam, object>> _getAttachProperties;
        /// <summary>
        /// Raised by the RelatedRoute setter; after that the getter returns _route as assigned,
        /// even null, and never consults the wrapper.
        /// </summary>
        private bool _isRouteSet;
        private ITaxRoute _route;
        /// <summary>
        /// Raised by the Tax setter; the tax value itself lives in the base field taxes.
        /// </summary>
        private bool _isTaxSet;
        private bool _isSetMessage;
        private IMessage _message;
        private bool _isSetOriginalDoc;
        private IDocument _originalDoc;
        #endregion

        /// <summary>
        /// getContent becomes the base content fill action, and getProcuration is passed on to the
        /// base, which wraps it in the proxy behind ProcurationContent.
        /// </summary>
        public ProxyDocumentEntity(Action<Stream> getContent, Action<Stream> getProcuration, bool isExternalMigrated, ILoggerFacade loggerFacade)
            : base(isExternalMigrated, loggerFacade, getContent, getProcuration)
        {
            _getContent = getContent;
            _getProcuration = getProcuration;
        }

        /// <summary>
        /// Variant for documents without procuration: null is passed as the procuration loader.
        /// </summary>
        public ProxyDocumentEntity(Action<Stream> getContent, bool isExternalMigrated, ILoggerFacade loggerFacade)
            : this(getContent, null, isExternalMigrated, loggerFacade)
        { }

        #region Реализация интерфейса IDocument

        /// <summary>
        /// Called by the base Signatures getter and by AddSignature before it appends, so the
        /// stored signatures are loaded first and the new one is added to them.
        /// </summary>
        protected override void InitSignatures()
        {
                if (_signatures.IsNull())
                {
                    _signatures = _getSignatures();
                }
        }

        /// <summary>
        /// Признак того что есть подписи
        /// </summary>
        protected override bool HasSignatures()
        {
            // Avoids loading the full list: if signatures are already loaded they are counted,
            // otherwise the count callback is asked; e.g. not loaded and the callback returns 2
            // gives true with no signatures fetched. The base IsDirty relies on this.
            return _signatures.IsNotNull() ? _signatures.Count > 0 : _getSignaturesCount() > 0;
        }

        /// <summary>
        /// Инициализация документов, связанных с данным
        /// /// </summary>
        protected override void InitRelatedDocuments()
        {
            // Called by the base RelatedDocuments getter; loads the list once and keeps it.
            if (_relatedDocuments.IsNull())
            {
                _relatedDocuments = _getRelatedDocuments();
            }
        }

        /// <summary>
        /// Связь этого документа с получателем
        /// </summary>
        public override ITaxRoute RelatedRoute
        {
            get
            {
                // When nothing was assigned and the wrapper reports no value yet, its Value is
                // read into _route; later reads return the cached _route.
                if (!_isRouteSet && !_getRoute.HasValue )
                {
                    _route = _getRoute.Value;
                }
                return _route;
            }
            set
            {
                _route = value;
                _isRouteSet = true;
            }
        }

        /// <summary>
        /// Данные по предоставлению
        /// </summary>
        public override ITax Tax
        {
            get
            {
                // Same pattern as RelatedRoute, caching the wrapper's value in the base field
                // taxes.
                if (!_isTaxSet && !_getTax.HasValue )
                {
                    taxes = _getTax.Value;
                }
                return taxes;
            }
            set
            {
                taxes = value;
                _isTaxSet = true;

            }
        }

        /// <summary>
        /// Дополнительные свойства для преобразования в атачмент
        /// /// </summary>
        public override IDictionary<AttachmentParam, object> AsAttachProperties
        {
            get
            {
                // The setter raises no flag; IsAttachPropertiessChanged is true only for a
                // non-null dictionary with at least one entry, so an empty dictionary from the
                // loader counts as unchanged.
                if (_asAttachProperties.IsNull())
                {
                    _asAttachProperties = _getAttachProperties();
                }

                return _asAttachProperties;
            }
            set { _asAttachProperties = value; }
        }

        /// <summary>
        /// Сообщение
        /// /// </summary>
        public override IMessage RelatedMessage
        {
            get
            {
                // Same pattern as RelatedRoute, caching the wrapper's value in _message.
                if (!_isSetMessage && !_getMessage.HasValue )
                {
                    _message = _getMessage.Value;
                }
                return _message;
            }
            set
            {
                _message = value;
                _isSetMessage = true;
            }
        }

        /// <summary>
        /// История операций над документом
        /// /// </summary>
        public override IEnumerable<IHistoryRecord> HistoryRecords
        {
            get
            {
                // Loaded once on first read; any non-null list then makes IsHistoryRecordsChanged
                // true.
                if (_historyRecords.IsNull())
                {
                    _historyRecords = _getHistory();
                }
                return _historyRecords;
            }
            set { _historyRecords = value.ToList(); }
        }

        /// <summary>
        /// Данные для отчетности
        /// /// </summary>
        public override IEnumerable<IReportingData> ReportingDatas
        {
            get
            {
                // If the base AddReportingData ran first, it already created the list, so this
                // loader is not called afterwards.
                if (_reportingDatas.IsNull())
                {
                    _reportingDatas = _getReportingDatas();
                }
                return _reportingDatas;
            }
            set { _reportingDatas = value.ToList(); }
        }

        /// <summary>
        /// Признак того что есть процуратура
        /// </summary>
        public override bool HasProcuration
        {
            // Reads the stream through the base procuration proxy; true only for a non-null,
            // non-empty stream.
            get { return ProcurationContent.IsNotNull() && ProcurationContent.Length > 0; }
        }

        /// <summary>
        /// Вложения документа
        /// /// </summary>
        public override IEnumerable<IAttachment> Attachments
        {
            get
            {
                // Same first-read loading as the other collections; a non-null field makes
                // IsAttachmentsChanged true.
                if (_attachments.IsNull())
                {
                    _attachments = _getAttachments();
                }
                return _attachments;
            }
            // The base setter copies the sequence into a list, so the loader is not called after
            // an assignment.
            set { base.Attachments = value; }
        }

        /// <summary>
        /// Признак того что записи журнала были изменены
        /// /// </summary>
        public override bool IsHistoryRecordsChanged { get { return _historyRecords.IsNotNull(); } }

        /// <summary>
        /// Признак того что связанное сообщение были изменены
        /// /// </summary>
        public override bool IsRelatedMessageChanged { get { return _isSetMessage || _getMessage.HasValue; } }
        /// <summary>
        /// Признак того что получатель документа был изменен
        /// /// </summary>
        public override bool IsRelatedRouteChanged { get { return _isRouteSet || _getRoute.HasValue; } }
        /// <summary>
        /// Признак того что данные по предоставлению документа были изменены
        /// /// </summary>
        public override bool IsTaxChanged { get { return _isTaxSet || _getTax.HasValue; } }
        /// <summary>
        /// Признак того, что подписи были изменены
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public override bool IsSignaturesChanged { get { return _signatures.IsNotNull(); } }
        /// <summary>
        /// Признак того, что вложения были изменены
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public override bool IsAttachmentsChanged { get { return _attachments.IsNotNull(); } }
        /// <summary>
        /// Признак того, что данные для отчетности были изменены
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public override bool IsReportingDatasChanged { get { return _reportingDatas.IsNotNull(); } }
        /// <summary>
        /// Признак того, что в AsAttachProperties что-то записали
        /// <returns>True - была изменена, False - нет</returns>
        /// </summary>
        public override bool IsAttachPropertiessChanged { get { return _asAttachProperties.IsNotNull() && _asAttachProperties.Count > 0; } }

        #endregion




        /// <summary>
        /// Returns this so the loaders can be chained right after construction.
        /// </summary>
        public ProxyDocumentEntity SetFuncAttachments(Func<List<IAttachment>> getAttachments)
        {
            _getAttachments = getAttachments;
            return this;
        }

        public ProxyDocumentEntity SetFuncRoute(Func<ITaxRoute> getRoute)
        {
            // Each call builds a new wrapper, replacing the previous one and whatever it held.
            _getRoute = new LANBEREL.Utility.Lazy.Lazy<ITaxRoute>(getRoute);
            return this;
        }

        /// <summary>
        /// The list loader feeds InitSignatures; the count callback serves HasSignatures while the
        /// list is still unloaded.
        /// </summary>
        public ProxyDocumentEntity SetFuncSignatures(Func<List<ISignature>> getSignatures, Func<int> getSignaturesCount)
        {
            _getSignatures = getSignatures;
            _getSignaturesCount = getSignaturesCount;
            return this;
        }

        public ProxyDocumentEntity SetFuncRelatedDocuments(Func<List<IDocument>> getRelatedDocuments)
        {
            _getRelatedDocuments = getRelatedDocuments;
            return this;
        }

        public ProxyDocumentEntity SetFuncTaxes(Func<ITax> getTax)
        {
            // Builds a new wrapper; until Tax is assigned, the getter and IsTaxChanged read this
            // one.
            _getTax = new LANBEREL.Utility.Lazy.Lazy<ITax>(getTax);
            return this;
        }

        public ProxyDocumentEntity SetFuncMessage(Func<IMessage> getMessage)
        {
            // Builds a new wrapper; until RelatedMessage is assigned, the getter and
            // IsRelatedMessageChanged read this one.
            _getMessage = new LANBEREL.Utility.Lazy.Lazy<IMessage>(getMessage);
            return this;
        }

        public ProxyDocumentEntity SetFuncHistory(Func<List<IHistoryRecord>> getHistory)
        {
            _getHistory = getHistory;
            return this;
        }

        public ProxyDocumentEntity SetFuncAttachProperties(Func<IDictionary<AttachmentParam, object>> getAttachProperties)
        {
            // Called by the AsAttachProperties getter only while the dictionary field is null.
            _getAttachProperties = getAttachProperties;
            return this;
        }

        public ProxyDocumentEntity SetFuncReportingDatas(Func<List<IReportingData>> getReportingDatas)
        {
            _getReportingDatas = getReportingDatas;
            return this;
        }
    }
}
