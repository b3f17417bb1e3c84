/*
 * Synchronizes a main registry document with its one included document by rewriting the main XML.
 * The method reads both streams, sets the main file's reference name from the included ИдФайл,
 * replaces its row array with converted copies of the included rows, and serializes the result
 * back over the old main content. All work happens on the two Content streams passed in.
 */
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_1_815_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class MorRegistrySyncStrategy2 : IDocumentContentSyncStrategy
    {
        #region IDocumentContentSyncStrategy Members

        /// <summary>
        /// mainDocument.Content must be readable, writable, seekable and resizable, since it is
        /// read, truncated and rewritten here.
        /// </summary>
        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // An empty list ends the sync with the main content unchanged. Two or more entries
            // make SingleOrDefault throw InvalidOperationException.
            IDocument incDocument = includedDocuments.SingleOrDefault();
            if (incDocument == null) return;
            
            incDocument.Content.Position = 0;
            var incDoc = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_2_1_815_02_05_03_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_2_1_815_02_05_03_01.Файл)).Deserialize(incDocument.Content);

            // This links the main file to the included one by name; for example, ИдФайл "R5" gives
            // "R5.xml".
            mainDoc.Документ.НаимРеестрМор_10 = incDoc.ИдФайл + ".xml";
            // The array is replaced rather than appended to, so earlier main-document rows are
            // dropped. A null included array makes Select throw ArgumentNullException.
            mainDoc.Документ.РеестрМор_10 = incDoc.Документ.РеестрМор_10.Select(r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_1_815_01_05_03_01.ФайлДокументРеестрМор_10()
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRMORNDS_1_815_01_05_03_01.ФайлДокументРеестрМор_10КодОпер>(),
                НалБазаИт = r.НалБазаИт
            }).ToArray();

            // Clearing the stream before writing stops leftover bytes from a longer previous
            // version from remaining after the new XML.
            mainDocument.Content.SetLength(0);
            var nss = new XmlSerializerNamespaces();
            nss.Add(string.Empty, string.Empty);
            // Encoding code page 1251 sets both the bytes written and the encoding named in the
            // XML declaration.
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(writer, mainDoc, nss);
            }
            mainDocument.Content.Position = 0;
        }

        #endregion
    }
}
