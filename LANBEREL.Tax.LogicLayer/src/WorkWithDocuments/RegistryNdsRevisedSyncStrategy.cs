/*
 * Copies the registry data of a single included document into the РеестрТРД_5 section of the main
 * registry XML. The main and included streams are deserialized with separate schema types. The
 * included ИдФайл and rows are transferred to the main object, which is serialized over the
 * emptied main stream. Because the main Content is overwritten in place, it must be seekable and
 * writable.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_02_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_02_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments {
    internal class RegistryNdsRevisedSyncStrategy : IDocumentContentSyncStrategy {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments) {
            // The stream is rewound because Deserialize begins wherever the position currently is.
            mainDocument.Content.Position = 0;

            var firstFile_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_02_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_02_01.Файл))
                    .Deserialize(mainDocument.Content);

            // No included document means null and an early return. Two or more make
            // SingleOrDefault throw InvalidOperationException.
            var secondFile_1155126_501_832_01_05_01_01 = includedDocuments.SingleOrDefault();

            // When nothing is included, the main content is not rewritten.
            if (secondFile_1155126_501_832_01_05_01_01 == null) {
                return;
            }

            secondFile_1155126_501_832_01_05_01_01.Content.Position = 0;
            var secondTransformed_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_02_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_02_01.Файл))
                    .Deserialize(secondFile_1155126_501_832_01_05_01_01.Content);

            //перезаполняем основной файл нужными данными
            firstFile_1155126_501_832_01_05_01_01.Документ.НаимРеестрТРД_5 = secondTransformed_1155126_501_832_01_05_01_01.ИдФайл + ".xml";
            // Existing main rows are discarded. Each included row maps to one new row holding just
            // КодОпер and НалБазаИт, keeping the order. КодОпер passes through ToXmlEnumName and
            // GetXmlEnumValue since the two enum types differ per schema. НаимРеестрТРД_5, set
            // above, is ИдФайл plus ".xml", so "B" becomes "B.xml".
            firstFile_1155126_501_832_01_05_01_01.Документ.РеестрТРД_5 =
                secondTransformed_1155126_501_832_01_05_01_01.Документ.РеестрТРД_5.Select(
                        r =>
                            new ФайлДокументРеестрТРД_5() {
                                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТРД_5КодОпер>(),
                                НалБазаИт = r.НалБазаИт
                            }
                    )
                    .ToArray();

            //удаляем все содержимое в основном файле декларации
            mainDocument.Content.SetLength(0);

            // An empty prefix bound to an empty namespace keeps XmlSerializer from adding xsi and
            // xsd declarations.
            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            //сохраняем перезаполненный (синхронизированный) поток основного документа
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) })) {
                // Truncation happened before this write, so no bytes of a longer earlier version
                // follow the new XML. Output uses code page 1251, and disposing the writer flushes
                // it into the stream.
                new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_02_01.Файл))
                    .Serialize(xmlWriter, firstFile_1155126_501_832_01_05_01_01, xmlNamespaces);
            }

            // The stream is rewound so the caller can read the result from the start.
            mainDocument.Content.Position = 0;
        }
    }
}
