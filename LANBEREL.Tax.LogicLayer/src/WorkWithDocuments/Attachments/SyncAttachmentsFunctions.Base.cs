using System;
using System.Xml;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments
{
  public static partial class SyncAttachmentsFunctions
	{
		/// <summary>
		/// Загружает содержимое документа в XmlDocument и передаёт его изменению; если изменение
		/// вернуло true, записывает XmlDocument обратно в содержимое документа.
		/// </summary>
		private static bool SyncAttachmentsBase(IDocument doc, Func<XmlDocument, bool> change)
		{
			doc.Content.Position = 0;
			var xmlDoc = new XmlDocument();
			xmlDoc.Load(doc.Content);

			var changed = change(xmlDoc);
			if (changed)
			{
				doc.Content.SetLength(0);
				xmlDoc.Save(doc.Content);
			}

			doc.Content.Position = 0;
			return changed;
		}
	}
}
