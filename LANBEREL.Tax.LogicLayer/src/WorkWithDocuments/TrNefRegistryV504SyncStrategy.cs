/*
 * Rebuilds the main oil-transport registry XML from its one included registry file. Each stream is
 * rewound and deserialized, the included file's identifier and rows with КодОпер and НалБазаИт
 * overwrite the main document's, and the main stream is truncated and rewritten in Windows-1251.
 * Both streams need seeking, and the main one writing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using КО_РРНФТСНДС_1_819_01_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_04_01;
using КО_РРНФТСНДС_2_1_819_02_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_04_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class TrNefRegistryV504SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(Tax.DAL.Entities.IDocument mainDocument, IEnumerable<Tax.DAL.Entities.IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            КО_РРНФТСНДС_1_819_01_05_04_01.Файл mainDocFile =
                (КО_РРНФТСНДС_1_819_01_05_04_01.Файл) new XmlSerializer(typeof (КО_РРНФТСНДС_1_819_01_05_04_01.Файл)).Deserialize(mainDocument.Content);
            // More than one included document makes SingleOrDefault throw; with none, the main
            // stream is never rewritten.
            Tax.DAL.Entities.IDocument docFile = includedDocuments.SingleOrDefault();
            if (docFile == null) return;

            docFile.Content.Position = 0;
            КО_РРНФТСНДС_2_1_819_02_05_04_01.Файл file = (КО_РРНФТСНДС_2_1_819_02_05_04_01.Файл)new XmlSerializer(typeof(КО_РРНФТСНДС_2_1_819_02_05_04_01.Файл)).Deserialize(docFile.Content);
            // The main document refers to the included file by ИдФайл plus ".xml"; for example,
            // "ABC" gives "ABC.xml".
            mainDocFile.Документ.НаимРеестрТрНеф_2 = file.ИдФайл + ".xml";
            // The whole row array is replaced; codes cross between the generated enums through
            // their XML names, so each source name must exist in the target enum.
            mainDocFile.Документ.РеестрТрНеф_2 = file.Документ.РеестрТрНеф_2.Select(r => new КО_РРНФТСНДС_1_819_01_05_04_01.ФайлДокументРеестрТрНеф_2
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<КО_РРНФТСНДС_1_819_01_05_04_01.ФайлДокументРеестрТрНеф_2КодОпер>(),
                НалБазаИт = r.НалБазаИт,
            }).ToArray();
            // сериализуем документ и записываем его в главный документ
            mainDocument.Content.SetLength(0);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // The empty prefix mapping suppresses the default xsi and xsd declarations on the
            // root.
            ns.Add(string.Empty, string.Empty);
            // The writer writes into the just-emptied stream, so none of the old bytes can trail
            // the new XML.
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(КО_РРНФТСНДС_1_819_01_05_04_01.Файл)).Serialize(writer, mainDocFile, ns);
            }
            // The writer's disposal flushed the data without closing the stream; rewinding
            // prepares it for the next reader.
            mainDocument.Content.Position = 0;
        }
    }
}
