/*
 * Copies the registry rows and file reference from a single included document into the main
 * document and writes the result back into the main stream. Both streams are read from the start
 * and deserialized with their own schema's Файл class. The main content is then replaced wholesale
 * by the reserialized object, and its Position is reset to 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDTRNDS_1_816_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class GdtrRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        #region IDocumentContentSyncStrategy Members

        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            // The main content is parsed before the included list is checked, so a malformed main
            // stream throws even when there is nothing to merge.
            var mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            IDocument incDocument = includedDocuments.SingleOrDefault();
            // With no included document, nothing is written. With more than one, SingleOrDefault
            // throws before any change.
            if (incDocument == null) return;
            
            incDocument.Content.Position = 0;
            var incDoc = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDTRNDS_2_1_816_02_05_03_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDTRNDS_2_1_816_02_05_03_01.Файл)).Deserialize(incDocument.Content);
            
            // The name is built from the included ИдФайл; for example, "A7" becomes "A7.xml".
            mainDoc.Документ.НаимРеестрЖДТр_13 = incDoc.ИдФайл + ".xml";
            // Each included row maps to a new main-schema row. КодОпер is converted between the
            // two enum types, and СтоимУслугИт carries over unchanged.
            mainDoc.Документ.РеестрЖДТр_13 = incDoc.Документ.РеестрЖДТр_13.Select(r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDTRNDS_1_816_01_05_03_01.ФайлДокументРеестрЖДТр_13()
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDTRNDS_1_816_01_05_03_01.ФайлДокументРеестрЖДТр_13КодОпер>(),
                СтоимУслугИт = r.СтоимУслугИт
            }).ToArray();

            mainDocument.Content.SetLength(0);
            var nss = new XmlSerializerNamespaces();
            nss.Add(string.Empty, string.Empty);
            // Output uses code page 1251. Disposing the writer flushes it, and because CloseOutput
            // defaults to false, Content stays open for the rewind below.
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(writer, mainDoc, nss);
            }
            // Rewinding lets the next reader of Content start at the new XML instead of its end.
            mainDocument.Content.Position = 0;
        }

        #endregion
    }
}
