/*
 * Copies one included document's registry into the main document's XML: both streams are
 * deserialized into their own schema Файл types, the main document takes the included file's
 * ИдФайл as НаимРеестрТрНеф_2 and a rebuilt РеестрТрНеф_2 array, and the result is serialized back
 * over the main stream. With no included document, the main stream's bytes are not rewritten.
 */
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_01_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Стратегия синхронизации данных документа 819.
    /// </summary>
    /// <seealso cref="IDocumentContentSyncStrategy" />
    internal class TrNefRegistrySyncStrategy : IDocumentContentSyncStrategy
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

            // This Файл type comes from the included document's own schema namespace, so its rows
            // are converted rather than assigned.
            LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_01_01.Файл includedContent = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_01_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_01_01.Файл))
                .Deserialize(includedDocument.Content);

            mainDocumentXml.Документ.НаимРеестрТрНеф_2 = includedContent.ИдФайл + ".xml";
            // The array is replaced, not merged; each row keeps only КодОпер and НалБазаИт, with
            // КодОпер matched by XML enum name.
            mainDocumentXml.Документ.РеестрТрНеф_2 = includedContent.Документ.РеестрТрНеф_2.Select(r => new ФайлДокументРеестрТрНеф_2()
            {
                КодОпер          = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрНеф_2КодОпер>(),
                НалБазаИт        = r.НалБазаИт
            }).ToArray();

            // The main XML is already in memory, so truncating is safe and leaves no old trailing
            // bytes.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // Stops XmlSerializer from adding the default xsi and xsd declarations.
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
