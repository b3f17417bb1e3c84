/*
 * Writes the included gas-transport registry into the main registry document for this version.
 * Both streams are rewound and deserialized, the included file's identifier and its rows with
 * НалБазаИт totals replace the main document's reference and rows, and the main stream is emptied
 * and reserialized. Streams must be seekable, and the main one writable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using КО_РРГАЗНДС_1_821_01_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_04_01;
using КО_РРГАЗНДС_2_1_821_02_05_04_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_04_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class TrGazRegistryV504SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(Tax.DAL.Entities.IDocument mainDocument, IEnumerable<Tax.DAL.Entities.IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            КО_РРГАЗНДС_1_821_01_05_04_01.Файл mainDocFile =
                (КО_РРГАЗНДС_1_821_01_05_04_01.Файл) new XmlSerializer(typeof (КО_РРГАЗНДС_1_821_01_05_04_01.Файл)).Deserialize(mainDocument.Content);
            // SingleOrDefault throws for several included documents; returning on none leaves the
            // main content unchanged.
            Tax.DAL.Entities.IDocument docFile = includedDocuments.SingleOrDefault();
            if (docFile == null) return;
            
            docFile.Content.Position = 0;
            КО_РРГАЗНДС_2_1_821_02_05_04_01.Файл file = (КО_РРГАЗНДС_2_1_821_02_05_04_01.Файл)new XmlSerializer(typeof(КО_РРГАЗНДС_2_1_821_02_05_04_01.Файл)).Deserialize(docFile.Content);
            // The reference is ИдФайл with ".xml" appended, so "ABC" is stored as "ABC.xml".
            mainDocFile.Документ.НаимРеестрТрГаз_3 = file.ИдФайл + ".xml";
            // The old rows are dropped; each new row keeps just КодОпер, matched across enums by
            // XML name, and НалБазаИт.
            mainDocFile.Документ.РеестрТрГаз_3 = file.Документ.РеестрТрГаз_3.Select(r => new КО_РРГАЗНДС_1_821_01_05_04_01.ФайлДокументРеестрТрГаз_3
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<КО_РРГАЗНДС_1_821_01_05_04_01.ФайлДокументРеестрТрГаз_3КодОпер>(),
                НалБазаИт = r.НалБазаИт,
            }).ToArray();
            // сериализуем документ и записываем его в главный документ
            mainDocument.Content.SetLength(0);
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            // Without this mapping the serializer would add default xsi and xsd namespace
            // declarations.
            ns.Add(string.Empty, string.Empty);
            // The stream is already empty, so only the new XML remains; the declaration names the
            // Windows-1251 encoding.
            using (XmlWriter writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(КО_РРГАЗНДС_1_821_01_05_04_01.Файл)).Serialize(writer, mainDocFile, ns);
            }
            // Disposing the writer flushed it but kept the stream open, so it can be rewound for
            // reading.
            mainDocument.Content.Position = 0;

        }
    }
}
