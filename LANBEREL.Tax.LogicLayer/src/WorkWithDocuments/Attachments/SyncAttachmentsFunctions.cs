/*
 * Keeps a tax document's attachment list and its XML content in step with each other, in two
 * variants. Each method reads the document from the environment, throws if it is absent, and
 * passes a callback that rewrites the XML to SyncAttachmentsBase. The first variant also drops
 * attachments the form does not name. The second variant lists every current attachment in the
 * XML.
 */
using System;
using System.Linq;
using System.Xml;
using LANBEREL.Infrastructure.Interface.Attachments;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.CustomFunctions.WorkWithDocuments.Attachments;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;
using ON_UVNPDUS_1_918_01_05_02_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_02_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments
{
  public static partial class SyncAttachmentsFunctions
	{
		private static bool SyncAttachmentsImpossPresent(IAttachmentsEnviron environment)
		{
			var doc = environment.GetParam<IDocument>(TaxAttachmentsParamNames.Document);
			if (doc == null)
				throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof (IDocument).FullName));
			// Rewinds the stream so deserialization starts from the beginning even if the content
			// was read before.
			doc.Content.Position = 0;
			var file = (ON_UVNPDUS_1_918_01_05_02_01.Файл) new System.Xml.Serialization.XmlSerializer(typeof (ON_UVNPDUS_1_918_01_05_02_01.Файл)).Deserialize(doc.Content);
			
			// Keeps only attachments whose Name appears among the ИмяФайл entries of any
			// СвНевозмПред. For example, attachments a, b, c with lists {a} and {c} leave a and c.
			doc.Attachments = doc.Attachments
				.Where(a => file.Документ.СвНевозмПред.Where(b => b.ИмяФайл != null).SelectMany(b => b.ИмяФайл).Contains(a.Name))
				.ToArray();

			return SyncAttachmentsBase(doc, xmlDoc =>
			{
				doc.Content.Position = 0;
				var node = xmlDoc.SelectSingleNode("//Файл/Документ");
				var index = 0;
				// Pairs the index-th СвНевозмПред node with the index-th deserialized entry, so
				// both must have the same count and order.
				foreach (var nodeICPE in node.SelectNodes("СвНевозмПред"))
				{
					foreach (var nodeFileName in ((XmlNode)nodeICPE).SelectNodes("ИмяФайл"))
						((XmlNode)nodeICPE).RemoveChild((XmlNode)nodeFileName);

					if (file.Документ.СвНевозмПред[index].ИмяФайл.IsNotNull())
						foreach (var fileName in file.Документ.СвНевозмПред[index].ИмяФайл)
						{
							((XmlNode)nodeICPE).AppendChild(xmlDoc.CreateElement("ИмяФайл"));
							((XmlNode) nodeICPE).LastChild.InnerText = fileName;
						}

					index++;
				}
				// The count is taken after the filtering above.
				node.Attributes["КолФайл"].Value = doc.Attachments.Count().ToString();
				// Truncates before writing so a shorter serialization leaves no old trailing
				// bytes.
				doc.Content.SetLength(0);
				var xmlizedSerializer = new System.Xml.Serialization.XmlSerializer(typeof(ON_UVNPDUS_1_918_01_05_02_01.Файл));
				xmlizedSerializer.Serialize(doc.Content, file);

				return true;
			});
		}

		private static bool SyncAttachmentsOBRNP(IAttachmentsEnviron environment)
		{
			var doc = environment.GetParam<IDocument>(TaxAttachmentsParamNames.Document);
			if (doc == null)
				throw new Exception(Text.Error_AttachDispatcher_NotFoundParamInEnviroment.SetParams(TaxAttachmentsParamNames.Document, typeof(IDocument).FullName));

			return SyncAttachmentsBase(doc, xmlDoc =>
			{
				var node = xmlDoc.SelectSingleNode("//Файл/Документ/ОбращИнф");
				// Without ОбращИнф the callback reports false and changes nothing.
				if (node == null)
					return false;
				// Existing Прил elements are removed so the single rebuilt one is the only list.
				foreach (XmlNode nodeICPE in node.SelectNodes("Прил"))
					node.RemoveChild(nodeICPE);
				var nodeTPP = node.AppendChild(xmlDoc.CreateElement("Прил"));
				nodeTPP.Attributes.Append(xmlDoc.CreateAttribute("КолФайл"));
				nodeTPP.Attributes["КолФайл"].Value = doc.Attachments.Count().ToString();

				foreach (var ar in doc.Attachments)
				{
					nodeTPP.AppendChild(xmlDoc.CreateElement("НаимПрил"));
					nodeTPP.LastChild.InnerText = ar.OriginalName;
				}

				return true;
			});
		}

	}
}
