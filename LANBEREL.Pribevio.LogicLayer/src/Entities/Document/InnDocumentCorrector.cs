/*
 * Replaces the first INN attribute in the document's XML with the INN read from the company's CEO
 * certificate, but only when the company has a certificate and the two values differ. Correct
 * reloads the document together with its connection, parses the content and edits the attribute in
 * place. It then writes the whole document back in Windows-1251 into the content stream.
 */
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Utility.Streams;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Entities.Document
{
    /// <summary>
    /// Класс корректировки документа ответа на запрос подтверждения ОКВЭД
    /// </summary>
    internal class InnDocumentCorrector : IDocumentCorrector
    {
        protected IPribevioDalFacade _dalFacade;
        /// <summary>
        /// The attribute is matched by its full name, so only an INN attribute with no namespace is
        /// found.
        /// </summary>
        protected XName innAtrName = "INN";

        public InnDocumentCorrector(IPribevioDalFacade dalFacade)
        {
            _dalFacade = dalFacade;
        }

        /// <summary>
        /// Корретировка ИНН в ответе подтверждения ОКВЭД на полученный из сертификата руководителя
        /// </summary>
        /// <param name="document">Документ, перезаписываемый корректором</param>
        public void Correct(LANBEREL.Pribevio.DAL.Entities.IDocument document)
        {
            // The reload replaces the local reference, so the rest of the method works on the
            // reloaded instance and not on the object the caller passed in.
            document = _dalFacade.Repositories.DocumentRepository.Reload(document, _dalFacade.Includes.DocumentIncludesSet.LoadConnection);
            var conn = _dalFacade.Repositories.ConnectionRepository.Query(new DAL.PribevioConnectionQueryParam() { Identifier = document.RelatedConnectionIdentifier.ToString() })
                .FirstOrDefault();
            if (conn.Company.CeoCertificate == null) return;
            XDocument xml;

            using (XmlReader reader = XmlReader.Create(document.Content))
            {
                xml = XDocument.Load(reader);
            }
            // Descendants() leaves out the root element, so an INN attribute on the root is
            // ignored. The first matching element in document order wins.
            var element = xml.Root
                .Descendants()
                .Where(e => e.Attributes().Any(a => a.Name == innAtrName))
                .Select(b => b.Attribute(innAtrName)).FirstOrDefault();
            if(element!=null)
            {
                var newInn = TORDALOR.Crypto.Helper.GetInnFromCertificate(conn.Company.CeoCertificate);
                // When the INN already matches, nothing is rewritten and the content stays as it
                // was.
                if (!element.Value.Equals(newInn))
                {
                    element.Value = newInn;
                    using (var newStream = StreamLocator.GetTempStream())
                    {
                        using (XmlWriter writer = XmlWriter.Create(newStream,
                            new XmlWriterSettings() { OmitXmlDeclaration = false, Encoding = Encodings.Windows1251 }))
                        {
                            xml.WriteTo(writer);
                        }
                        newStream.Position = 0;
                        document.ClearContent();
                        newStream.StreamCopyTo(document.Content);
                        // Rewinds the content so the next reader starts from the beginning.
                        document.Content.Position = 0;
                    }
                }
            }
        }
    }
}
