/*
 * Fills the main document's register with the rows of the single included document and rewrites
 * the main XML stream in place with the result.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_1_820_01_05_03_01;
using KO_RRNEFTNDS_2_1_820_02_05_03_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_2_1_820_02_05_03_01;
using LANBEREL.Utility.Extensions.EnumExtensions;

using Файл = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NdsRegistry.KO_RRNEFTNDS_1_820_01_05_03_01.Файл;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	internal class OilRegistrySyncStrategy : IDocumentContentSyncStrategy
	{
		public void SyncDocumentContent(IDocument mainDocument, IEnumerable<IDocument> includedDocuments)
		{
			var mainContent = (IContentEntity)mainDocument;
			mainContent.Content.Position = 0;
			Файл file = new XmlSerializer(typeof(Файл)).Deserialize(mainContent.Content) as Файл;

			// No included document means nothing to copy, so the main content is left unwritten;
			// more than one makes SingleOrDefault throw.
			var includedDoc = includedDocuments.SingleOrDefault();
			if (includedDoc == null)
				return;
			var includedContent = (IContentEntity)includedDoc;
			includedContent.Content.Position = 0;
			var includedFile = new XmlSerializer(typeof(KO_RRNEFTNDS_2_1_820_02_05_03_01.Файл)).Deserialize(includedContent.Content) as KO_RRNEFTNDS_2_1_820_02_05_03_01.Файл;
			file.Документ.НаимРеестрТрНефт_4 = includedFile.ИдФайл + ".xml";

			file.Документ.РеестрТрНефт_4 = includedFile.Документ.РеестрТрНефт_4.Select(r => new ФайлДокументРеестрТрНефт_4
				{
                    КодОпер = r.КодОпер.ToXmlEnumName().GetXmlEnumValue<ФайлДокументРеестрТрНефт_4КодОпер>(),
                    НалБазаИт = r.НалБазаИт,
				}).ToArray();

			// Clearing the stream before writing stops an older, longer document from leaving its
			// tail after the new XML.
			mainContent.Content.SetLength(0);

			XmlSerializerNamespaces spaces = new XmlSerializerNamespaces();
			// Without this empty mapping XmlSerializer adds xsi and xsd namespace declarations to
			// the root.
			spaces.Add(string.Empty, string.Empty);
			// Code page 1251 sets both the byte encoding and the encoding named in the XML
			// declaration.
			using (XmlWriter xmlWriter = XmlWriter.Create(mainContent.Content, new XmlWriterSettings(){Encoding = Encoding.GetEncoding(1251)}))
				new XmlSerializer(typeof(Файл)).Serialize(xmlWriter, file, spaces);
			// Rewinding after the writer is disposed and flushed lets callers read the new XML
			// from the start.
			mainContent.Content.Position = 0;
		}
	}
}
