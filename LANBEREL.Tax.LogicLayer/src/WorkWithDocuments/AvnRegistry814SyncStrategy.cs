using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_02_01;
using КНД1155114502 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_2_1_814_02_05_02_01;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Copies the per-operation tax base rows of a single included document into the main document
    /// and rewrites the main document's stream. Each row of the included schema is turned into a
    /// row of the main schema's type. The operation code is carried over by its XML name, and the
    /// main stream is then truncated, reserialized in Windows-1251 and rewound.
    /// </summary>
    internal class AvnRegistry814SyncStrategy : IDocumentContentSyncStrategy
    {
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainXmlDocument = (Файл) new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // This throws if more than one document is included. With none, the method returns,
            // and the main stream stays unchanged apart from its read position.
            var includedDocumentToProcess = includedDocuments.SingleOrDefault();
            if (includedDocumentToProcess == null) return;

            includedDocumentToProcess.Content.Position = 0;

            var includedXmlDocument = (КНД1155114502.Файл)new XmlSerializer(typeof(КНД1155114502.Файл)).Deserialize(includedDocumentToProcess.Content);

            mainXmlDocument.Документ.НаимРеестрАВН_9 = $"{includedXmlDocument.ИдФайл}.xml";

            // Unlike the excise strategies, there is no null check here. The included document
            // must contain Документ and a РеестрАВН_9 array, or Select throws.
            mainXmlDocument.Документ.РеестрАВН_9 = includedXmlDocument.Документ.РеестрАВН_9.Select(r => new ФайлДокументРеестрАВН_9()
            {
                КодОпер = EnumExtensions.GetXmlEnumValue<ФайлДокументРеестрАВН_9КодОпер>(r.КодОпер.ToXmlEnumName()),
                НалБазаИт = r.НалБазаИт
            }).ToArray();

            mainDocument.Content.SetLength(0);

            var xmlNamespaces = new XmlSerializerNamespaces();
            xmlNamespaces.Add(string.Empty, string.Empty);

            // Disposing the writer flushes it, which must happen before the position is reset.
            using (var xmlWriter = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof (Файл)).Serialize(xmlWriter, mainXmlDocument, xmlNamespaces);
            }

            mainDocument.Content.Position = 0;
        }
    }
}
