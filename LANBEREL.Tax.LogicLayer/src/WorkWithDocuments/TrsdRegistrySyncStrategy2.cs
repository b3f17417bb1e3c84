/*
 * Follows a read, replace, write-back flow: the included document's registry rows become the main
 * document's rows, keeping just the operation code and tax base. The main stream is then rewritten
 * in full.
 */
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRINNDS_1_813_01_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ФайлДокументРеестрТРСД_8КодОпер =
	LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRINNDS_1_813_01_05_03_01.ФайлДокументРеестрТРСД_8КодОпер;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class TrsdRegistrySyncStrategy2 : IDocumentContentSyncStrategy
	{
		/// <summary>
		/// Both documents' Content streams must be seekable, and the main one must also be
		/// writable, since it is rewound, truncated and overwritten.
		/// </summary>
		public void SyncDocumentContent(IDocument mainDocument, System.Collections.Generic.IEnumerable<IDocument> includedDocuments)
		{
			mainDocument.Content.Position = 0;

			var xmlSerializer = new XmlSerializer(typeof(Файл));

			var mainDocumentFile =
				(Файл) xmlSerializer.Deserialize(mainDocument.Content);

			var includedDocument = includedDocuments.SingleOrDefault();
			if (includedDocument == null) return;

			// The included stream is rewound too, so deserialization starts at its first byte.
			includedDocument.Content.Position = 0;

			var includedDocumentFile =
				(LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRINNDS_2_1_813_02_05_03_01.Файл)
					new XmlSerializer(typeof (LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRTRINNDS_2_1_813_02_05_03_01.Файл)).Deserialize(includedDocument.Content);

			mainDocumentFile.Документ.НаимРеестрТРСД_8 = includedDocumentFile.ИдФайл + ".xml";
			// The result is a new array built from the included rows, so the main file ends with
			// exactly as many rows as the included one. For example, three included rows give
			// three main rows.
			mainDocumentFile.Документ.РеестрТРСД_8 = includedDocumentFile.Документ.РеестрТРСД_8
					.Select(r => new ФайлДокументРеестрТРСД_8
					{
						КодОпер =
							r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТРСД_8КодОпер>(),
						НалБазаИт = r.НалБазаИт
					})
					.ToArray();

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
