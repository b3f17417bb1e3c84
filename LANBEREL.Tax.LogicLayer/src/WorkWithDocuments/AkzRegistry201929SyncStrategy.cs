/*
 * Brings a single included registry document's name and totals into the main registry document and
 * writes it back into the same content stream. The main XML is read first, then the included one,
 * each with the generated Файл type of its own schema. The main object's registry section is
 * replaced by one built from the included totals. The stream is then cleared and reserialized.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Tax.DAL.Entities;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_29_1_838_00_05_02_01;
using КНД1150116Documents = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_29_2_1_838_00_05_02_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class AkzRegistry201929SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainXmlDocument = (Файл) new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // The code expects at most one included document, and SingleOrDefault throws on two or
            // more. An empty sequence leaves the main stream unwritten.
            var includedDocumentToProcess = includedDocuments.SingleOrDefault();
            if (includedDocumentToProcess == null) return;

            includedDocumentToProcess.Content.Position = 0;

            var includedXmlDocument =
                (КНД1150116Documents.Файл)
                new XmlSerializer(typeof(КНД1150116Documents.Файл)).Deserialize(includedDocumentToProcess.Content);

            // The reference is the included ИдФайл with ".xml" appended.
            mainXmlDocument.Документ.НаимРеестрАк20129 = $"{includedXmlDocument.ИдФайл}.xml";

            // The section is built anew rather than merged, so values previously held by the main
            // document are discarded.
            mainXmlDocument.Документ.РеестрАк20129 = new ФайлДокументРеестрАк20129
            {
                РрАк2012945 = new ФайлДокументРеестрАк20129РрАк2012945()
                {
                    ОбВинДок4Итог = includedXmlDocument.Документ?.РеестрАк20129?.РрАк2012945?.ОбВинДок4Итог ?? 0M,
                    ОбВинДок5Итог = includedXmlDocument.Документ?.РеестрАк20129?.РрАк2012945?.ОбВинДок5Итог ?? 0M
                },
                РрАк2012967 = new ФайлДокументРеестрАк20129РрАк2012967()
                {
                    ОбПТДок6Итог = includedXmlDocument.Документ?.РеестрАк20129?.РрАк2012967?.ОбПТДок6Итог ?? 0M,
                    ОбПТДок7Итог = includedXmlDocument.Документ?.РеестрАк20129?.РрАк2012967?.ОбПТДок7Итог ?? 0M
                }
            };

            // Without truncation, shorter output would leave stale bytes of the old XML at the end
            // of the stream.
            mainDocument.Content.SetLength(0);

            var xmlNamespaces = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace keeps XmlSerializer from adding its
            // default xsi and xsd declarations to the root.
            xmlNamespaces.Add(string.Empty, string.Empty);

            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof (Файл)).Serialize(xmlWriter, mainXmlDocument, xmlNamespaces);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
