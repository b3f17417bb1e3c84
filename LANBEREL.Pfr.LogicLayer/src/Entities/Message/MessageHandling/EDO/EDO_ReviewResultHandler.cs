/*
 * Handles a review result for a document exchange. It reads the main document's XML, takes the
 * first element whose local name is РезультатРассмотрения, maps its text to an exchange status and
 * stores that status through the status updater. The base class has already set document types and
 * names by the time this runs.
 */
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Transport.Packaging;
using System;
using System.Xml.Linq;
using System.Xml;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.EDO
{
    /// <summary>
    /// Обработчик ЭДО отправки результата рассмотрения файла
    /// </summary>
    class EDO_ReviewResultHandler : EDO_Handler
    {
        protected readonly IDocumentExchange _exchange;
        protected readonly IProcessingQueueItem _queueItem;
        protected readonly IStatusUpdater _statusUpdater;

        public EDO_ReviewResultHandler(IDocumentExchange exchange, IProcessingQueueItem queueItem, IStatusUpdater statusUpdater, ITransaction transaction, EDOPackage package)
            : base(transaction, package)
        {
            _exchange = exchange;
            _statusUpdater = statusUpdater;
            _queueItem = queueItem;
        }

        protected override void InnerHandle()
        {
            IDocument doc = _transaction.MainDocument;
            // Rewinds the content stream so the XML reader starts at the beginning, even if the
            // stream was read or written earlier.
            doc.Content.Position = 0;
            DocumentExchangeStatus status;
            using (XmlReader reader = XmlReader.Create(doc.Content))
            {
                // First throws if no such element exists. Matching on LocalName ignores any
                // namespace prefix.
                XElement result = XDocument.Load(reader).Descendants().First(n => n.Name.LocalName == "РезультатРассмотрения");
                // The exact text "1" gives ConfirmReceived and "2" gives ProcessingDocument. Any
                // other text, including the same digit with surrounding whitespace, throws.
                switch (result.Value)
                {
                    case "1":
                        status = DocumentExchangeStatus.ConfirmReceived;
                        break;

                    case "2":
                        status = DocumentExchangeStatus.ProcessingDocument;
                        break;

                    default:
                        throw new Exception(string.Format("Неизвестный результат рассмотрения {0}", result.Value));
                }
            }

            // Reached only when the result was recognised, so an unknown value leaves the exchange
            // status unchanged.
            _statusUpdater.UpdateDocumentExchangeStatus(_exchange, status, _queueItem);
        }
    }
}
