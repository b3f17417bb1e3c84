/*
 * Rebuilds the registry section of a main XML document from its single included document. Both
 * streams are parsed with XmlSerializer, the main file's registry name and rows are replaced from
 * the included file, and the result is written back into the main document's own stream. Only the
 * operation code and total tax base of each row are carried over.
 */
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_01_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ФайлДокументРеестрТрГаз_3КодОпер =
	LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_01_01.ФайлДокументРеестрТрГаз_3КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class GasRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
		{
			mainDocument.Content.Position = 0;

			var xmlSerializer = new XmlSerializer(typeof(Файл));

			var mainDocumentFile =
				(Файл) xmlSerializer.Deserialize(mainDocument.Content);

			// SingleOrDefault throws if more than one included document is passed. With none, the
			// method returns before anything is written, so the main content's bytes stay as they
			// were.
			var includedDocument = includedDocuments.SingleOrDefault();
			if (includedDocument == null) return;

			includedDocument.Content.Position = 0;

			var includedDocumentFile =
				(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_01_01.Файл)
					new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_01_01.Файл)).Deserialize(includedDocument.Content);

			mainDocumentFile.Документ.НаимРеестрТрГаз_3 = includedDocumentFile.ИдФайл + ".xml";
			mainDocumentFile.Документ.РеестрТрГаз_3 = includedDocumentFile.Документ.РеестрТрГаз_3
					.Select(r => new ФайлДокументРеестрТрГаз_3
					{
						КодОпер =
							r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрГаз_3КодОпер>(),
						НалБазаИт = r.НалБазаИт
					})
					.ToArray();

			// Truncating first keeps bytes of the longer old XML from trailing after the new,
			// possibly shorter, output.
			mainDocument.Content.SetLength(0);
			var savingNs = new XmlSerializerNamespaces();
			savingNs.Add(string.Empty, string.Empty);

			using (var writer = XmlWriter.Create(mainDocument.Content, new XmlWriterSettings() { Encoding = System.Text.Encoding.GetEncoding(1251) }))
			{
				new XmlSerializer(typeof (Файл)).Serialize(writer, mainDocumentFile, savingNs);
			}

			mainDocument.Content.Position = 0;
		}
	}
}
