/*
 * Base entity for a PFR transaction: it holds the transaction's documents, parties, dates and
 * warnings, and exposes its MIME and zip payloads through two content proxies built from fill
 * callbacks that subclasses pass in. The document views are recomputed on every read: Attachments
 * keeps the four attachment exchange types, DocumentsWithoutAttachments keeps the rest, and
 * MainDocument picks the first non-secondary document. Changing Status clears IsSynchronized,
 * which lets sync code find transactions with pending changes. The local-date properties convert
 * the stored UTC values each time they are read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Helpers;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Repository.DAL.Validators;
using LANBEREL.Resources;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.ObjectExtensions;

namespace LANBEREL.Pfr.DAL.Entities
{
  internal abstract class AbstractTransaction : BaseEntity, ITransaction
  {
    protected TransactionType _type;
    protected List<IDocument> _documents;
    protected TransactionStatus _status;
    protected string _subject;

    /// <summary>
    /// Each callback goes to its own ContentProxy, which backs MimeContent and ZipContent
    /// respectively.
    /// </summary>
    public AbstractTransaction(Action<Stream> fillMimeContentAction, Action<Stream> fillZipContentAction)
    {
      _documents = new List<IDocument>();
      _mimeContentProxy = new ContentProxy(fillMimeContentAction);
      _zipContentProxy = new ContentProxy(fillZipContentAction);
    }

    public string RecipientThumbprint { get; set; }
    public DateTime CreateDate { get; set; }
    public long? RemoteTransferID { get; set; }

    public TransactionStatus Status
    {
      get { return _status; }
      set
      {
        // Only a real change marks the transaction as unsynchronized; assigning the current status
        // again leaves IsSynchronized as it was.
        if (_status != value)
          IsSynchronized = false;
        _status = value;
      }
    }

    public TransactionType Type
    {
      get { return _type; }
      set { _type = value; }
    }

    public IEnumerable<IDocument> Documents
    {
      get { return _documents; }
      // The setter copies the sequence into a new list, so later changes to the caller's
      // collection do not reach the transaction; a null value throws.
      set { _documents = value.ToList(); }
    }

    public IEnumerable<IDocument> DocumentsWithoutAttachments
    {
      // Except returns distinct items, so a non-attachment document listed twice appears here only
      // once.
      get { return Documents.Except(Attachments).ToList(); }
    }

    public IEnumerable<IDocument> Attachments
    {
      get
      {
        // Any document whose exchange type is one of these four attachment kinds counts as an
        // attachment.
        return Documents
          .Where(d =>
                 d.ExchangeDocType == Repository.Enums.DocumentType.AbonentInformationAttachment
                 || d.ExchangeDocType == Repository.Enums.DocumentType.ProtocolAttachment
                 || d.ExchangeDocType == Repository.Enums.DocumentType.ResponseAttachment
                 || d.ExchangeDocType == Repository.Enums.DocumentType.LetterAttachment)
          .ToList();
      }
    }

    public string Subject
    {
      get { return _subject; }
      set { _subject = value; }
    }

    public DateTime? ReceiveDate { get; set; }
    public DateTime? SendDate { get; set; }
    public string From { get; set; }
    public string To { get; set; }
    public string FromRegNumber { get; set; }
    public string ToRegNumber { get; set; }
    public PackageVersion PackageVersion { get; set; }
    public string Content { get; set; }
    public string AssociateExchangeIdentifier { get; set; }

    public void AddDocument(IDocument document)
    {
      _documents.Add(document);
    }

    /// <summary>
    /// Replaces the whole list with a copy of the given documents rather than merging them.
    /// </summary>
    public void UpdateDocuments(IEnumerable<IDocument> documents)
    {
      _documents = new List<IDocument>(documents);
    }


    #region Warning

    public string Warning { get; set; }

    public void AddWarning(string extraWarning)
    {
      // An empty current warning is replaced outright, even by null; otherwise a non-empty extra
      // text goes on a new line, so "A" plus "B" gives "A", a newline, then "B".
      if (string.IsNullOrEmpty(Warning))
      {
        Warning = extraWarning;
        return;
      }
      if (!string.IsNullOrEmpty(extraWarning))
        Warning += Environment.NewLine + extraWarning;
    }

    #endregion

    #region Content

    protected readonly IContentProxy _mimeContentProxy;

    public Stream MimeContent
    {
      get { return _mimeContentProxy.Stream; }
    }

    /// <summary>
    /// Content counts as changed once its proxy has loaded it; subclasses may override this.
    /// </summary>
    public virtual bool IsMimeContentChanged
    {
      get { return _mimeContentProxy.IsContentLoaded; }
    }

    public void ClearMimeContent()
    {
      // The existing stream is rewound and truncated in place, so the proxy keeps the same stream
      // object.
      MimeContent.Position = 0;
      MimeContent.SetLength(0);
    }

    protected readonly IContentProxy _zipContentProxy;

    public Stream ZipContent
    {
      get { return _zipContentProxy.Stream; }
    }

    public virtual bool IsZipContentChanged
    {
      get { return _zipContentProxy.IsContentLoaded; }
    }

    public string ZipContentName { get; set; }

    public void ClearZipContent()
    {
      // Same as ClearMimeContent: the zip stream is emptied in place, not replaced.
      ZipContent.Position = 0;
      ZipContent.SetLength(0);
    }

    #endregion

    #region Dates

    public DateTime CreateDateLocal
    {
      get { return CreateDate.UtcToLocal(); }
    }

    public DateTime SendDateLocal
    {
      // SendDate must be set; when it is null, Value throws InvalidOperationException.
      get { return SendDate.Value.UtcToLocal(); }
    }

    public DateTime ReceiveDateLocal
    {
      // ReceiveDate must be set for the same reason.
      get { return ReceiveDate.Value.UtcToLocal(); }
    }

    #endregion

    #region Not database fields

    public bool Viewed
    {
      get
      {
        // A transaction with no documents reads as viewed; otherwise it mirrors the main document.
        if (MainDocument != null)
          return MainDocument.Viewed;
        return true;
      }
      set
      {
        // Writing sets the flag on every document, not only on the main one.
        foreach (var doc in Documents)
          doc.Viewed = value;
      }
    }

    public IDocument MainDocument
    {
      get
      {
        // Prefers the first document whose type is not secondary. If every document is secondary
        // it falls back to the first one, and an empty list gives null.
        var doc = _documents.FirstOrDefault(d => !DocumentTypeClass.SecondaryDocTypes.Contains(d.ExchangeDocType));
        if (doc.IsNull())
        {
          doc = _documents.FirstOrDefault();
        }
        return doc;
      }
    }

    /// <summary>
    /// Cleared by the Status setter whenever the status actually changes.
    /// </summary>
    public bool IsSynchronized { get; set; }

    #endregion
  }
}
