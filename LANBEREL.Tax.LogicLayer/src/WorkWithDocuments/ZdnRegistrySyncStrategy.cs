/*
 * Parses the main document and its one included document with XmlSerializer and sets the main
 * registry's file name and rows from the included one. The main file is then written back into its
 * own Content stream as Windows-1251 XML, and the stream is rewound.
 */
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ФайлДокументРеестрЖДН_7КодОпер =
	LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_1_812_01_05_03_01.ФайлДокументРеестрЖДН_7КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class ZdnRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
		{
			mainDocument.Content.Position = 0;

			var xmlSerializer = new XmlSerializer(typeof(Файл));

			var mainDocumentFile =
				(Файл) xmlSerializer.Deserialize(mainDocument.Content);

			var includedDocument = includedDocuments.SingleOrDefault();
			// More than one included document makes SingleOrDefault throw before any write; none
			// makes the method exit early.
			if (includedDocument == null) return;

			includedDocument.Content.Position = 0;

			var includedDocumentFile =
				(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_2_1_812_02_05_03_01.Файл)
					new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRZDNNDS_2_1_812_02_05_03_01.Файл)).Deserialize(includedDocument.Content);

			mainDocumentFile.Документ.НаимРеестрЖДН_7 = includedDocumentFile.ИдФайл + ".xml";
			// КодОпер values are matched between the two enum types through the XML enum helpers
			// rather than by a cast.
			mainDocumentFile.Документ.РеестрЖДН_7 = includedDocumentFile.Документ.РеестрЖДН_7
					.Select(r => new ФайлДокументРеестрЖДН_7
					{
						КодОпер =
							r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрЖДН_7КодОпер>(),
						НалБазаИт = r.НалБазаИт
					})
					.ToArray();

			// The whole document is replaced rather than patched: the stream is emptied, and the
			// serializer writes the complete updated file.
			mainDocument.Content.SetLength(0);
			var savingNs = new XmlSerializerNamespaces();
			savingNs.Add(string.Empty, string.Empty);

			using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings() { Encoding = System.Text.Encoding.GetEncoding(1251) }))
			{
				new XmlSerializer(typeof (Файл)).Serialize(writer, mainDocumentFile, savingNs);
			}

			// Callers get the stream positioned at its start, ready to be read or saved.
			mainDocument.Content.Position = 0;
		}
	}
}
