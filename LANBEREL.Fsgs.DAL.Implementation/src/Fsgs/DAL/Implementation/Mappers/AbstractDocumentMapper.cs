/*
 * Maps documents between the business interface IDocument and the LINQ to SQL Document row, and
 * leaves the content format to derived classes through MapDocumentContentToStorage,
 * MapDocContentFromStore and GetDocContentFromStore. Writing copies the scalar fields, then
 * updates the connection and signatures only when the business entity flags them as changed.
 * Signatures and attachments are reconciled into delete, insert and update sets against the stored
 * rows. Reading either fills an existing entity at once or builds a ProxyDocumentEntity whose
 * content, signatures, connection identifier and attachments come from callbacks run later, so the
 * data context must still be usable when those are read. Attachments are Document rows of their
 * own, linked by TopDocumentIdentifier.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using TORDALOR.FSGS.DAL;
using LANBEREL.Fsgs.DAL.Entities;
using LANBEREL.Fsgs.DAL.Implementation.Content.DataContext;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Repository.Enums;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;
using LANBEREL.Utility.Extensions;
using Store = LANBEREL.Fsgs.DAL.Implementation.Content.DataContext.Store;

namespace LANBEREL.Fsgs.DAL.Implementation.Mappers
{
    internal abstract class AbstractDocumentMapper : LinqToSqlMapper<IDocument, Document, FsgsDataContext>
    {
        #region Fields

        /// <summary>
        /// Maps each signature row in both directions.
        /// </summary>
        protected IRepositoryMapper<ISignature, Signature> _signatureMapper;

        #endregion

        #region Constructors

        public AbstractDocumentMapper(IRepositoryMapper<ISignature, Signature> signatureMapper, FsgsDataContext context) : 
            base(context)
        {
            _signatureMapper = signatureMapper;
        }

        #endregion

        #region Methods

        #region Mappers

        #region Busines - Storage

        /// <summary>
        /// Identifiers are stored as strings and enums as bytes; the reverse casts are in
        /// SharedMapStorageToBusines.
        /// </summary>
        public override void MapBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            sEntity.CreationDate = bEntity.CreateDate;
            sEntity.Identifier = bEntity.Identifier.ToString();
            sEntity.Year = bEntity.Year;
            sEntity.Period = bEntity.PeriodCode;
            sEntity.ContentType = (byte) bEntity.ContentType;
            sEntity.DocFlowID = bEntity.InDocFlowId;
            sEntity.IsSignaturesOk = bEntity.IsSignaturesOk;
            sEntity.Type = (byte) bEntity.Type;
            sEntity.FileName = bEntity.FileName;
            sEntity.Description = bEntity.Description;
            sEntity.CheckState = (byte) bEntity.CheckState;
            sEntity.Viewed = bEntity.Viewed;
            sEntity.Theme = bEntity.Theme;
            sEntity.Version = bEntity.Version;
            sEntity.UserLogin = bEntity.UserLogin;
            sEntity.SessionIdentifier = bEntity.SessionIdentifier;
            // ConnectionByID uses First, so an unknown connection identifier throws here. A row
            // with no Store gets a new Store holding the connection.
            if (bEntity.IsConnectionChanged)
            {
                var conId = bEntity.RelatedConnectionIdentifier.ToString();
                var conn = FsgsDataQueries.ConnectionByID(DataContext, conId);
                if (sEntity.Store.IsNull())
                {
                    sEntity.Store = new Store()
                    {
                        Connection = conn
                    };
                }
                else
                {
                    sEntity.Store.Connection = conn;
                }
            }
            MapDocumentContentToStorage(bEntity, sEntity);
            if (bEntity.IsSignaturesChanged)
            {
                MapSignaturesBusinesToStorage(bEntity, sEntity);
            }
            MapAttachBusinesToStorage(bEntity, sEntity);
        }

        /// <summary>
        /// dbAttachments is a deferred query over LetterAttachment rows of this document, so it
        /// runs again on each use. Example: stored A and B, business B and C gives A deleted, C
        /// inserted and B updated.
        /// </summary>
        private void MapAttachBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            if (bEntity.IsAttachmentsChanged)
            {
                var bEntityId = bEntity.Identifier.ToString();
                var bAttachIdentifiers = bEntity.Attachments.Select(a => a.Identifier.ToString());
                var dbAttachments = DataContext.Documents.Where(d => d.TopDocumentIdentifier == bEntityId && d.Type == (byte)DocumentType.LetterAttachment);
                var toDeleteAtt = dbAttachments.Where(s => !bAttachIdentifiers.Contains(s.Identifier)).ToList();
                DataContext.Documents.DeleteAllOnSubmit(toDeleteAtt);
                var toInsertAtt =
                    bEntity.Attachments.Where(s => dbAttachments.All(x => x.Identifier != s.Identifier.ToString()))
                           .ToList();
                foreach (var att in toInsertAtt)
                {
                    var attDoc = new Document();
                    // The link to the parent is set before the recursive call, which also
                    // reconciles the attachment's own attachments.
                    attDoc.TopDocumentIdentifier = bEntity.Identifier.ToString();
                    MapBusinesToStorage(att, attDoc);
                    DataContext.Documents.InsertOnSubmit(attDoc);
                }
                // The update set is every business attachment not in the insert set; First throws
                // if a stored row is not found for one of them.
                var toUpdAtt = bEntity.Attachments.Except(toInsertAtt);
                foreach (var att in toUpdAtt)
                {
                    var attIdent = att.Identifier.ToString();
                    var attDoc = dbAttachments.First(s => s.Identifier == attIdent);
                    MapBusinesToStorage(att, attDoc);
                }
            }
        }

        protected abstract void MapDocumentContentToStorage(IDocument bEntity, Document sEntity);

        #endregion

        #region Startage - Buisnes

        /// <summary>
        /// Fills an existing entity at once, including signatures and attachments.
        /// </summary>
        public override void MapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            SharedMapStorageToBusines(sEntity, bEntity);
            MapDocContentFromStore(sEntity, bEntity);
            bEntity.Signatures = MapSignaturesStorageToBusines(sEntity);
            bEntity.Attachments = MapAttachmentsStorageToBuisnes(sEntity);
        }

        public override IDocument MapStorageToBusines(Document sEntity)
        {
            // The lambdas capture sEntity and run only when the proxy's data is read. Content is
            // written to the proxy's stream using the company of the store's connection.
            var bEntity = new ProxyDocumentEntity(s => s.WriteData(GetDocContentFromStore(sEntity, sEntity.Store.Connection.Company)),
                                                  () => MapSignaturesStorageToBusines(sEntity),
                                                  () => new Guid(sEntity.Store.Connection.Identifier),
                                                  () => MapAttachmentsStorageToBuisnes(sEntity), sEntity.IsExternalMigrated);
            SharedMapStorageToBusines(sEntity, bEntity);
            return bEntity;
        }

        protected abstract void MapDocContentFromStore(Document sEntity, IDocument bEntity);

        /// <summary>
        /// One business signature per stored signature, in the row's order.
        /// </summary>
        private List<ISignature> MapSignaturesStorageToBusines(Document sEntity)
        {
            var sigs = new List<ISignature>();
            foreach (var signature in sEntity.Signatures)
            {
                sigs.Add(_signatureMapper.MapStorageToBusines(signature));
            }
            return sigs;
        }

        /// <summary>
        /// Signatures are matched by certificate thumbprint. Example: stored T1 and T2, business T2
        /// and T3 gives T1 deleted, T3 added as a new row joined through its Document, and T2
        /// updated in place.
        /// </summary>
        private void MapSignaturesBusinesToStorage(IDocument bEntity, Document sEntity)
        {
            var toDeleteSigs = sEntity.Signatures.Where(s => bEntity.Signatures.All(x => x.CertificateThumbprint != s.CertThumbprint)).ToList();
            DataContext.Signatures.DeleteAllOnSubmit(toDeleteSigs);
            var toInsertSigs = bEntity.Signatures.Where(s => sEntity.Signatures.All(x => x.CertThumbprint != s.CertificateThumbprint)).ToList();
            foreach (var signature in toInsertSigs)
            {
                var sigEntity = new Signature();
                sigEntity.Document = sEntity;
                _signatureMapper.MapBusinesToStorage(signature, sigEntity);
            }
            var toUpdateSigs = bEntity.Signatures.Except(toInsertSigs).ToList();
            foreach (var signature in toUpdateSigs)
            {
                var signIdent = signature.CertificateThumbprint;
                var docSig = sEntity.Signatures.First(s => s.CertThumbprint == signIdent);
                _signatureMapper.MapBusinesToStorage(signature, docSig);
            }
        }

        private void SharedMapStorageToBusines(Document sEntity, IDocument bEntity)
        {
            bEntity.Identifier = new Guid(sEntity.Identifier);
            bEntity.CreateDate = sEntity.CreationDate;
            bEntity.ContentType = (ContentType)sEntity.ContentType;
            bEntity.InDocFlowId = sEntity.DocFlowID;
            bEntity.FileName = sEntity.FileName;
            bEntity.Type = (DocumentType)sEntity.Type;
            bEntity.Description = sEntity.Description;
            bEntity.CheckState = (CheckDocumentState) sEntity.CheckState;
            // Marked dirty only for a top-level document, one with no TopDocumentIdentifier, that
            // has no Transaction.
            bEntity.IsDirty = sEntity.TopDocumentIdentifier.IsNull() && sEntity.Transaction.IsNull();
            bEntity.IsSignaturesOk = sEntity.IsSignaturesOk;
            bEntity.Viewed = sEntity.Viewed;
            bEntity.Theme = sEntity.Theme;
            bEntity.Year = sEntity.Year;
            bEntity.PeriodCode = sEntity.Period;
            bEntity.Version = sEntity.Version;
            bEntity.UserLogin = sEntity.UserLogin;
            bEntity.SessionIdentifier = sEntity.SessionIdentifier;
        }

        /// <summary>
        /// Unlike the write path, this takes every row whose TopDocumentIdentifier is this
        /// document, of any type. Each goes through the proxy overload, so nested content loads
        /// lazily.
        /// </summary>
        private IEnumerable<IDocument> MapAttachmentsStorageToBuisnes(Document sEntity)
        {
            var atts = new List<IDocument>();
            var dbAtts = DataContext.Documents.Where(s => s.TopDocumentIdentifier == sEntity.Identifier);
            foreach (var attachment in dbAtts)
            {
                atts.Add(MapStorageToBusines(attachment));
            }
            return atts;
        }
        #endregion

        #region Mappers Utils

        /// <summary>
        /// Returns the stored content bytes; the proxy created in MapStorageToBusines writes them
        /// to its stream.
        /// </summary>
        protected abstract byte[] GetDocContentFromStore(Document sEntity, Company company);

        #endregion 

        #endregion

        #endregion
    }
}
