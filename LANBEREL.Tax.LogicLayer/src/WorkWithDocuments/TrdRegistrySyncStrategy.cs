/*
 * Copies registry rows and the registry file name from a single included document into the main
 * document. The main document is then re-serialized in place, and its stream is left rewound for
 * the next reader.
 */
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ФайлДокументРеестрТРД_5КодОпер =
	LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_1_811_01_05_03_01.ФайлДокументРеестрТРД_5КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class TrdRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
		{
			mainDocument.Content.Position = 0;

			var xmlSerializer = new XmlSerializer(typeof(Файл));

			var mainDocumentFile =
				(Файл) xmlSerializer.Deserialize(mainDocument.Content);

			var includedDocument = includedDocuments.SingleOrDefault();
			// An empty collection is not an error: the main document was only read, and its bytes
			// are left unchanged.
			if (includedDocument == null) return;

			includedDocument.Content.Position = 0;

			var includedDocumentFile =
				(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_03_01.Файл)
					new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRDNDS_2_1_811_02_05_03_01.Файл)).Deserialize(includedDocument.Content);

			mainDocumentFile.Документ.НаимРеестрТРД_5 = includedDocumentFile.ИдФайл + ".xml";
			mainDocumentFile.Документ.РеестрТРД_5 = includedDocumentFile.Документ.РеестрТРД_5
					.Select(r => new ФайлДокументРеестрТРД_5
					{
						КодОпер =
							r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТРД_5КодОпер>(),
						НалБазаИт = r.НалБазаИт
					})
					.ToArray();

			mainDocument.Content.SetLength(0);
			// Mapping an empty prefix to an empty namespace stops XmlSerializer from adding the
			// default xsi and xsd declarations to the root element.
			var savingNs = new XmlSerializerNamespaces();
			savingNs.Add(string.Empty, string.Empty);

			// The output is encoded in Windows-1251. Disposing the writer flushes it into the
			// stream, and XmlWriter.Create leaves the stream open by default, which the rewind
			// below relies on.
			using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings() { Encoding = System.Text.Encoding.GetEncoding(1251) }))
			{
				new XmlSerializer(typeof (Файл)).Serialize(writer, mainDocumentFile, savingNs);
			}

			mainDocument.Content.Position = 0;
		}
	}
}
