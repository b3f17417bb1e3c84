using System;

namespace LANBEREL.Infrastructure.Interface.Events.Args
{
    /// <summary>
    /// Аргументы события при запросе готовности отсылаемых документов.
    /// </summary>
    public class RequestReadyToSendEventArg : EventArgs
    {
        /// <summary>
        /// Only ever goes from false to true, so any one handler reporting ready documents makes
        /// the whole result true.
        /// </summary>
        protected bool _hasReadyToSendDocuments;

        public RequestReadyToSendEventArg()
        {
        }

        /// <summary>
        /// Содержит true, если есть документы готовые к отсылке.
        /// </summary>
        public bool HasReadyToSendDocuments
        {
            get { return _hasReadyToSendDocuments; }
        }

        /// <summary>
        /// Отмечает, что документы, готовые к отсылке есть.
        /// </summary>
        public void SetHasReadyToSend()
        {
            // Never reset to false, so a later handler cannot override an earlier positive answer.
            _hasReadyToSendDocuments = true;
        }
    }
}
