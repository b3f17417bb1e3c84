/*
 * Merges one included registry document into the main document's XML and rewrites the main stream
 * in place. SyncDocumentContent deserializes both streams with their own schema's Файл class and
 * copies the reference name and rows across. It then truncates the main content, reserializes it,
 * and leaves the stream's Position at 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_1_817_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class DprRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        #region IDocumentContentSyncStrategy Members

        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            mainDocument.Content.Position = 0;

            var mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            // Zero or one included document is allowed. With none, the method returns before
            // anything is written; with two or more, SingleOrDefault throws
            // InvalidOperationException.
            IDocument incDocument = includedDocuments.SingleOrDefault();
            if (incDocument == null) return;
            
            incDocument.Content.Position = 0;
            var incDoc = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_2_1_817_02_05_03_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_2_1_817_02_05_03_01.Файл)).Deserialize(incDocument.Content);

            // For example, ИдФайл "X1" gives the reference name "X1.xml".
            mainDoc.Документ.НаимРеестрТСДПр_6 = incDoc.ИдФайл + ".xml";
            // Rows are rebuilt as main-schema objects. КодОпер goes through ToXmlEnumName and
            // GetXmlEnumValue because the two schemas declare separate enum types, while НалБазаИт
            // is copied directly.
            mainDoc.Документ.РеестрТСДПр_6 = incDoc.Документ.РеестрТСДПр_6.Select(r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_1_817_01_05_03_01.ФайлДокументРеестрТСДПр_6()
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRDPRNDS_1_817_01_05_03_01.ФайлДокументРеестрТСДПр_6КодОпер>(),
                НалБазаИт = r.НалБазаИт
            }).ToArray();

            // Truncating first means that bytes from longer old content cannot trail the new XML.
            mainDocument.Content.SetLength(0);
            var nss = new XmlSerializerNamespaces();
            // The empty prefix and namespace pair keeps XmlSerializer from adding xsi and xsd
            // declarations to the root element.
            nss.Add(string.Empty, string.Empty);
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(writer, mainDoc, nss);
            }
            mainDocument.Content.Position = 0;
        }

        #endregion
    }
}
