/*
 * Replaces the register section of a main XML document with the one carried by a single included
 * document. Both streams are deserialized with XmlSerializer, the main file's register name and
 * rows are rebuilt from the included file, and the main stream is overwritten in place, so it must
 * be seekable and writable as well as readable.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_03_01;
using KO_RRAVPRVZNDS_2_1_823_02_05_03_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_2_1_823_02_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRAVPRVZNDS_1_823_01_05_03_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class AirRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
		{
			var mainContent = (IContentEntity)mainDocument;
			mainContent.Content.Position = 0;
			var file = new XmlSerializer(typeof(Файл)).Deserialize(mainContent.Content) as Файл;

			// SingleOrDefault yields null when nothing is included, which ends the sync before any
			// write, and throws when two or more documents are passed.
			var includedDoc = includedDocuments.SingleOrDefault();
			if (includedDoc == null)
				return;
			var includedContent = (IContentEntity) includedDoc;
			includedContent.Content.Position = 0;
			var includedFile = new XmlSerializer(typeof(KO_RRAVPRVZNDS_2_1_823_02_05_03_01.Файл)).Deserialize(includedContent.Content) as KO_RRAVPRVZNDS_2_1_823_02_05_03_01.Файл;
			file.Документ.НаимРеестрАвПер_12 = includedFile.ИдФайл + ".xml";

			// Rows are rebuilt because the two schemas declare separate row and code types; only
			// КодОпер and НалБазаИт carry over, and rows already in the main file are discarded.
			file.Документ.РеестрАвПер_12 = includedFile.Документ.РеестрАвПер_12.Select(r => new ФайлДокументРеестрАвПер_12
			{
                КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрАвПер_12КодОпер>(),
                НалБазаИт = r.НалБазаИт,
			}).ToArray();

			// Truncating keeps bytes of an older, longer XML from trailing the new one.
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
