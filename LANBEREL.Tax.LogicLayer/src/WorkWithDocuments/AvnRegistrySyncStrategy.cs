/*
 * Rewrites a main registry XML document from the single included registry document attached to it.
 * SyncDocumentContent deserializes the main Content, reads the included one with the
 * KO_RRAVNNDS_2_1 schema, copies its ИдФайл and registry rows into the main object, and serializes
 * that object back into the same stream. Content is therefore both input and output: it is rewound
 * before reading, truncated before writing and rewound at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_01_01;
using KO_RRAVNNDS_2_1_814_02_05_01_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_2_1_814_02_05_01_01;
using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_01_01.Файл;
using ФайлДокументРеестрАВН_9 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_01_01.ФайлДокументРеестрАВН_9;
using ФайлДокументРеестрАВН_9КодОпер = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_01_01.ФайлДокументРеестрАВН_9КодОпер;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Holds no state, and each call creates its own serializers.
    /// </summary>
    class AvnRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        /// <summary>
        /// includedDocuments may hold zero or one item, because SingleOrDefault throws on two or
        /// more. НаимРеестрАВН_9 becomes ИдФайл plus ".xml" ("X" gives "X.xml"). РеестрАВН_9 is
        /// replaced, not merged: each included row yields a new row that carries only КодОпер and
        /// НалБазаИт, with КодОпер matched between the two enums by its XmlEnum name.
        /// </summary>
        public void SyncDocumentContent(IDocument mainDocument,
            IEnumerable<IDocument> includedDocuments)
        {
            // Установим позицию для считывания содержимого документа.
            mainDocument.Content.Position = 0;

            // Десериализация основного документа.
            var mainDeserializedDocument = (Файл)
                new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // Вложенных документов может не быть.
            var includedDocument = includedDocuments.SingleOrDefault();

            // Returning here writes nothing back, so the main content stays as it was.
            if (includedDocument == null)
                return;

            // Установим позицию для считывания содержимого документа.
            includedDocument.Content.Position = 0;

            // Десериализация вложенного документа.
            var includedDeserializedDocument = (
                    KO_RRAVNNDS_2_1_814_02_05_01_01.Файл)
                new XmlSerializer(typeof(KO_RRAVNNDS_2_1_814_02_05_01_01.Файл))
                    .Deserialize(includedDocument.Content);

            // Заносим ИдФайл из вложенного документа 
            // в поле НаимРеестрАВН_9 основного.
            mainDeserializedDocument.Документ.НаимРеестрАВН_9 =
                includedDeserializedDocument.ИдФайл + ".xml";

            // Создаем недостающие объекты ФайлДокументРеестрАВН_9 в основном документе.
            mainDeserializedDocument.Документ.РеестрАВН_9 =
                includedDeserializedDocument.Документ.РеестрАВН_9
                    .Select(r =>
                        new ФайлДокументРеестрАВН_9
                        {
                            // Не хотелось бы заводить здесь приведения типов, но SonarQube недоволен.
                            КодОпер = (ФайлДокументРеестрАВН_9КодОпер)
                                EnumExtensions.GetXmlEnumValue<ФайлДокументРеестрАВН_9КодОпер>(
                                    r.КодОпер.ToXmlEnumName()),
                            НалБазаИт = r.НалБазаИт
                        }
                    )
                    .ToArray();

            // Очищаем содержимое основного документа.
            mainDocument.Content.SetLength(0);

            // Сериализуем результат в основной документ.
            var ns = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace suppresses the default xmlns:xsi and
            // xmlns:xsd declarations on the root element.
            ns.Add(string.Empty, string.Empty);

            // Output is written in Windows-1251. Disposing the writer flushes it, and Content
            // stays open because CloseOutput defaults to false.
            using (var xw = XmlWriter.Create(mainDocument.Content,
                new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                // Because Content was truncated first, bytes from a longer earlier version cannot
                // trail this output.
                new XmlSerializer(typeof(Файл)).Serialize(xw, mainDeserializedDocument, ns);
            }

            // Установим позицию для считывания содержимого документа.
            mainDocument.Content.Position = 0;
        }
    }
}
