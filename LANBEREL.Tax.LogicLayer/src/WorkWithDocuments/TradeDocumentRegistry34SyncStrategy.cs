/*
 * Fills the main trade-document registry XML from its single attached document, kept as the
 * entity's content stream. Both streams are deserialized with their own generated types. The
 * child's file id becomes the main reference name, and the child's rows replace the main rows. The
 * main stream is then rewritten in Windows-1251 and rewound, and if nothing is attached the main
 * content is not rewritten.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_34TD_1_829_01_05_02_01;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class TradeDocumentRegistry34SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainFile = (Файл)(new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content));
            var childEntity = includedDocuments.SingleOrDefault();
            if (childEntity == null)
            {
                return;
            }

            childEntity.Content.Position = 0;
            // The attached document is read with a separate class set, so rows must be rebuilt
            // rather than assigned.
            var childFile = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_34TD_2_1_829_01_05_01_01.Файл)(new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_34TD_2_1_829_01_05_01_01.Файл)).Deserialize(childEntity.Content));
            mainFile.Документ.НаимРеестрТД_347198 = childFile.ИдФайл + ".xml";
            // Only the three excise totals are carried across for each row.
            mainFile.Документ.РеестрТД_347198 =
                childFile.Документ.РеестрТД_347198
                    .Select(
                        r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_34TD_1_829_01_05_02_01.ФайлДокументРеестрТД_347198
                        {
                            ИтАкцОсвУпл = r.ИтАкцОсвУпл,
                            ИтАкцУплВозм = r.ИтАкцУплВозм,
                            ИтАкцУплВыч = r.ИтАкцУплВыч
                        })
                    .ToArray();

            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // This mapping suppresses the default xsi and xsd namespace declarations.
            ns.Add(string.Empty, string.Empty);
            using (var xw = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                (new XmlSerializer(typeof(Файл))).Serialize(xw, mainFile, ns);
            }
            mainDocument.Content.Position = 0;
        }
    }
}
