/*
 * Carries the one attached railway registry into the main XML document stored in the entity's
 * content stream. The main stream is deserialized, and the attached stream is read with a distinct
 * set of generated classes. The child's file id and rows replace the corresponding main fields.
 * The main stream is then truncated, re-serialized in Windows-1251 without extra namespace
 * declarations, and rewound.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_01_01;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using LANBEREL.Utility.Extensions.EnumExtensions;
using файлДокументРеестрЖДПер_11КодОпер = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_01_01.ФайлДокументРеестрЖДПер_11КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class RailwayRegistryV501SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainFile = (Файл)(new XmlSerializer(typeof (Файл)).Deserialize(mainDocument.Content));
            // SingleOrDefault allows zero or one included document and throws on more.
            var childEntity = includedDocuments.SingleOrDefault();
            if (childEntity == null)
            {
                return;
            }

            childEntity.Content.Position = 0;
            var childFile = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_2_1_822_02_05_01_01.Файл) (new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_2_1_822_02_05_01_01.Файл)).Deserialize(childEntity.Content));
            mainFile.Документ.НаимРеестрЖДПер_11 = childFile.ИдФайл + ".xml";
            // Codes are mapped by name into the main format's own enum type, and the tax base is
            // copied as is.
            mainFile.Документ.РеестрЖДПер_11 =
                childFile.Документ.РеестрЖДПер_11
                    .Select(
                        r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_01_01.ФайлДокументРеестрЖДПер_11
                        {
                            КодОпер = EnumExtensions.GetXmlEnumValue<файлДокументРеестрЖДПер_11КодОпер>(EnumExtensions.ToXmlEnumName(r.КодОпер)),
                            НалБазаИт = r.НалБазаИт
                        })
                    .ToArray();

            // Without truncation, a shorter new document would leave old bytes after it.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            using (var xw = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                (new XmlSerializer(typeof(Файл))).Serialize(xw, mainFile, ns);
            }
            // Rewinding after the writer is disposed lets callers read the rewritten content from
            // the start.
            mainDocument.Content.Position = 0;
        }
    }
}
