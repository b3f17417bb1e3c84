/*
 * Syncs the main document's register with the one included document: the included file's
 * identifier names the register, its rows replace the main rows, and the main stream is truncated
 * and re-serialized, ending rewound to position 0.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_03_01;
using KO_RRGDPRVZNDS_2_1_822_02_05_03_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_2_1_822_02_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGDPRVZNDS_1_822_01_05_03_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class RailRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
		{
			// A document that does not implement IContentEntity fails this cast with
			// InvalidCastException.
			var mainContent = (IContentEntity)mainDocument;
			mainContent.Content.Position = 0;
			var file = new XmlSerializer(typeof(Файл)).Deserialize(mainContent.Content) as Файл;

			// An empty sequence gives null and leaves the main content unwritten; two or more
			// documents make SingleOrDefault throw.
			var includedDoc = includedDocuments.SingleOrDefault();
			if (includedDoc == null)
				return;
			var includedContent = (IContentEntity) includedDoc;
			// Rewinding is needed since the included stream may have been read before;
			// deserialization starts at the current position.
			includedContent.Content.Position = 0;
			var includedFile = new XmlSerializer(typeof(KO_RRGDPRVZNDS_2_1_822_02_05_03_01.Файл)).Deserialize(includedContent.Content) as KO_RRGDPRVZNDS_2_1_822_02_05_03_01.Файл;
			file.Документ.НаимРеестрЖДПер_11 = includedFile.ИдФайл + ".xml";

			// Only КодОпер, passed through ToXmlEnumName and GetXmlEnumValue to reach the main
			// schema's enum type, and НалБазаИт reach each rebuilt row; the main file's earlier
			// rows are discarded.
			file.Документ.РеестрЖДПер_11 = includedFile.Документ.РеестрЖДПер_11.Select(r => new ФайлДокументРеестрЖДПер_11
			{
                    КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрЖДПер_11КодОпер>(),                    
                    НалБазаИт = r.НалБазаИт,
			}).ToArray();

			mainContent.Content.SetLength(0);

			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(string.Empty, string.Empty);
            using (XmlWriter xmlWriter = XmlWriter.Create(mainContent.Content, new XmlWriterSettings()
                                                                                    {
                                                                                        Encoding = Encoding.GetEncoding(1251),
                                                                                    }))
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, file, ns);
			mainContent.Content.Position = 0;
		}
	}
}
