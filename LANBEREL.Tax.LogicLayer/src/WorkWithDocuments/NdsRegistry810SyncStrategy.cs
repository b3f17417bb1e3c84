/*
 * Brings a main registry document's XML into line with its one included registry-table document.
 * The main content is deserialized as Файл, the included document's ИдФайл plus .xml is stored as
 * НаимРеестрТД_1, and its РеестрТД_1 rows are copied over as КодОпер and НалБазаИт pairs. The main
 * stream is then emptied, serialized again in code page 1251 and rewound to 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_1_810_01_05_01_03;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using System.Xml.Linq;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    class NdsRegistry810SyncStrategy :IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            Файл mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);
            // An empty list gives null, and the method returns without rewriting the main content.
            // More than one included document makes SingleOrDefault throw.
            IDocument regTablesDoc = includedDocuments.SingleOrDefault();
            if(regTablesDoc.IsNull())return;
            regTablesDoc.Content.Position = 0;
            LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_2_1_810_02_05_01_03.Файл registryDoc =
                (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_2_1_810_02_05_01_03.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTDNDS_2_1_810_02_05_01_03.Файл)).Deserialize(regTablesDoc.Content);
            mainDoc.Документ.НаимРеестрТД_1 = registryDoc.ИдФайл + ".xml";
            // КодОпер crosses between the two enum types by its XML enum name, so values are
            // matched by serialized name, not by numeric value.
            mainDoc.Документ.РеестрТД_1 = registryDoc.Документ.РеестрТД_1.Select(r => new ФайлДокументРеестрТД_1 { 
                КодОпер = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.GetXmlEnumValue<ФайлДокументРеестрТД_1КодОпер>(LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.ToXmlEnumName(r.КодОпер)), 
                НалБазаИт =  r.НалБазаИт}).ToArray();
            // Truncating first stops a longer old document from leaving bytes after the new XML.
            // The empty prefix mapping keeps xsi and xsd namespace declarations off the root
            // element.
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
