/*
 * Merges the one attached trade-document registry into the main XML document held in the entity's
 * content stream. The main stream is deserialized first, then the attached one with its own
 * generated classes. The child's file id and excise totals are written onto the main object. That
 * object is re-serialized over the truncated stream in Windows-1251, and the stream is rewound.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_1_828_01_05_02_02;
using System.Xml.Serialization;
using System.Xml;
using System.Text;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class TradeDocumentRegistry3SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainFile = (Файл)(new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content));
            // Zero included documents ends the method early, and more than one throws.
            var childEntity = includedDocuments.SingleOrDefault();
            if (childEntity == null)
            {
                return;
            }

            childEntity.Content.Position = 0;
            var childFile = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_2_1_828_01_05_01_01.Файл)(new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_2_1_828_01_05_01_01.Файл)).Deserialize(childEntity.Content));
            // For example, a child id of "B7" becomes the reference name "B7.xml".
            mainFile.Документ.НаимРеестрТД_37198 = childFile.ИдФайл + ".xml";
            mainFile.Документ.РеестрТД_37198 =
                childFile.Документ.РеестрТД_37198
                    .Select(
                        r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_1_828_01_05_02_02.ФайлДокументРеестрТД_37198
                        {
                            ИтАкцОсвУпл = r.ИтАкцОсвУпл,
                            ИтАкцУплВозм = r.ИтАкцУплВозм,
                            ИтАкцУплВыч = r.ИтАкцУплВыч
                        })
                    .ToArray();

            // Truncating keeps leftovers of the old document from following the new, possibly
            // shorter one.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            using (var xw = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                (new XmlSerializer(typeof(Файл))).Serialize(xw, mainFile, ns);
            }
            // The rewind lets the next reader start at the new content's first byte.
            mainDocument.Content.Position = 0;
        }
    }
}
