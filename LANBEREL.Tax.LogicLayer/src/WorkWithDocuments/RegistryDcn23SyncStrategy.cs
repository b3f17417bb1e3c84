/*
 * Rewrites the main registry XML so that its CN23 registry section mirrors the single included
 * document. The main stream is deserialized, the included stream is deserialized with its own
 * schema, and the name and rows are copied across. The main stream is then truncated and the
 * updated object is serialized back into it. The main Content stream is read and overwritten in
 * place, so it must be seekable and writable.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_1_833_01_05_01_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_2_1_833_01_05_01_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments {
    internal class RegistryDcn23SyncStrategy : IDocumentContentSyncStrategy {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments) {
            // Deserialization starts at the current position, so the stream is rewound first to
            // reach the root element.
            mainDocument.Content.Position = 0;

            var firstFile_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_1_833_01_05_01_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_1_833_01_05_01_01.Файл))
                    .Deserialize(mainDocument.Content);

            // Zero included documents yields null and ends the sync. Two or more make
            // SingleOrDefault throw InvalidOperationException.
            var secondFile_1155126_501_832_01_05_01_01 = includedDocuments.SingleOrDefault();

            // With nothing included, the main document's bytes are left as they were.
            if (secondFile_1155126_501_832_01_05_01_01 == null) {
                return;
            }

            secondFile_1155126_501_832_01_05_01_01.Content.Position = 0;
            var secondTransformed_1155126_501_832_01_05_01_01 =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_2_1_833_01_05_01_01.Файл)new XmlSerializer(
                        typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_2_1_833_01_05_01_01.Файл))
                    .Deserialize(secondFile_1155126_501_832_01_05_01_01.Content);

            //перезаполняем основной файл нужными данными
            firstFile_1155126_501_832_01_05_01_01.Документ.НаимРеестрТДCN23 = secondTransformed_1155126_501_832_01_05_01_01.ИдФайл + ".xml";
            // Old rows are replaced, not merged. Each included row becomes a new row carrying only
            // КодОпер and НалБазаИт, in the same order. КодОпер goes through ToXmlEnumName and
            // GetXmlEnumValue because the two schemas declare separate enum types. The name set
            // just above is ИдФайл plus ".xml", so "X" becomes "X.xml".
            firstFile_1155126_501_832_01_05_01_01.Документ.РеестрТДCN23 =
                secondTransformed_1155126_501_832_01_05_01_01.Документ.РеестрТДCN23.Select(
                        r =>
                            new ФайлДокументРеестрТДCN23() {
                                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТДCN23КодОпер>(),
                                НалБазаИт = r.НалБазаИт
                            }
                    )
                    .ToArray();

            //удаляем все содержимое в основном файле декларации
            mainDocument.Content.SetLength(0);

            // Mapping an empty prefix to an empty namespace stops XmlSerializer from writing its
            // default xsi and xsd declarations.
            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            //сохраняем перезаполненный (синхронизированный) поток основного документа
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) })) {
                // The stream was cut to zero length beforehand, so no tail of a longer old version
                // can remain after the new XML. The output is encoded in code page 1251, and
                // disposing the writer flushes it into the stream.
                new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDCN23_1_833_01_05_01_01.Файл))
                    .Serialize(xmlWriter, firstFile_1155126_501_832_01_05_01_01, xmlNamespaces);
            }

            // Rewound so the caller reads the synchronized XML from the start.
            mainDocument.Content.Position = 0;
        }
    }
}
