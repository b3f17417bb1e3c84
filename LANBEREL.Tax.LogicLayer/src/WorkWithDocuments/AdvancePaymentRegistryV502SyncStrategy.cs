/*
 * Rebuilds the main advance-payment registry XML from its one attached document. The main content
 * stream is deserialized first, so malformed main XML throws even when nothing is attached. The
 * child is read with its own generated types and its file id and rows are copied over. The main
 * stream is then rewritten in Windows-1251 and rewound.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_02_01;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using LANBEREL.Utility.Extensions.EnumExtensions;
using файлДокументРеестрАвПер_12КодОпер = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_02_01.ФайлДокументРеестрАвПер_12КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class AdvancePaymentRegistryV502SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainFile = (Файл)(new XmlSerializer(typeof (Файл)).Deserialize(mainDocument.Content));
            // Zero included documents ends the sync early, and more than one makes SingleOrDefault
            // throw.
            var childEntity = includedDocuments.SingleOrDefault();
            if (childEntity == null)
            {
                return;
            }

            childEntity.Content.Position = 0;
            var childFile = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_2_1_823_02_05_02_01.Файл) (new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_2_1_823_02_05_02_01.Файл)).Deserialize(childEntity.Content));
            // The reference name is the child id with an extension, e.g. id "A1" becomes "A1.xml".
            mainFile.Документ.НаимРеестрАвПер_12 = childFile.ИдФайл + ".xml";
            // Each child row yields one main row carrying its operation code and tax base, and an
            // empty child registry leaves an empty array.
            mainFile.Документ.РеестрАвПер_12 =
                childFile.Документ.РеестрАвПер_12
                    .Select(
                        r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_02_01.ФайлДокументРеестрАвПер_12
                        {
                            КодОпер = EnumExtensions.GetXmlEnumValue<файлДокументРеестрАвПер_12КодОпер>(EnumExtensions.ToXmlEnumName(r.КодОпер)),
                            НалБазаИт = r.НалБазаИт
                        })
                    .ToArray();

            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            using (var xw = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                (new XmlSerializer(typeof(Файл))).Serialize(xw, mainFile, ns);
            }
            // The using block disposed and so flushed the writer, so rewinding here exposes the
            // complete new XML to the next reader.
            mainDocument.Content.Position = 0;
        }
    }
}
