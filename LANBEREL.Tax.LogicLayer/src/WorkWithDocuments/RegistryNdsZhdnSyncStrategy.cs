/*
 * Synchronizes the main registry XML's РеестрЖДН_7 section with a single included document. Both
 * streams are deserialized into their schema-specific types. The included ИдФайл and rows are
 * copied into the main object, which is serialized over the emptied main stream. The main Content
 * is read and replaced in place, so it has to be seekable and writable.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_02_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_2_1_812_02_05_02_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments {
    internal class RegistryNdsZhdnSyncStrategy : IDocumentContentSyncStrategy {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments) {
            // Deserialize reads from the current position, so the stream is rewound to reach the
            // root element.
            mainDocument.Content.Position = 0;

            var firstFile_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_02_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_02_01.Файл))
                    .Deserialize(mainDocument.Content);

            // No included document yields null and an early return. More than one makes
            // SingleOrDefault throw InvalidOperationException.
            var secondFile_1155126_501_832_01_05_01_01 = includedDocuments.SingleOrDefault();

            // Without an included document, the main stream is not rewritten.
            if (secondFile_1155126_501_832_01_05_01_01 == null) {
                return;
            }

            secondFile_1155126_501_832_01_05_01_01.Content.Position = 0;
            var secondTransformed_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_2_1_812_02_05_02_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_2_1_812_02_05_02_01.Файл))
                    .Deserialize(secondFile_1155126_501_832_01_05_01_01.Content);

            //перезаполняем основной файл нужными данными
            firstFile_1155126_501_832_01_05_01_01.Документ.НаимРеестрЖДН_7 = secondTransformed_1155126_501_832_01_05_01_01.ИдФайл + ".xml";
            // Previous main rows are dropped. Each included row becomes a new row carrying only
            // КодОпер and НалБазаИт, in source order. КодОпер is converted with ToXmlEnumName and
            // GetXmlEnumValue because each schema has its own enum type. The name set above is
            // ИдФайл with ".xml" appended, so "D" becomes "D.xml".
            firstFile_1155126_501_832_01_05_01_01.Документ.РеестрЖДН_7 =
                secondTransformed_1155126_501_832_01_05_01_01.Документ.РеестрЖДН_7.Select(
                        r =>
                            new ФайлДокументРеестрЖДН_7() {
                                                                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрЖДН_7КодОпер>(),
                                НалБазаИт = r.НалБазаИт
                            }
                    )
                    .ToArray();

            //удаляем все содержимое в основном файле декларации
            mainDocument.Content.SetLength(0);

            // An empty prefix for an empty namespace keeps XmlSerializer from emitting xsi and xsd
            // declarations.
            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            //сохраняем перезаполненный (синхронизированный) поток основного документа
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) })) {
                // The stream was truncated beforehand, so the new XML is not followed by leftover
                // bytes of a longer old version. The output is encoded in code page 1251, and
                // leaving the using block flushes the writer into the stream.
                new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_02_01.Файл))
                    .Serialize(xmlWriter, firstFile_1155126_501_832_01_05_01_01, xmlNamespaces);
            }

            // Rewound so the synchronized XML can be read from the beginning.
            mainDocument.Content.Position = 0;
        }
    }
}
