/*
 * Maps tax documents between the business IDocument model and LINQ to SQL Document rows of a
 * TaxDataContext. Subclasses decide how document and procuration content is stored, and injected
 * mappers handle signatures, routes, attachments, messages and taxes. Writing to storage copies
 * scalar fields, then reconciles each child collection whose change flag is set by matching string
 * identifiers: rows missing from the business side are deleted, new ones are inserted and the rest
 * are updated. Reading either fills a given entity eagerly or builds a ProxyDocumentEntity whose
 * delegates call the same helpers on demand; both paths share one routine for scalar fields and
 * the top document.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using Document = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Document;
using Signature = LANBEREL.Tax.DAL.Implementation.Content.DataContext.Signature;
using TaxRoute = LANBEREL.Tax.DAL.Implementation.Content.DataContext.TaxRoute;
using LANBEREL.Resources;
using LANBEREL.Tax.DAL.Implementation.Content.DataContext;

namespace LANBEREL.Tax.DAL.Implementation.Mappers
{
  /// <summary>
  /// Concrete subclasses supply the six content hooks; everything else about a document row is
  /// mapped here.
  /// </summary>
  abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, TaxDataContext>
  {
    /// <summary>
    /// The four child mappers are protected so subclasses can reuse them; the tax mapper and logger
    /// are private and used only in this class.
    /// </summary>
    protected IRepositoryMapper<ISignature, Signature> _signatureMapper;
    protected IRepositoryMapper<ITaxRoute, TaxRoute> _routeMapper;
    protected IRepositoryMapper<IAttachment, Document> _attachMapper;
    protected IRepositoryMapper<IMessage, Message> _messageMapper;
    private IRepositoryMapper<ITax, Content.DataContext.Tax> _taxMapper;
    /// <summary>
    /// Used to log a missing related message and also handed to each ProxyDocumentEntity built by
    /// the lazy read path.
    /// </summary>
    private ILoggerFacade _loggerFacade;

    /// <summary>
    /// The context factory goes to the base mapper; the other arguments are stored unchanged and
    /// are not checked for null.
    /// </summary>
    public AbstractDocumentMapper(IRepositoryMapper<IMessage, Message> messageMapper, IRepositoryMapper<IAttachment, Document> attachMapper,
                                  IRepositoryMapper<ITaxRoute, TaxRoute> routeMapper, IRepositoryMapper<ISignature, Signature> signatureMapper,
                                  IRepositoryMapper<ITax, Content.DataContext.Tax> taxMapper, Func<LANBEREL.Tax.DAL.Implementation.Content.DataContext.TaxDataContext> context,
                                  ILoggerFacade loggerFacade)
      : base(context)
    {
      _signatureMapper = signatureMapper;
      _routeMapper = routeMapper;
      _attachMapper = attachMapper;
      _messageMapper = messageMapper;
      _taxMapper = taxMapper;
      _loggerFacade = loggerFacade;
    }

    /// <summary>
    /// Called from MapBusinesToStorage after the scalar fields are copied and before the related
    /// message and child collections are handled.
    /// </summary>
    protected abstract void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);

    protected abstract void MapDocContentFromStore(Document sEntity, IDocument bEntity);

    /// <summary>
    /// The stream returned here is disposed by the proxy's content loader once its data has been
    /// copied.
    /// </summary>
    protected abstract Stream GetDocContentFromStore(Document sEntity);
    protected abstract void MapProcurationContentToStorage(IDocument bEntity, Document sEntity);

    protected abstract void MapProcurationContentFromStore(Document sEntity, IDocument bEntity);

    /// <summary>
    /// Read by the proxy's procuration loader, which writes these bytes into the stream it is
    /// given.
    /// </summary>
    protected abstract byte[] GetProcurationContentFromStore(Document sEntity);

    /// <summary>
    /// Copies every scalar field on each call, but touches the route, related message and child
    /// collections only when their change flags are set.
    /// </summary>
    public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
    {
      if (bEntity.IsRelatedRouteChanged)
      {
        // Routes are matched by string identifier; if no TaxRoute row has that identifier,
        // FirstOrDefault yields null and the document loses its route link.
        var routeIdentifier = bEntity.RelatedRoute.IsNotNull() ? bEntity.RelatedRoute.Identifier.ToString() : null;
        var r = routeIdentifier == null ? null : DataContext.TaxRoutes.FirstOrDefault(c => c.Identifier == routeIdentifier);
        sEntity.Route = r;
      }

      sEntity.CreationDate = bEntity.CreationDate;
      sEntity.Identifier = bEntity.Identifier.ToString();

      // A null Knd on the business side keeps whatever value the row already holds instead of
      // clearing it.
      if (bEntity.Knd.IsNotNull())
      {
        sEntity.Knd = bEntity.Knd;
      }

      // Enum values are narrowed to byte or int to fit the row's columns, and
      // SharedMapStorageToBusines casts them back.
      sEntity.CheckState = (byte)bEntity.CheckState;
      sEntity.Version = bEntity.Version;
      sEntity.ContentType = (int)bEntity.ContentType;
      sEntity.Name = bEntity.Name;
      sEntity.OriginalName = bEntity.OriginalName;
      sEntity.SignatureDate = bEntity.SignatureDate;
      sEntity.CryptDate = bEntity.CryptDate;
      sEntity.AcceptState = (int)bEntity.AcceptState;
      sEntity.Viewed = bEntity.Viewed;
      sEntity.Description = bEntity.Description;
      sEntity.Direction = (byte)bEntity.Direction;
      sEntity.TaxDepartmentCode = bEntity.TaxDepartmentCode;
      sEntity.RelayTaxDepartmentCode = bEntity.RelayTaxDepartmentCode;
      sEntity.SentReceiveDate = bEntity.SentReceiveDate;
      sEntity.IsReceived = bEntity.IsReceived;
      sEntity.TaxDepartmentConfirmDate = bEntity.TaxDepartmentConfirmDate;
      sEntity.IsError = bEntity.IsError;
      sEntity.Order693ContentType = (int)bEntity.Order693ContentType;
      sEntity.PostServerConfirmDate = bEntity.PostServerConfirmDate;
      sEntity.IsWaiting = bEntity.IsWaiting;
      sEntity.IsExternalMigrated = bEntity.IsExternalMigrated;
      sEntity.Theme = bEntity.Theme;
      sEntity.InitialDocumentIdentifier = bEntity.InitialDocumentIdentifier;
      sEntity.UserLogin = bEntity.UserLogin;
      sEntity.SessionIdentifier = bEntity.SessionIdentifier;
      sEntity.IsAnswered = bEntity.IsAnswered;
      MapDocumentContentToStorage(bEntity, sEntity);
      MapProcurationContentToStorage(bEntity, sEntity);

      // Only the identifier string of the related message is stored; setting the business message
      // to null clears it.
      if (bEntity.IsRelatedMessageChanged)
      {
        if (bEntity.RelatedMessage.IsNotNull())
        {
          sEntity.RelatedMessageIdentifier = bEntity.RelatedMessage.Identifier.ToString();
        }
        else
        {
          sEntity.RelatedMessageIdentifier = null;
        }
      }

      // Unlike the related message, the top document link is rewritten on every call, whatever the
      // change flags say.
      if (bEntity.TopDocument.IsNotNull())
      {
        sEntity.TopDocumentIdentifier = bEntity.TopDocument.Identifier.ToString();
      }
      else
      {
        sEntity.TopDocumentIdentifier = null;
      }

      // When a flag is not set, the stored child rows are left as they are, even if the business
      // collection holds different items.
      if (bEntity.IsSignaturesChanged)
      {
        MapSignaturesBusinesToStorage(bEntity, sEntity);
      }

      if (bEntity.IsAttachmentsChanged)
      {
        this.MapAttachBusinesToStorage(bEntity, sEntity);
      }

      if (bEntity.IsTaxChanged)
      {
        this.MapTaxBuisnesToStorage(bEntity, sEntity);
      }

      if (bEntity.IsHistoryRecordsChanged)
      {
        MapHistoryBusinesToStorage(bEntity, sEntity);
      }

      if (bEntity.IsReportingDatasChanged)
      {
        MapReportingDatasBusinesToStorage(bEntity, sEntity);
      }

      sEntity.IsSynchronized = bEntity.IsSynchronized;

      if (bEntity.IsAttachPropertiessChanged)
      {
        MapAttachPropertiesToStorage(bEntity, sEntity);
      }
    }

    /// <summary>
    /// Eager path: content comes first, then each relation is mapped at once through the same
    /// helpers the proxy uses, then the shared scalar fields. The route comes from the row's Route
    /// association, while the proxy looks it up by RouteID.
    /// </summary>
    public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
    {
      MapDocContentFromStore(sEntity, bEntity);
      MapProcurationContentFromStore(sEntity, bEntity);

      bEntity.Attachments = MapAttachmentsStorageToBuisnes(sEntity);
      bEntity.RelatedRoute = this.MapRouteStorageToBuisnes(sEntity.Route);
      bEntity.Signatures = MapSignaturesStorageToBusines(sEntity);
      bEntity.Tax = this.MapTaxStoreToBuisnes(sEntity);
      bEntity.RelatedMessage = MapRelatedMessageStorageToBuisnes(sEntity);
      bEntity.HistoryRecords = MapHistoryStorageToBusines(sEntity);
      bEntity.ReportingDatas = MapReportingDatasStorageToBusines(sEntity);
      bEntity.RelatedDocuments = this.MapRelatedDocumentsStorageToBusines(sEntity);
      this.SharedMapStorageToBusines(sEntity, bEntity);
      bEntity.AsAttachProperties = MapAttachPropertiesToBusiness(sEntity);
    }

    /// <summary>
    /// Lazy path: the proxy gets loaders for both kinds of content plus one delegate per relation.
    /// Each delegate captures sEntity, so its queries run against DataContext only when the proxy
    /// calls it. Only the scalar fields and the top document are mapped straight away.
    /// </summary>
    public override IDocument MapStorageToBusines(Document sEntity)
    {
      var result = new ProxyDocumentEntity(
                    (stream) =>
                    {
                      // The target stream is emptied first so old content does not remain past the
                      // new data, the source stream is disposed after copying, and the target is
                      // rewound to position 0 for the reader.
                      using (var docStream = GetDocContentFromStore(sEntity))
                      {
                        stream.SetLength(0);
                        stream.WriteData(docStream);
                      }
                      stream.Position = 0;
                    },
                    (stream) =>
                    {
                      // Empties the target stream and writes the procuration bytes into it.
                      stream.SetLength(0);
                      stream.WriteData(GetProcurationContentFromStore(sEntity));
                    },
                    sEntity.IsExternalMigrated, _loggerFacade
                  ).SetFuncAttachments(
                    () => MapAttachmentsStorageToBuisnes(sEntity)
            ).SetFuncRoute(
                    () =>
                    {
                      // Returns null when the row has no route key; otherwise it loads the route
                      // row by ID and maps it.
                      if (!sEntity.RouteID.HasValue)
                      {
                        return null;
                      }
                      var route = DataContext.TaxRoutes.FirstOrDefault(r => r.ID == sEntity.RouteID.Value);
                      return MapRouteStorageToBuisnes(route);
                    }
            ).SetFuncHistory(
                    () => MapHistoryStorageToBusines(sEntity)
            ).SetFuncReportingDatas(
                    () => MapReportingDatasStorageToBusines(sEntity)
            ).SetFuncMessage(
                    () => MapRelatedMessageStorageToBuisnes(sEntity)
            ).SetFuncSignatures(
                    () => MapSignaturesStorageToBusines(sEntity),
                    () => sEntity.Signatures.Count
            ).SetFuncRelatedDocuments(
                  () => MapRelatedDocumentsStorageToBusines(sEntity)
            ).SetFuncTaxes(
                  () => MapTaxStoreToBuisnes(sEntity)
            ).SetFuncAttachProperties(
                  () => MapAttachPropertiesToBusiness(sEntity)
            );

      SharedMapStorageToBusines(sEntity, result);
      return result;
    }

    /// <summary>
    /// Used by both read paths. new Guid throws a FormatException if the stored identifier is not a
    /// valid GUID string, and a null Version becomes 0.
    /// </summary>
    private void SharedMapStorageToBusines(Document sEntity, IDocument bEntity)
    {
      bEntity.Identifier = new Guid(sEntity.Identifier);
      bEntity.Knd = sEntity.Knd;
      bEntity.Version = sEntity.Version.HasValue ? sEntity.Version.Value : 0;
      bEntity.CheckState = (LANBEREL.Repository.Enums.CheckDocumentState)sEntity.CheckState;
      bEntity.CreationDate = sEntity.CreationDate;
      bEntity.ContentType = (DocumentContentType)sEntity.ContentType;
      bEntity.Name = sEntity.Name;
      bEntity.OriginalName = sEntity.OriginalName;
      bEntity.SignatureDate = sEntity.SignatureDate;
      bEntity.CryptDate = sEntity.CryptDate;
      bEntity.AcceptState = (DocumentAcceptState)sEntity.AcceptState;
      bEntity.Viewed = sEntity.Viewed;
      bEntity.Description = sEntity.Description;
      bEntity.Direction = (LANBEREL.Infrastructure.DAL.Enums.Direction)sEntity.Direction;
      bEntity.TaxDepartmentCode = sEntity.TaxDepartmentCode;
      bEntity.RelayTaxDepartmentCode = sEntity.RelayTaxDepartmentCode;
      bEntity.SentReceiveDate = sEntity.SentReceiveDate;
      bEntity.IsReceived = sEntity.IsReceived;
      bEntity.TaxDepartmentConfirmDate = sEntity.TaxDepartmentConfirmDate;
      bEntity.IsError = sEntity.IsError;
      bEntity.Order693ContentType = (LANBEREL.Tax.Repository.Enums.ContentType)sEntity.Order693ContentType;
      bEntity.PostServerConfirmDate = sEntity.PostServerConfirmDate;
      bEntity.IsWaiting = sEntity.IsWaiting;
      bEntity.Theme = sEntity.Theme;
      bEntity.InitialDocumentIdentifier = sEntity.InitialDocumentIdentifier;
      bEntity.UserLogin = sEntity.UserLogin;
      bEntity.SessionIdentifier = sEntity.SessionIdentifier;
      bEntity.IsAnswered = sEntity.IsAnswered;

      // The top document is loaded through the lazy overload, which calls this method again for
      // that parent. Reading a document therefore walks its whole chain of ancestors. If the
      // identifier finds no row, TopDocument is left unset.
      if (sEntity.TopDocumentIdentifier.IsNotNull())
      {
        var topDocument = TaxDataContext.DocumentQueries.DocumentIdentifier(DataContext, sEntity.TopDocumentIdentifier);
        if (topDocument != null)
        {
          bEntity.TopDocument = MapStorageToBusines(topDocument);
        }
      }

      bEntity.IsSynchronized = sEntity.IsSynchronized;
    }

    /// <summary>
    /// Returns null for a null or empty identifier. If the identifier points at no message, it logs
    /// this under the Exception category and still returns null rather than throwing.
    /// </summary>
    private IMessage MapRelatedMessageStorageToBuisnes(Document sEntity)
    {
      if (!sEntity.RelatedMessageIdentifier.IsNullEmpty())
      {
        var msg = TaxDataContext.MessageQueries.MessageByID(DataContext, sEntity.RelatedMessageIdentifier);
        if (msg != null)
        {
          return _messageMapper.MapStorageToBusines(msg);
        }
        _loggerFacade.Log(string.Format("Для документа {0} нет сообщения {1}", sEntity.Identifier, sEntity.RelatedMessageIdentifier),
                  Category.Exception, Priority.Medium);
      }
      return null;
    }

    private ITaxRoute MapRouteStorageToBuisnes(TaxRoute taxRoute)
    {
      if (taxRoute.IsNotNull())
      {
        return _routeMapper.MapStorageToBusines(taxRoute);
      }
      return null;
    }

    /// <summary>
    /// Only the first Tax row is used, so each document is treated as having at most one tax.
    /// </summary>
    private ITax MapTaxStoreToBuisnes(Document sEntity)
    {
      if (sEntity.Taxes.Count > 0)
      {
        return _taxMapper.MapStorageToBusines(sEntity.Taxes.First());
      }
      return null;
    }

    /// <summary>
    /// Returns null, not an empty dictionary, when there are no properties. Add throws an
    /// ArgumentException if two stored rows share the same Type.
    /// </summary>
    private IDictionary<LANBEREL.Tax.DAL.Enums.AttachmentParam, object> MapAttachPropertiesToBusiness(Document sEntity)
    {
      if (sEntity.AsAttachProperties != null && sEntity.AsAttachProperties.Count > 0)
      {
        var result = new Dictionary<AttachmentParam, object>();
        foreach (var prop in sEntity.AsAttachProperties)
        {
          result.Add(prop.Type, prop.Data);
        }
        return result;
      }
      return null;
    }

    /// <summary>
    /// There are four cases. If no row exists but a business tax does, a new row is created, queued
    /// for insert, and then filled by the else branch, because tax is no longer null. If a row
    /// exists but the business tax is null, the row is queued for delete. If both exist, the row is
    /// updated. If neither exists, nothing happens.
    /// </summary>
    private void MapTaxBuisnesToStorage(IDocument bEntity, Document sEntity)
    {
      var tax = sEntity.Taxes.FirstOrDefault();
      var bTax = bEntity.Tax;
      if (tax == null && bTax != null)
      {
        tax = new Content.DataContext.Tax();
        tax.Document = sEntity;
        DataContext.Taxes.InsertOnSubmit(tax);
      }
      if (tax != null && bTax == null)
      {
        DataContext.Taxes.DeleteOnSubmit(tax);
      }
      else if (tax != null)
      {
        _taxMapper.MapBusinesToStorage(bTax, tax);
      }
    }

    /// <summary>
    /// Builds new HistoryRecordEntity objects from the rows, so changes to the returned list do not
    /// reach storage until MapHistoryBusinesToStorage runs.
    /// </summary>
    private List<IHistoryRecord> MapHistoryStorageToBusines(Document sEntity)
    {
      var result = new List<IHistoryRecord>();

      foreach (var st in sEntity.HistoryRecords)
      {
        result.Add(
                new Entities.HistoryRecordEntity()
                {
                  Identifier = new Guid(st.Identifier),
                  Action = (DocumentHistoryAction)st.Action,
                  Date = st.Date,
                  Details = st.Details
                }
            );
      }
      return result;
    }

    /// <summary>
    /// Reconciles by identifier in three steps. For example, stored {A,B} and business {B,C} give:
    /// A queued for delete, C inserted, B updated. Matching compares Guid.ToString() text with the
    /// stored strings, so stored identifiers must use that same format to match.
    /// </summary>
    private void MapHistoryBusinesToStorage(IDocument bEntity, Document sEntity)
    {
      var exceptBusines = sEntity.HistoryRecords.Where(s => bEntity.HistoryRecords.All(x => x.Identifier.ToString() != s.Identifier));
      DataContext.HistoryRecords.DeleteAllOnSubmit(exceptBusines);

      // ToList fixes the set of new records, so Except below skips exactly these instances and
      // each remaining record is sure to have a stored row for First to find.
      var newSt = bEntity.HistoryRecords.Where(s => sEntity.HistoryRecords.All(x => x.Identifier != s.Identifier.ToString())).ToList();
      foreach (var st in newSt)
      {
        var t = new Content.DataContext.HistoryRecord();
        t.Action = (byte)st.Action;
        t.Date = st.Date;
        t.Details = st.Details;
        t.Identifier = st.Identifier.ToString();
        t.Document = sEntity;
        DataContext.HistoryRecords.InsertOnSubmit(t);
      }

      var exceptStore = bEntity.HistoryRecords.Except(newSt);
      foreach (var st in exceptStore)
      {
        string recIdent = st.Identifier.ToString();
        var t = sEntity.HistoryRecords.First(s => s.Identifier == recIdent);
        t.Action = (byte)st.Action;
        t.Date = st.Date;
        t.Details = st.Details;
        t.Identifier = st.Identifier.ToString();
      }
    }

    private List<IReportingData> MapReportingDatasStorageToBusines(Document sEntity)
    {
      var result = new List<IReportingData>();
      foreach (var st in sEntity.ReportingDatas)
      {
        result.Add(
                new ReportingDataEntity()
                {
                  Identifier = new Guid(st.Identifier),
                  SourceID = st.SourceID,
                  Value = st.Value,
                  GroupIdentifier = st.GroupIdentifier
                }
            );
      }
      return result;
    }

    /// <summary>
    /// Properties are matched by Type. New keys get a row attached to the document through its
    /// Document association, and existing keys have their Data overwritten. Stored properties whose
    /// key is absent from the business dictionary are not removed.
    /// </summary>
    private void MapAttachPropertiesToStorage(IDocument bEntity, Document sEntity)
    {
      if (bEntity.AsAttachProperties.IsNotNull())
      {
        var newProps = bEntity.AsAttachProperties.Where(s => sEntity.AsAttachProperties.All(x => !(x.Type == s.Key))).ToList();
        foreach (var prop in newProps)
        {
          var t = new Content.DataContext.AsAttachProperty();
          t.Type = prop.Key;
          t.Data = prop.Value;
          t.Document = sEntity;
        }

        var exceptStore = bEntity.AsAttachProperties.Except(newProps);
        foreach (var prop in exceptStore)
        {
          var onStore = sEntity.AsAttachProperties.First(p => p.Type == prop.Key);
          onStore.Data = prop.Value;
        }
      }
    }

    /// <summary>
    /// Follows the same delete, insert and update pattern as the history records, keyed on the
    /// identifier string.
    /// </summary>
    private void MapReportingDatasBusinesToStorage(IDocument bEntity, Document sEntity)
    {
      var exceptBusines = sEntity.ReportingDatas.Where(s => bEntity.ReportingDatas.All(x => x.Identifier.ToString() != s.Identifier));
      DataContext.ReportingDatas.DeleteAllOnSubmit(exceptBusines);

      // Materialized so that the Except step below leaves out exactly the records that were just
      // inserted.
      var newS = bEntity.ReportingDatas.Where(s => sEntity.ReportingDatas.All(x => x.Identifier != s.Identifier.ToString())).ToList();
      foreach (var st in newS)
      {
        var t = new Content.DataContext.ReportingData();
        t.SourceID = st.SourceID;
        t.Value = st.Value;
        t.GroupIdentifier = st.GroupIdentifier;
        t.Identifier = st.Identifier.ToString();
        t.Document = sEntity;
        DataContext.ReportingDatas.InsertOnSubmit(t);
      }

      var exceptStore = bEntity.ReportingDatas.Except(newS);
      foreach (var st in exceptStore)
      {
        string recIdent = st.Identifier.ToString();
        var t = sEntity.ReportingDatas.First(s => s.Identifier == recIdent);
        t.SourceID = st.SourceID;
        t.Value = st.Value;
        t.GroupIdentifier = st.GroupIdentifier;
        t.Identifier = st.Identifier.ToString();
      }
    }

    /// <summary>
    /// Each signature row is mapped by the injected signature mapper, in the order of the row's
    /// Signatures collection.
    /// </summary>
    private List<ISignature> MapSignaturesStorageToBusines(Document sEntity)
    {
      var result = new List<ISignature>();
      foreach (var at in sEntity.Signatures)
      {
        result.Add(_signatureMapper.MapStorageToBusines(at));
      }
      return result;
    }

    /// <summary>
    /// Related documents come from a query on the identifier, not from an association, and each one
    /// is mapped through the lazy overload, so it becomes a proxy.
    /// </summary>
    private List<IDocument> MapRelatedDocumentsStorageToBusines(Document sEntity)
    {
      var result = new List<IDocument>();
      var relatedDocs = TaxDataContext.DocumentQueries.RelatedDocumentsForDocument(DataContext, sEntity.Identifier).ToList();
      foreach (var doc in relatedDocs)
      {
        result.Add(MapStorageToBusines(doc));
      }
      return result;
    }

    /// <summary>
    /// The business signature list is reconciled against the row's Signatures. A new row is linked
    /// to the document before the signature mapper fills it, and the mapper is also used to update
    /// rows that already exist.
    /// </summary>
    private void MapSignaturesBusinesToStorage(IDocument bEntity, Document sEntity)
    {
      var exceptBusines = sEntity.Signatures.Where(s => bEntity.Signatures.All(x => x.Identifier.ToString() != s.Identifier));
      DataContext.Signatures.DeleteAllOnSubmit(exceptBusines);

      var newSign = bEntity.Signatures.Where(s => sEntity.Signatures.All(x => x.Identifier != s.Identifier.ToString())).ToList();
      foreach (var at in newSign)
      {
        var t = new Signature();
        t.Document = sEntity;
        _signatureMapper.MapBusinesToStorage(at, t);
        DataContext.Signatures.InsertOnSubmit(t);
      }

      var exceptStore = bEntity.Signatures.Except(newSign);
      foreach (var at in exceptStore)
      {
        string signIdent = at.Identifier.ToString();
        var t = sEntity.Signatures.First(s => s.Identifier == signIdent);
        _signatureMapper.MapBusinesToStorage(at, t);
      }
    }

    /// <summary>
    /// Attachments are stored as Document rows that the AttachmentsForeDocument query finds for
    /// this document's identifier, and each is mapped by the attachment mapper.
    /// </summary>
    private List<IAttachment> MapAttachmentsStorageToBuisnes(Document sEntity)
    {
      var result = new List<IAttachment>();
      var attachmentsDocs = TaxDataContext.DocumentQueries.AttachmentsForeDocument(DataContext, sEntity.Identifier).ToList();
      foreach (var doc in attachmentsDocs)
      {
        result.Add(_attachMapper.MapStorageToBusines(doc));
      }
      return result;
    }

    /// <summary>
    /// Attachments are found with a database query rather than a navigation property. Existing ones
    /// are matched by identifier string and the same three-step reconcile is applied.
    /// </summary>
    private void MapAttachBusinesToStorage(IDocument bEntity, Document sEntity)
    {
      var topIdentifier = bEntity.Identifier.ToString();
      // This sequence is lazy, so it is enumerated again each time the Where filter below checks
      // an attachment.
      var bAttachIdentifiers = bEntity.Attachments.Select(a => a.Identifier.ToString());
      
      var dbAttachments = TaxDataContext.DocumentQueries.AttachmentsForeDocument(DataContext, topIdentifier).ToList();
      //Удаление только вложений из БД
      var exceptBusines = dbAttachments.Where(s => !bAttachIdentifiers.Contains(s.Identifier)).ToList();
      DataContext.Documents.DeleteAllOnSubmit(exceptBusines);

      // Добавляем новые вложения
      var newAttachs = bEntity.Attachments.Where(s => dbAttachments.All(x => x.Identifier != s.Identifier.ToString())).ToList();
      foreach (var at in newAttachs)
      {
        var t = new Document();

        // An attachment is linked to its parent only through TopDocumentIdentifier, and it starts
        // with the parent's route. Both are set before the attachment mapper runs, so the mapper
        // can still change them.
        t.TopDocumentIdentifier = sEntity.Identifier;
        t.Route = sEntity.Route;
        _attachMapper.MapBusinesToStorage(at, t);
        DataContext.Documents.InsertOnSubmit(t);
      }

      // Обновляем существующие
      var exceptStore = bEntity.Attachments.Except(newAttachs);
      foreach (var at in exceptStore)
      {
        string attIdent = at.Identifier.ToString();
        // Every attachment left after removing the new ones has a matching database row, so First
        // finds one here.
        var t = dbAttachments.First(s => s.Identifier == attIdent);
        _attachMapper.MapBusinesToStorage(at, t);
      }
    }

   
  }
}
