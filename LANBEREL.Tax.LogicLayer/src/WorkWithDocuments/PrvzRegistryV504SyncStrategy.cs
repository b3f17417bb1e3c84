/*
 * Copies the single included registry file into the main registry XML. Both Content streams are
 * deserialized into their generated types, the included file's name and rows overwrite those of
 * the main document, and the main stream is then truncated and rewritten in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using КО_РРПРВЗНДС_1_818_01_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_1_818_01_05_04_01;
using КО_РРПРВЗНДС_2_1_818_02_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_04_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class PrvzRegistryV504SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(Tax.DAL.Entities.IDocument mainDocument, IEnumerable<Tax.DAL.Entities.IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            КО_РРПРВЗНДС_1_818_01_05_04_01.Файл mainDocFile =
                (КО_РРПРВЗНДС_1_818_01_05_04_01.Файл) new XmlSerializer(typeof (КО_РРПРВЗНДС_1_818_01_05_04_01.Файл)).Deserialize(mainDocument.Content);
            // SingleOrDefault throws when more than one document is included; with none, the
            // method returns and the main content is not rewritten.
            Tax.DAL.Entities.IDocument docFile = includedDocuments.SingleOrDefault();
            if (docFile == null)
                return;

            docFile.Content.Position = 0;
            КО_РРПРВЗНДС_2_1_818_02_05_04_01.Файл file = (КО_РРПРВЗНДС_2_1_818_02_05_04_01.Файл)new XmlSerializer(typeof(КО_РРПРВЗНДС_2_1_818_02_05_04_01.Файл)).Deserialize(docFile.Content);
            // The stored name is the included file's ИдФайл with an extension appended, so an
            // ИдФайл of "ABC" becomes "ABC.xml".
            mainDocFile.Документ.НаимРеестрПрвзД_14 = file.ИдФайл + ".xml";
            // Rows are replaced, not merged, and only КодОпер and СтоимУслугИт are carried over;
            // КодОпер moves between the two generated enums by its XML enum name, so both enums
            // must declare that name.
            mainDocFile.Документ.РеестрПрвзД_14 = file.Документ.РеестрПрвзД_14.Select(r => new КО_РРПРВЗНДС_1_818_01_05_04_01.ФайлДокументРеестрПрвзД_14
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<КО_РРПРВЗНДС_1_818_01_05_04_01.ФайлДокументРеестрПрвзД_14КодОпер>(),
                СтоимУслугИт = r.СтоимУслугИт,
            }).ToArray();
            // сериализуем документ и записываем его в главный документ
            mainDocument.Content.SetLength(0);
            // Mapping the empty prefix to no namespace stops the serializer from adding xsi and
            // xsd declarations to the root element.
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(КО_РРПРВЗНДС_1_818_01_05_04_01.Файл)).Serialize(writer, mainDocFile, ns);
            }
            // Disposing the writer flushes it without closing the stream, so rewinding here leaves
            // the new XML ready to read from the start.
            mainDocument.Content.Position = 0;
        }
    }
}
