using System;
using System.Collections.Generic;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.DAL.Entities
{
    /// <summary>
    /// Document built in memory with empty lists and no-op loaders; content and procuration always
    /// count as changed.
    /// </summary>
    public class DocumentEntity : AbstractDocument
    {
        public DocumentEntity(bool isExternalMigrated, Microsoft.Practices.Prism.Logging.ILoggerFacade loggerFacade) : base(
            isExternalMigrated,
            loggerFacade,
            a => { },
            a => { })
        {
            // Lists start empty rather than null, since nothing will load them later.
            _attachments = new List<IAttachment>();
            _signatures = new List<ISignature>();
            _historyRecords = new List<IHistoryRecord>();
            _reportingDatas = new List<IReportingData>();
        }

        /// <summary>
        /// Инициализация списка подписей для документа
        /// </summary>
        protected override void InitSignatures()
        {
        }

        /// <summary>
        /// Проверка есть ли у документа подписи
        /// </summary>
        /// <returns>Есть ли у документа подписи</returns>
        protected override bool HasSignatures()
        {
            // The null check guards subclasses or base code that may reset the list.
            return _signatures.IsNotNull() && _signatures.Count > 0;
        }

        /// <summary>
        /// Инициализация списка связанных документов (использовать для решения проблем с отложенной загрузкой)
        /// </summary>
        protected override void InitRelatedDocuments()
        {
        }

        #region IEntity<Guid> Members
        /// <summary>
        /// Был ли изменен набор из подписей, вложенных файлов и прочих данных документа налогового регламента
        /// </summary>
        public override bool IsContentChanged => true;
        /// <summary>
        /// был ли изменена доверенность, по которой был подписан документ налогового регламента
        /// </summary>
        public override bool IsProcurationChanged => true;
        /// <summary>
        /// есть ли у документа связааная доверенность и необходимо ли храниь/проверять срок действия доверенности
        /// </summary>
        public override bool HasProcuration => ProcurationContent.IsNotNull() && ProcurationContent.Length > 0;
        #endregion
    }
}
