/*
 * Runs the same sync for another form version. It reads the main and included registry XML, copies
 * the included file's name and rows into the main document, then writes the result back over the
 * main stream in the Windows-1251 code page. Both Content streams must be seekable, and the main
 * one writable, because positions are reset and the main stream is truncated.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using КО_РРПРВЗНДС_1_818_01_05_05_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_1_818_01_05_05_01;
using КО_РРПРВЗНДС_2_1_818_02_05_05_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRPRVZNDS_2_1_818_02_05_05_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class PrvzRegistryV505SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(Tax.DAL.Entities.IDocument mainDocument, IEnumerable<Tax.DAL.Entities.IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            КО_РРПРВЗНДС_1_818_01_05_05_01.Файл mainDocFile =
                (КО_РРПРВЗНДС_1_818_01_05_05_01.Файл) new XmlSerializer(typeof (КО_РРПРВЗНДС_1_818_01_05_05_01.Файл)).Deserialize(mainDocument.Content);
            // More than one included document makes SingleOrDefault throw; with none, the method
            // returns before anything is written.
            Tax.DAL.Entities.IDocument docFile = includedDocuments.SingleOrDefault();
            if (docFile == null) return;

            docFile.Content.Position = 0;
            КО_РРПРВЗНДС_2_1_818_02_05_05_01.Файл file = (КО_РРПРВЗНДС_2_1_818_02_05_05_01.Файл)new XmlSerializer(typeof(КО_РРПРВЗНДС_2_1_818_02_05_05_01.Файл)).Deserialize(docFile.Content);
            mainDocFile.Документ.НаимРеестрПрвзД_14 = file.ИдФайл + ".xml";
            // Only КодОпер and СтоимУслугИт survive the mapping; any rows the main document held
            // before are discarded.
            mainDocFile.Документ.РеестрПрвзД_14 = file.Документ.РеестрПрвзД_14.Select(r => new КО_РРПРВЗНДС_1_818_01_05_05_01.ФайлДокументРеестрПрвзД_14
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<КО_РРПРВЗНДС_1_818_01_05_05_01.ФайлДокументРеестрПрвзД_14КодОпер>(),
                СтоимУслугИт = r.СтоимУслугИт,
            }).ToArray();
            // сериализуем документ и записываем его в главный документ
            mainDocument.Content.SetLength(0);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add(string.Empty, string.Empty);
            // The stream was truncated first because the new XML may be shorter than the old, and
            // leftover bytes would otherwise follow the closing tag.
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(КО_РРПРВЗНДС_1_818_01_05_05_01.Файл)).Serialize(writer, mainDocFile, ns);
            }
            // The writer's disposal flushed the data but left the stream open, so rewinding lets
            // the next reader start at the beginning.
            mainDocument.Content.Position = 0;
        }
    }
}
