/*
 * Moves the register rows of one included document into the main document's XML: both streams are
 * deserialized, the main file's register name and row array are replaced, and the main stream is
 * truncated and re-serialized.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_03_01;
using KO_RRGAZNDS_2_1_821_02_05_03_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_2_1_821_02_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRGAZNDS_1_821_01_05_03_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class GasRegistrySyncStrategy2 : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
		{
			var mainContent = (IContentEntity)mainDocument;
			mainContent.Content.Position = 0;
			var file = new XmlSerializer(typeof(Файл)).Deserialize(mainContent.Content) as Файл;

			var includedDoc = includedDocuments.SingleOrDefault();
			if (includedDoc == null)
				return;
			var includedContent = (IContentEntity) includedDoc;
			includedContent.Content.Position = 0;
			var includedFile = new XmlSerializer(typeof(KO_RRGAZNDS_2_1_821_02_05_03_01.Файл)).Deserialize(includedContent.Content) as KO_RRGAZNDS_2_1_821_02_05_03_01.Файл;
			// The register name becomes the included file's identifier plus an extension, so an
			// ИдФайл of R1 is written as R1.xml.
			file.Документ.НаимРеестрТрГаз_3 = includedFile.ИдФайл + ".xml";

			// Each rebuilt row keeps only КодОпер, passed through ToXmlEnumName and
			// GetXmlEnumValue to reach the main schema's enum type, and НалБазаИт; earlier rows of
			// the main file are dropped.
			file.Документ.РеестрТрГаз_3 = includedFile.Документ.РеестрТрГаз_3.Select(r => new ФайлДокументРеестрТрГаз_3
			{
                    КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрГаз_3КодОпер>(),
                    НалБазаИт = r.НалБазаИт,                    
			}).ToArray();

			mainContent.Content.SetLength(0);

			XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
			// Mapping an empty prefix to an empty namespace keeps XmlSerializer from writing its
			// default xsi and xsd declarations on the root element.
			ns.Add(string.Empty, string.Empty);
            using (XmlWriter xmlWriter = XmlWriter.Create(mainContent.Content, new XmlWriterSettings()
                                                                                    {
                                                                                        Encoding = Encoding.GetEncoding(1251),
                                                                                    }))
                new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, file, ns);
			// Disposing the writer flushed it into the stream; rewinding leaves the content ready
			// for the next reader.
			mainContent.Content.Position = 0;
		}
	}
}
