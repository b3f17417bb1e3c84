/*
 * If the connection's company has a CEO certificate, replaces the document's XML with only its
 * submitCovidWorkerRegistrRequest element; otherwise the content is left unchanged. Correct looks
 * up the connection, parses the content from the start, writes the found element into a memory
 * buffer and copies that buffer over the original stream.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Streams;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    /// <summary>
    /// Класс корректировки документа запроса на получения средств на стимулирующие выплаты
    /// </summary>
    internal class IncentivePaymentsCorrector : IDocumentCorrector
    {
        protected IPribevioDalFacade _dalFacade;

        public IncentivePaymentsCorrector(IPribevioDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Замена содержимого документа элементом submitCovidWorkerRegistrRequest из пакета документов стимулирующих выплат,
        /// если у организации есть сертификат руководителя
        /// </summary>
        /// <param name="document">Документ, перезаписываемый корректором</param>
        public void Correct(LANBEREL.Pribevio.DAL.Entities.IDocument document)
        {
            var conn = _dalFacade.Repositories.ConnectionRepository.Query(new DAL.PribevioConnectionQueryParam() { Identifier = document.RelatedConnectionIdentifier.ToString() })
                .FirstOrDefault();
            // conn comes from FirstOrDefault and is read here, so a matching connection must
            // exist. With no CEO certificate the document is left unchanged.
            if (conn.Company.CeoCertificate == null) return;


            document.Content.Position = 0;
            XElement xml;
            using (XmlReader reader = XmlReader.Create(document.Content))
            {
                xml = XElement.Load(reader);
            }

            // The element is matched by local name, so any namespace is accepted. SingleOrDefault
            // throws if the element appears more than once, and null leaves the content as it was.
            var pCertificateTokenElement = xml.Descendants().SingleOrDefault(a => a.Name.LocalName == "submitCovidWorkerRegistrRequest");
            if (pCertificateTokenElement != null)
            {
                using (var newStream = new MemoryStream())
                {
                    using (XmlWriter writer = XmlWriter.Create(newStream))
                    {
                        pCertificateTokenElement.WriteTo(writer);
                    }
                    // Rewinding both streams makes the copy start at the beginning of the buffer
                    // and overwrite the original from its first byte.
                    newStream.Position = 0;
                    document.Content.Position = 0;
                    // Setting the length to the new size before copying means no tail of a longer
                    // original survives.
                    document.Content.SetLength(newStream.Length);
                    newStream.StreamCopyTo(document.Content);

                }
            }
        }

    }
}
