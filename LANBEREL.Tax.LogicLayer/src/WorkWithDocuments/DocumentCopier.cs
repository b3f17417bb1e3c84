/*
 * Overrides CopyMainDocument of AbstractDocumentCopier to make a new tax document from an existing
 * one. The repository builder creates a fresh record that takes the source's Knd, version, content
 * type and route, stamped with the current time. The source XML is then transformed into the new
 * content under the name returned by ChangeDocName. Attachments are cloned only when the
 * attachment service allows them for the source.
 */
using System.IO;
using System.Linq;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Attachments;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Services;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
  public class DocumentCopier : AbstractDocumentCopier
  {
    private IAttachmentsService _attachmentService;
    private readonly IWindowsIdentifyService _windowsIdentifyService;

    public DocumentCopier(IDocumentRepository documentRepository, IAttachmentsService attachmentService,
      IWindowsIdentifyService windowsIdentifyService) : base(documentRepository)
    {
      _attachmentService = attachmentService;
      _windowsIdentifyService = windowsIdentifyService;
    }

    protected override IDocument CopyMainDocument(IDocument documentForCopy)
    {
      var newDocument = _documentRepository.CreateNew()
        .CreationDate(System.DateTime.Now)
        .Knd(documentForCopy.Knd)
        .Version(documentForCopy.Version)
        .WithDocumentContentType(documentForCopy.ContentType)
        .ForRoute(documentForCopy.RelatedRoute)
        .Done();

      // The name from ChangeDocName serves both as the new Name and OriginalName and, without its
      // extension, as the docId handed to the XML transform.
      string oldFileName = ChangeDocName(documentForCopy.Name);
      string docId = Path.GetFileNameWithoutExtension(oldFileName);

      // The transform reads the source content and writes into the content stream the builder
      // created for the new document, so the copy never shares a stream with the original.
      FileTransforms.TransformXmlTaxFile(documentForCopy.Content, newDocument.Content, ref docId, true);

      newDocument.Name = newDocument.OriginalName = oldFileName;
      newDocument.Order693ContentType = documentForCopy.Order693ContentType;
      newDocument.Viewed = true;
      newDocument.UserLogin = _windowsIdentifyService.GetCurrentUserLogin();
      newDocument.TaxDepartmentCode = documentForCopy.TaxDepartmentCode;
      newDocument.RelayTaxDepartmentCode = documentForCopy.RelayTaxDepartmentCode;

      // Attachments are copied only if the service permits them for the source and the source has
      // at least one; otherwise SyncAttachments is not called at all.
      if (_attachmentService.CanAddAttachments(documentForCopy) && documentForCopy.Attachments.Count() > 0)
      {
        foreach (var attachment in documentForCopy.Attachments)
        {
          var newAttach = newDocument.AddAttachments(attachment.Name, attachment.Type);
          // Each attachment's bytes are streamed into the content of the new attachment in
          // 4096-byte chunks, with type, name and common data carried over field by field.
          attachment.Content.StreamCopyTo(newAttach.Content, 4096);
          newAttach.ContentType = attachment.ContentType;
          newAttach.CommonAttachData = attachment.CommonAttachData;
          newAttach.OriginalName = attachment.OriginalName;
        }

        // Runs once, after every attachment has been added, so the service sees the complete set
        // on the new document.
        _attachmentService.SyncAttachments(newDocument);
      }

      return newDocument;
    }
  }
}
