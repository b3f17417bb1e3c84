using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_1_815_01_05_02_01;
using КНД1155115Documents = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_2_1_815_02_05_02_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Replaces the main document's per-operation registry rows with those of a single included
    /// document and writes the updated XML back into the main stream. Both documents are
    /// deserialized from their rewound streams. Rows are projected into the main schema's row type,
    /// with the operation code matched by its XML name. The stream is then emptied, reserialized
    /// and rewound.
    /// </summary>
    internal class MorRegistry815SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainXmlDocument = (Файл) new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            var includedDocumentToProcess = includedDocuments.SingleOrDefault();
            // Zero included documents ends the call early, and more than one makes SingleOrDefault
            // throw.
            if (includedDocumentToProcess == null) return;

            includedDocumentToProcess.Content.Position = 0;

            var includedXmlDocument =
                (КНД1155115Documents.Файл)
                new XmlSerializer(typeof(КНД1155115Documents.Файл)).Deserialize(includedDocumentToProcess.Content);

            // The included file's identifier plus ".xml" becomes the name stored in the main
            // document.
            mainXmlDocument.Документ.НаимРеестрМор_10 = $"{includedXmlDocument.ИдФайл}.xml";

            // Every included row yields exactly one main row, in the same order. A missing
            // РеестрМор_10 array makes Select throw.
            mainXmlDocument.Документ.РеестрМор_10 = includedXmlDocument.Документ.РеестрМор_10.Select(r => new ФайлДокументРеестрМор_10()
            {
                КодОпер = EnumExtensions.GetXmlEnumValue<ФайлДокументРеестрМор_10КодОпер>(r.КодОпер.ToXmlEnumName()),
                НалБазаИт = r.НалБазаИт
            }).ToArray();

            // Cleared before writing so no remnant of the previous XML stays after the new
            // content.
            mainDocument.Content.SetLength(0);

            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof (Файл)).Serialize(xmlWriter, mainXmlDocument, xmlNamespaces);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
