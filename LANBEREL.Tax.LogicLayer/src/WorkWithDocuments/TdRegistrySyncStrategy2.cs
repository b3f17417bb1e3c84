/*
 * Copies the register of the single included document into the main document's XML and rewrites
 * the main stream in place; unlike the other registry strategies, its rows carry three totals and
 * need no enum conversion.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_1_828_01_05_03_01;
using KO_RR198_7_3TD_2_1_828_01_05_03_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_2_1_828_01_05_03_01;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RR198_7_3TD_1_828_01_05_03_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class TdRegistrySyncStrategy2 : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
		{
			var mainContent = (IContentEntity)mainDocument;
			mainContent.Content.Position = 0;
			// The main content is read from its start before the included document is checked, so
			// a parse failure surfaces even when nothing is included.
			var file = new XmlSerializer(typeof(Файл)).Deserialize(mainContent.Content) as Файл;

			var includedDoc = includedDocuments.SingleOrDefault();
			if (includedDoc == null)
				return;
			var includedContent = (IContentEntity) includedDoc;
			includedContent.Content.Position = 0;
			var includedFile = new XmlSerializer(typeof(KO_RR198_7_3TD_2_1_828_01_05_03_01.Файл)).Deserialize(includedContent.Content) as KO_RR198_7_3TD_2_1_828_01_05_03_01.Файл;
			file.Документ.НаимРеестрТД_37198 = includedFile.ИдФайл + ".xml";

			// Each rebuilt row holds only ИтАкцОсвУпл, ИтАкцУплВозм and ИтАкцУплВыч; other fields
			// of the included rows are not carried over.
			file.Документ.РеестрТД_37198 = includedFile.Документ.РеестрТД_37198.Select(r => new ФайлДокументРеестрТД_37198
			{
				ИтАкцОсвУпл = r.ИтАкцОсвУпл,
				ИтАкцУплВозм = r.ИтАкцУплВозм,
				ИтАкцУплВыч = r.ИтАкцУплВыч,
			}).ToArray();

			mainContent.Content.SetLength(0);

			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			ns.Add(string.Empty, string.Empty);
            // Disposing the writer flushes the XML, encoded in code page 1251, into the truncated
            // stream, and the stream is then rewound for the next reader.
            using (XmlWriter xmlWriter = XmlWriter.Create(mainContent.Content, new XmlWriterSettings(){Encoding = Encoding.GetEncoding(1251)}))
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, file, ns);
			mainContent.Content.Position = 0;
		}
	}
}
