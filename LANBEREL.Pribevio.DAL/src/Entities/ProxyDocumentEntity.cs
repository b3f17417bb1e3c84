namespace LANBEREL.Pribevio.DAL.Entities
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using LANBEREL.Pribevio.DAL.Enums;
    using LANBEREL.Utility.Extensions;

    /// <summary>
    /// Прокси-сущность
    /// </summary>
    public class ProxyDocumentEntity : AbstractDocument
    {
        /// <summary>
        /// Действие по загрузке электронных подписей
        /// </summary>
        private Func<IEnumerable<ISignature>> _loadSignatures;

        /// <summary>
        /// Действие по заполнению идентификатора соединения
        /// </summary>
        private Func<Guid> _fillConnection;

        /// <summary>
        /// Действие по загрузке документов сотрудников
        /// </summary>
        private Func<List<IEmploeeDocument>> _getEmploeeDoc;
        
        /// <summary>
        /// Инициализирует новый экземпляр класса
        /// <see cref="ProxyDocumentEntity"/>.
        /// </summary>
        public ProxyDocumentEntity(Action<Stream> fillContent, Func<IEnumerable<ISignature>> loadSignatures, Func<Guid> fillConnection, bool isExternalMigrated) : base(isExternalMigrated, fillContent)
        {
            // Only two loaders are stored here. The employee-document loader stays null until
            // SetFuncEmploeeDocuments is called, so that call must come before EmploeeDocuments is
            // read on an uncached proxy.
            _loadSignatures = loadSignatures;
            _fillConnection = fillConnection;
        }
        
        #region ISignable реализации

        /// <summary>
        /// Gets a value indicating whether признак, определяющий были ли измененные ЭП
        /// </summary>
        public override bool IsSignaturesChanged
        {
            get
            {
                // True once the cached list exists. For this proxy that happens on the first call
                // to GetSignatures, so signatures that were never read report false.
                return _signatures.IsNotNull();
            }
        }

        /// <summary>
        /// Получение всех ЭП 
        /// </summary>
        /// <returns></returns>
        protected override List<ISignature> GetSignatures()
        {
            if (_signatures.IsNull())
            {
                // The loader runs at most once per instance. Its result is copied into a List, so
                // an empty result is cached too and the loader is not called again.
                _signatures = _loadSignatures().ToList();                
            }
            return _signatures;
        }
        #endregion
      
        #region IConnectionable реализация
        /// <summary>
        /// Gets or sets идентификатор связанного соединения
        /// </summary>
        public override System.Guid RelatedConnectionIdentifier
        {
            get
            {
                if (!_connectionIdentifier.HasValue)
                {
                    // The loader is invoked only on the first read with no cached value. Later
                    // reads return the cached Guid.
                    _connectionIdentifier = _fillConnection.Invoke();
                }
                return _connectionIdentifier.Value;
            }

            set
            {                 
                // Assigning a value sets IsConnectionChanged to true and means the loader is never
                // called for this instance.
                _connectionIdentifier = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether были ли считан идентификатор связанного соединения
        /// </summary>
        public override bool IsConnectionChanged
        {
            get
            {
                return _connectionIdentifier.HasValue;
            }
        }
        #endregion

        #region IEmploeeDocumentsable реализация

        /// <summary>
        /// Документы сотрудников в этом документе
        /// </summary>
        public override IEnumerable<IEmploeeDocument> EmploeeDocuments
        {
            get
            {
                if (_emploeeDocuments.IsNull())
                {
                    // This calls the delegate set by SetFuncEmploeeDocuments. If that was never
                    // called, the delegate is null and this line throws.
                    _emploeeDocuments = _getEmploeeDoc();
                }
                return _emploeeDocuments;
            }

            set
            {
                // The value is copied into a new list, so later changes to the caller's collection
                // are not seen here. A null value makes ToList throw ArgumentNullException.
                _emploeeDocuments = value.ToList();
            }
        }

        /// <summary>
        /// Gets a value indicating whether были ли изменены показания документов сотрудников
        /// </summary>
        public override bool IsEmploeeDocumentChanged
        {
            get
            {
                return _emploeeDocuments.IsNotNull();
            }
        }
        #endregion

        /// <summary>
        /// Устанавливает делегат на получение документов сотрудников
        /// </summary>
        /// <param name="getEmploeeDocument">
        /// Метод возвращающий документы сотрудников
        /// </param>
        /// <returns>
        /// Прокси-сущность
        /// </returns>
        public ProxyDocumentEntity SetFuncEmploeeDocuments(Func<List<IEmploeeDocument>> getEmploeeDocument)
        {
            // Returning this lets the loader be attached in the same expression that creates the
            // proxy.
            _getEmploeeDoc = getEmploeeDocument;
            return this;
        }
    }
}
