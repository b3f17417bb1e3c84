/*
 * Copies the totals of a single included registry document into the main document's XML and writes
 * the result back into the main document's content stream. Both streams are rewound, and each is
 * deserialized with its own generated Файл type. The main object then gets the included file's
 * name and a new totals section built from the included one. Finally the main stream is truncated,
 * serialized again in Windows-1251 and rewound for whoever reads it next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using LANBEREL.Tax.DAL.Entities;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_19_1_837_00_05_02_01;
using КНД1150115Documents = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAKZ_201_19_2_1_837_00_05_02_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class AkzRegistry201919SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainXmlDocument = (Файл) new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // SingleOrDefault accepts zero or one included document and throws if there are more.
            // With none, the method returns before anything is written, so the main content keeps
            // its old bytes.
            var includedDocumentToProcess = includedDocuments.SingleOrDefault();
            if (includedDocumentToProcess == null) return;

            includedDocumentToProcess.Content.Position = 0;

            var includedXmlDocument =
                (КНД1150115Documents.Файл)
                new XmlSerializer(typeof(КНД1150115Documents.Файл)).Deserialize(includedDocumentToProcess.Content);

            // The main document stores the included file's name, so an ИдФайл of "X" becomes
            // "X.xml".
            mainXmlDocument.Документ.НаимРеестрАк20119 = $"{includedXmlDocument.ИдФайл}.xml";

            mainXmlDocument.Документ.РеестрАк20119 = new ФайлДокументРеестрАк20119
            {
                РрАк2011945 = new ФайлДокументРеестрАк20119РрАк2011945
                {
                    ОбПТДок4Итог = includedXmlDocument.Документ?.РеестрАк20119?.РрАк2011945?.ОбПТДок4Итог ?? 0M,
                    ОбПТДок5Итог = includedXmlDocument.Документ?.РеестрАк20119?.РрАк2011945?.ОбПТДок5Итог ?? 0M
                },
                РрАк201191237 = new ФайлДокументРеестрАк20119РрАк201191237
                {
                    ОбПТДок12Итог = includedXmlDocument.Документ?.РеестрАк20119?.РрАк201191237?.ОбПТДок12Итог ?? 0M,
                    ОбПТДок3Итог = includedXmlDocument.Документ?.РеестрАк20119?.РрАк201191237?.ОбПТДок3Итог ?? 0M,
                    СумАкДок7Итог = includedXmlDocument.Документ?.РеестрАк20119?.РрАк201191237?.СумАкДок7Итог
                }
            };

            // Truncating first keeps the tail of the old, possibly longer XML from being left
            // after the new output.
            mainDocument.Content.SetLength(0);

            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof (Файл)).Serialize(xmlWriter, mainXmlDocument, xmlNamespaces);
            }

            // The stream ends up positioned after the written XML, so it is rewound for the next
            // reader.
            mainDocument.Content.Position = 0;
        }
    }
}
