/*
 * Copies one included document's registry into the main document's XML: both streams are
 * deserialized into their own schema Файл types, the main document takes the included file's
 * ИдФайл as НаимРеестрПрвзД_14 and a rebuilt РеестрПрвзД_14 array, and the result is serialized
 * back over the main stream. With no included document, the main stream's bytes are not rewritten.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_1_818_01_05_01_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Стратегия синхронизации данных документа 818.
    /// </summary>
    /// <seealso cref="IDocumentContentSyncStrategy" />
    internal class PrvzdRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        /// <summary>
        /// Синхронизировать данные документа с данными его связанных документов
        /// </summary>
        /// <param name="mainDocument">Основной документ</param>
        /// <param name="includedDocuments">Связанные документы</param>
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            // The deserializer reads from the current position, which earlier use may have left at
            // the end.
            mainDocument.Content.Position = 0;

            Файл mainDocumentXml = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // Yields null for an empty sequence but throws InvalidOperationException for more than
            // one document.
            IDocument includedDocument = includedDocuments.SingleOrDefault();

            if (includedDocument == null)
                return;

            includedDocument.Content.Position = 0;

            LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_01_01.Файл includedContent = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_01_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_01_01.Файл))
                .Deserialize(includedDocument.Content);

            // For example, an ИдФайл of "ABC" becomes "ABC.xml".
            mainDocumentXml.Документ.НаимРеестрПрвзД_14 = includedContent.ИдФайл + ".xml";
            // The array is replaced, not merged; each row keeps only КодОпер and СтоимУслугИт.
            // КодОпер is matched by its XML enum name between the two schema enums.
            mainDocumentXml.Документ.РеестрПрвзД_14 = includedContent.Документ.РеестрПрвзД_14.Select(r => new ФайлДокументРеестрПрвзД_14()
            {
                КодОпер          = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрПрвзД_14КодОпер>(),
                СтоимУслугИт     = r.СтоимУслугИт
            }).ToArray();

            // Truncating keeps a shorter result from leaving old trailing bytes.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // Stops XmlSerializer from adding the default xsi and xsd declarations to the root.
            ns.Add(string.Empty, string.Empty);

            var settings = new XmlWriterSettings
            {
                Encoding = Encoding.GetEncoding(1251)
            };

            // Disposing flushes the writer; XmlWriter.Create leaves the stream open by default.
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, settings))
            {
                new XmlSerializer(typeof(Файл))
                    .Serialize(writer, mainDocumentXml, ns);
            }

            // Rewinds so callers read the new content from the start.
            mainDocument.Content.Position = 0;
        }
    }
}
