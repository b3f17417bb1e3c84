/*
 * Replaces the ATTACH child of an XML document's root with the Base64 text of a single
 * attachment's content. The input bytes are decoded as code page 1251, Windows Cyrillic. The
 * modified tree is re-serialized through XElementToStreamConverter. With no attachment the input
 * array is returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.Talrefen.DAL;
using LANBEREL.Talrefen.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.IO.Converters;

namespace LANBEREL.Talrefen.LogicLayer.WorkWithDocuments
{
  public class BaseUpdaterAttach : IDocumentUpdater
  {
    private ITalrefenUoWService _uoWService;

    public BaseUpdaterAttach(ITalrefenUoWService uowService)
    {
      _uoWService = uowService;
    }

    /// <summary>
    /// Обновляет тело с учётом того, что вложение вложено в поле ATTACH
    /// </summary>
    public byte[] UpdateDocument(byte[] contentToUpdate, ICollection<IAttachment> attachment)
    {
      // Throws if the collection holds more than one attachment; an empty collection gives null,
      // and the document is left as it is.
      IAttachment curAttach = attachment.SingleOrDefault();

      if (curAttach.IsNotNull())
      {
        XElement baseContent = XElement.Parse(Encoding.GetEncoding(1251).GetString(contentToUpdate));

        // Removes only the first ATTACH child, if there is one, so the new element does not sit
        // beside the old one.
        baseContent.Element("ATTACH")?.Remove();


        // The attachment content is read inside a read-only unit-of-work scope.
        using (_uoWService.GetReadonlyScope())
        {
          baseContent.Add(new XElement("ATTACH", Convert.ToBase64String(curAttach.Content.ReadAllBytes())));
        }


        var toBytesConverter = new XElementToStreamConverter();

        using (var stream = new MemoryStream())
        {
          toBytesConverter.Convert(baseContent).StreamCopyTo(stream, 4096, null, null);
          contentToUpdate = stream.ReadAllBytes();
        }
      }
      return contentToUpdate;
    }
  }
}
