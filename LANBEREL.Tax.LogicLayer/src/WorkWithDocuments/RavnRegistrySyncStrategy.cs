/*
 * Folds a single included registry document into the main one and writes the merged XML back into
 * the main stream. The method reads both Content streams from position 0 into their schema's Файл
 * classes, then sets the main reference name and row array from the included document. It
 * truncates, reserializes and rewinds the main stream, so the caller sees only the new XML.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class RavnRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        #region IDocumentContentSyncStrategy Members

        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;
            var mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            IDocument incDocument = includedDocuments.SingleOrDefault();
            // The early return happens after the main content has been parsed, and no write
            // follows. Two or more included documents make SingleOrDefault throw instead.
            if (incDocument == null) return;
            
            // The included stream is read from its start regardless of where earlier readers left
            // it.
            incDocument.Content.Position = 0;
            var incDoc = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_2_1_814_02_05_03_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_2_1_814_02_05_03_01.Файл)).Deserialize(incDocument.Content);

            // For example, ИдФайл "V2" yields "V2.xml".
            mainDoc.Документ.НаимРеестрАВН_9 = incDoc.ИдФайл + ".xml";
            // Existing main rows are replaced by converted copies of the included rows. КодОпер
            // passes through ToXmlEnumName and GetXmlEnumValue to reach the main enum type, and a
            // null source array makes Select throw.
            mainDoc.Документ.РеестрАВН_9 = incDoc.Документ.РеестрАВН_9.Select(r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_03_01.ФайлДокументРеестрАВН_9()
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVNNDS_1_814_01_05_03_01.ФайлДокументРеестрАВН_9КодОпер>(),
                НалБазаИт = r.НалБазаИт
            }).ToArray();

            // Truncating before writing keeps stale bytes from a longer old version out of the
            // result.
            mainDocument.Content.SetLength(0);
            var nss = new XmlSerializerNamespaces();
            nss.Add(string.Empty, string.Empty);
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                // Serialization writes through the 1251-encoded writer, and disposing the writer
                // flushes everything into Content.
                new XmlSerializer(typeof(Файл)).Serialize(writer, mainDoc, nss);
            }
            mainDocument.Content.Position = 0;
        }

        #endregion
    }
}
