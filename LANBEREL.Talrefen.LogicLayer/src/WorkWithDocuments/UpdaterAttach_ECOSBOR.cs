/*
 * Replaces the ATTACH element inside the root's ORG_INFO section with the Base64 text of a single
 * attachment's content. The input is decoded as code page 1251 and then re-serialized. With no
 * attachment the input is returned unchanged.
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
  public class UpdaterAttach_ECOSBOR : IDocumentUpdater
  {
    private ITalrefenUoWService _uoWService;

    public UpdaterAttach_ECOSBOR(ITalrefenUoWService uowService)
    {
      _uoWService = uowService;
    }

    public byte[] UpdateDocument(byte[] contentToUpdate, ICollection<IAttachment> attachment)
    {
      // More than one attachment throws, and none leaves the document untouched.
      IAttachment curAttach = attachment.SingleOrDefault();

      if (curAttach.IsNotNull())
      {
        var baseContent = XElement.Parse(Encoding.GetEncoding(1251).GetString(contentToUpdate));

        // The root must have an ORG_INFO child; if it does not, orgSection is null and the next
        // line throws.
        XElement orgSection = baseContent.Element("ORG_INFO");

        // Only an ATTACH inside ORG_INFO is removed; an ATTACH directly under the root is left in
        // place.
        orgSection.Element("ATTACH")?.Remove();

        using (_uoWService.GetReadonlyScope())
        {
          // The content is read within a read-only scope.
          orgSection.Add(new XElement("ATTACH", Convert.ToBase64String(curAttach.Content.ReadAllBytes())));
        }
        


        var toBytesConverter = new XElementToStreamConverter();

        using (var stream = new MemoryStream())
        {
          // The whole document is converted, so the result holds its root element
          // together with the updated ORG_INFO section.
          toBytesConverter.Convert(baseContent).StreamCopyTo(stream, 4096, null, null);
          contentToUpdate = stream.ReadAllBytes();
        }
      }
      return contentToUpdate;
    }
  }
}
