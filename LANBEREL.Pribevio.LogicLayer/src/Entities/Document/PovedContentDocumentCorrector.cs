/*
 * If the connection's company has a CEO certificate, the document's XML is cut down to its single
 * OKVEDConfirmationRequest element; otherwise nothing changes. Correct looks up the connection,
 * parses the content from the start, writes the element into a memory buffer and copies it over
 * the original stream.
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
    /// Класс корректировки документа запроса  запроса на получение информации о виде экономической деятельности
    /// </summary>
    internal class PovedContentDocumentCorrector : IDocumentCorrector
    {
        protected IPribevioDalFacade _dalFacade;

        public PovedContentDocumentCorrector(IPribevioDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Замена содержимого документа элементом OKVEDConfirmationRequest из пакета документов о смене ОКВЭД,
        /// если у организации есть сертификат руководителя
        /// </summary>
        /// <param name="document">Документ, перезаписываемый корректором</param>
        public void Correct(LANBEREL.Pribevio.DAL.Entities.IDocument document)
        {
            var conn = _dalFacade.Repositories.ConnectionRepository.Query(new DAL.PribevioConnectionQueryParam() { Identifier = document.RelatedConnectionIdentifier.ToString() })
                .FirstOrDefault();
            // A matching connection is required because its Company is read without a null check.
            // With no CEO certificate the document is left unchanged.
            if (conn.Company.CeoCertificate == null) return;


            document.Content.Position = 0;
            XElement xml;
            using (XmlReader reader = XmlReader.Create(document.Content))
            {
                xml = XElement.Load(reader);
            }

            // The element is matched by local name, so any namespace is accepted. More than one
            // match makes SingleOrDefault throw, and no match leaves the content unchanged.
            var pCertificateTokenElement = xml.Descendants().SingleOrDefault(a=>a.Name.LocalName== "OKVEDConfirmationRequest");
            if (pCertificateTokenElement != null)
            {
                using (var newStream = new MemoryStream())
                {
                    // Disposing the writer flushes the element into newStream before newStream is
                    // rewound and copied.
                    using (XmlWriter writer = XmlWriter.Create(newStream))
                    {
                        pCertificateTokenElement.WriteTo(writer);
                    }
                    newStream.Position = 0;
                    document.Content.Position = 0;
                    // The length is set to the new size before the copy, so none of a longer
                    // original remains.
                    document.Content.SetLength(newStream.Length);
                    newStream.StreamCopyTo(document.Content);

                }
            }
        }

    }
}
