/*
 * Synchronizes the main registry XML with its one included registry file for this form version.
 * The main content is parsed, the included file supplies the name reference and the row list, and
 * the updated object is serialized back into the same stream. Reading, mapping and writing all
 * happen in that order within one call, with no state kept between calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using КО_РРПРВЗНДС_1_818_01_05_06_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_1_818_01_05_06_01;
using КО_РРПРВЗНДС_2_1_818_02_05_06_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_06_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class PrvzRegistryV506SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(Tax.DAL.Entities.IDocument mainDocument, IEnumerable<Tax.DAL.Entities.IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            // The main content is deserialized before checking for an included document, so
            // malformed main XML throws even when nothing is included.
            КО_РРПРВЗНДС_1_818_01_05_06_01.Файл mainDocFile =
                (КО_РРПРВЗНДС_1_818_01_05_06_01.Файл) new XmlSerializer(typeof (КО_РРПРВЗНДС_1_818_01_05_06_01.Файл)).Deserialize(mainDocument.Content);
            Tax.DAL.Entities.IDocument docFile = includedDocuments.SingleOrDefault();
            if (docFile == null) return;

            docFile.Content.Position = 0;
            КО_РРПРВЗНДС_2_1_818_02_05_06_01.Файл file = (КО_РРПРВЗНДС_2_1_818_02_05_06_01.Файл)new XmlSerializer(typeof(КО_РРПРВЗНДС_2_1_818_02_05_06_01.Файл)).Deserialize(docFile.Content);
            // Only the included file's identifier plus ".xml" is stored; for example, "ABC"
            // becomes "ABC.xml".
            mainDocFile.Документ.НаимРеестрПрвзД_14 = file.ИдФайл + ".xml";
            // Codes pass between the two generated enums by their XML text, not by numeric value,
            // so the target enum must declare every name the source can produce.
            mainDocFile.Документ.РеестрПрвзД_14 = file.Документ.РеестрПрвзД_14.Select(r => new КО_РРПРВЗНДС_1_818_01_05_06_01.ФайлДокументРеестрПрвзД_14
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<КО_РРПРВЗНДС_1_818_01_05_06_01.ФайлДокументРеестрПрвзД_14КодОпер>(),
                СтоимУслугИт = r.СтоимУслугИт,
            }).ToArray();
            // сериализуем документ и записываем его в главный документ
            mainDocument.Content.SetLength(0);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // An empty prefix bound to the empty namespace keeps xsi and xsd declarations off the
            // root.
            ns.Add(string.Empty, string.Empty);
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(КО_РРПРВЗНДС_1_818_01_05_06_01.Файл)).Serialize(writer, mainDocFile, ns);
            }
            // Rewinding after the flushed write lets later readers see the new content from its
            // first byte.
            mainDocument.Content.Position = 0;
        }
    }
}
