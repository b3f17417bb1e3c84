/*
 * Copies the single attached advance-payment registry into the main XML document held in the
 * entity's content stream. Both streams are deserialized with separate generated class sets, and
 * the child's file id and registry rows are written onto the main object. The main stream is then
 * overwritten in place and rewound. With no attached document the main content stays unchanged.
 */
using System.Linq;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_01_01;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using LANBEREL.Utility.Extensions.EnumExtensions;
using файлДокументРеестрАвПер_12КодОпер = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_01_01.ФайлДокументРеестрАвПер_12КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class AdvancePaymentRegistryV501SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainFile = (Файл)(new XmlSerializer(typeof (Файл)).Deserialize(mainDocument.Content));
            // SingleOrDefault throws when more than one included document is given.
            var childEntity = includedDocuments.SingleOrDefault();
            if (childEntity == null)
            {
                return;
            }

            childEntity.Content.Position = 0;
            var childFile = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_2_1_823_02_05_01_01.Файл) (new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_2_1_823_02_05_01_01.Файл)).Deserialize(childEntity.Content));
            mainFile.Документ.НаимРеестрАвПер_12 = childFile.ИдФайл + ".xml";
            // The main registry is replaced, not merged. Operation codes go through their name
            // because the two formats declare separate enum types.
            mainFile.Документ.РеестрАвПер_12 =
                childFile.Документ.РеестрАвПер_12
                    .Select(
                        r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_01_01.ФайлДокументРеестрАвПер_12
                        {
                            КодОпер = EnumExtensions.GetXmlEnumValue<файлДокументРеестрАвПер_12КодОпер>(EnumExtensions.ToXmlEnumName(r.КодОпер)),
                            НалБазаИт = r.НалБазаИт
                        })
                    .ToArray();

            // Truncating first keeps old bytes from trailing a shorter new document.
            mainDocument.Content.SetLength(0);
            var ns = new XmlSerializerNamespaces();
            // An empty prefix mapped to the empty namespace stops xsi and xsd declarations on the
            // root.
            ns.Add(string.Empty, string.Empty);
            using (var xw = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                (new XmlSerializer(typeof(Файл))).Serialize(xw, mainFile, ns);
            }
            mainDocument.Content.Position = 0;
        }
    }
}
