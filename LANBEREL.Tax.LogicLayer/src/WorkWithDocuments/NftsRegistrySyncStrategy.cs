/*
 * Updates a main registry document from one included document by deserializing both, copying the
 * reference name and rows into the main object, and reserializing it over the main stream. The
 * main stream is read, truncated, written, and finally rewound to Position 0, so its Content must
 * support seeking and resizing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    internal class NftsRegistrySyncStrategy : IDocumentContentSyncStrategy
    {
        #region IDocumentContentSyncStrategy Members

        public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
        {
            // The stream is rewound before parsing because a previous reader may have left it at
            // its end.
            mainDocument.Content.Position = 0;

            var mainDoc = (Файл)new XmlSerializer(typeof(Файл)).Deserialize(mainDocument.Content);

            IDocument incDocument = includedDocuments.SingleOrDefault();
            // None returns early and leaves the main content unchanged; more than one makes
            // SingleOrDefault throw.
            if (incDocument == null) return;

            incDocument.Content.Position = 0;
            var incDoc = (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_03_01.Файл)new XmlSerializer(typeof(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_2_1_819_02_05_03_01.Файл)).Deserialize(incDocument.Content);

            // For example, ИдФайл "N3" becomes the reference name "N3.xml".
            mainDoc.Документ.НаимРеестрТрНеф_2 = incDoc.ИдФайл + ".xml";
            // The two schemas use distinct row and enum types, so each row is rebuilt. КодОпер is
            // matched via ToXmlEnumName and GetXmlEnumValue, and НалБазаИт is copied as-is.
            mainDoc.Документ.РеестрТрНеф_2 = incDoc.Документ.РеестрТрНеф_2.Select(r => new LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_03_01.ФайлДокументРеестрТрНеф_2()
            {
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNFTSNDS_1_819_01_05_03_01.ФайлДокументРеестрТрНеф_2КодОпер>(),
                НалБазаИт = r.НалБазаИт
            }).ToArray();
            
            mainDocument.Content.SetLength(0);
            var nss = new XmlSerializerNamespaces();
            // The empty prefix and namespace pair suppresses the default xsi and xsd namespace
            // declarations on the root.
            nss.Add(string.Empty, string.Empty);
            using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings { Encoding = Encoding.GetEncoding(1251) }))
            {
                new XmlSerializer(typeof(Файл)).Serialize(writer, mainDoc, nss);
            }
            // Reset so callers read the rewritten content from its start.
            mainDocument.Content.Position = 0;
        }

        #endregion
    }
}
