/*
 * Rewrites a main registry document's XML from its single included registry-table document. After
 * deserializing the main content as Файл, it sets НаимРеестрТРД_5 to the included document's
 * ИдФайл with .xml appended. It replaces РеестрТРД_5 with rows holding each included row's КодОпер
 * and НалБазаИт. The main stream is then cleared, serialized again in code page 1251 without
 * namespace declarations, and rewound to 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_01_03;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class NdsRegistry811SyncStrategy :IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            Файл mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);
            // SingleOrDefault returns null when there are no included documents, which leaves the
            // main content as it was. Two or more included documents make it throw.
            IDocument regTablesDoc = includedDocuments.SingleOrDefault();
            if(regTablesDoc.IsNull())return;
            regTablesDoc.Content.Position = 0;
            LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_01_03.Файл registryDoc =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_01_03.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_01_03.Файл)).Deserialize(regTablesDoc.Content);
            mainDoc.Документ.НаимРеестрТРД_5 = registryDoc.ИдФайл + ".xml";
            // Each КодОпер is mapped to the target enum through its XML enum name, so values are
            // matched by serialized name rather than by number.
            mainDoc.Документ.РеестрТРД_5 = registryDoc.Документ.РеестрТРД_5.Select(r => new ФайлДокументРеестрТРД_5 { 
                КодОпер = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.GetXmlEnumValue<ФайлДокументРеестрТРД_5КодОпер>(LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.ToXmlEnumName(r.КодОпер)), 
                НалБазаИт =  r.НалБазаИт}).ToArray();
            // Clearing the stream before writing keeps bytes of a longer previous document from
            // trailing the new XML.
            mainDocument.Content.SetLength(0);
            XmlSerializerNamespaces names = new XmlSerializerNamespaces();
            names.Add(string.Empty, string.Empty);
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = System.Text.Encoding.GetEncoding(1251) }))
            {
                var xmlSerializer = new XmlSerializer(typeof(Файл));
                xmlSerializer.Serialize(writer, mainDoc, names);
            }
            mainDocument.Content.Position = 0;
        }
    }
}
