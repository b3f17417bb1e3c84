/*
 * Parses an incoming non-formalized letter. CanExecute rejects packages whose first main document
 * carries CompId "0000001". CreateDocument stores the main content as a Letter document under a
 * name built by LetterNameCreator and marks the transaction Commited. ProcessAttachments also adds
 * the main document itself as a BusinessCard attachment, with its content and copies of all its
 * signatures. Attachment statuses come from the ResignRequired flag of the package entry with the
 * same original file name. The company's Incoming and Total counters then rise once per attachment
 * of the new document.
 */
namespace LANBEREL.Edo.LogicLayer.Exchange.Flow.ExchangeActions
{
    using System;
    using System.IO;
    using Edo.DAL.Entities;
    using Edo.DAL.Enums;
    using Edo.Repository.ExchangeFlow.ExchangeActions;
    using Edo.Repository.Enums;
    using Edo.Repository.ExchangeFlow;
    using Edo.LogicLayer.Enums;
    using Edo.LogicLayer.Utility;
    using System.Linq;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using LANBEREL.Utility.Streams;

    public class ParceInNonformal : ParceDocument
    {
        protected override void ProcessAttachments(ActionContext context, Edo.Repository.Package.IPackage inputPackage, IDocument newDocument)
        {
            base.ProcessAttachments(context, inputPackage, newDocument);
            // This is the same first-main-document lookup that CanExecute uses.
            var mainDocInfo = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            var attOriginalFileName = mainDocInfo.OriginalFileName;

            // The attachment keeps the original file name and is linked to the package entry by
            // its Guid, when present, as for the main document.
            var attach = newDocument.AddAttachment(attOriginalFileName, attOriginalFileName, DocumentType.Letter.ToDescription(), DateTime.UtcNow, false);
            // An empty or missing Guid leaves InPackageId unset. A non-empty value that is not a
            // valid Guid makes the constructor throw.
            if (!string.IsNullOrEmpty(mainDocInfo.Guid))
                attach.InPackageId = new Guid(mainDocInfo.Guid);
            // AddAttachment was given the Letter description as its third argument, but the type
            // set here is BusinessCard.
            attach.Type = DocumentType.BusinessCard;
            attach.AttachmentStatus = AttachmentStatus.Unknown;

            // Clearing first makes the attachment hold only the main document's bytes.
            attach.ClearContent();
            attach.Content.WriteData(newDocument.Content.ReadAllBytes());

            // Each signature is copied field by field, so the attachment carries the same
            // thumbprint, check date, correctness flag, reason and type as the main document's
            // signature.
            foreach (var docSignature in newDocument.DocumentSignatures)
            {
                var attachSignature = attach.AddSignature(docSignature.Content, docSignature.CertificateThumbprint);
                attachSignature.CheckDate = docSignature.CheckDate;
                attachSignature.IsCorrect = docSignature.IsCorrect;
                attachSignature.Name = docSignature.Name;
                attachSignature.ReasonIncorrect = docSignature.ReasonIncorrect;
                attachSignature.Type = docSignature.Type;
            }

            // UpdateAttachment looks the entry up by OriginalName, which here is the main
            // document's OriginalFileName. Single then needs exactly one package entry with that
            // name, or it throws.
            this.UpdateAttachment(attach);

            // This loop runs after the BusinessCard attachment is added, so that attachment is
            // counted too. If the base step left two attachments, each counter grows by 3.
            foreach (var attachment in newDocument.Attachments)
            {
                _reportingStatistic.IncrementCounter(_targetConn.Company, Enums.CounterType.Incoming);
                _reportingStatistic.IncrementCounter(_targetConn.Company, Enums.CounterType.Total);
            }
        }

        protected override bool CanExecute()
        {
            var doc = Context.InputBuilder.PackageDescription.AnyFirstDocumentByType(Context.Environment.TransactionRule.MainDocuments);
            // The main document's bytes are fetched from the built input package by file name and
            // wrapped in a temporary stream that is disposed after reading.
            using (var strm = StreamLocator.GetTempStream(Context.InputBuilder.GetResult().GetFile(doc.File.Name).ContentAsArray))
            {
                var fileId = SearchParamService.GetParamValue(strm, LANBEREL.FormInfrastructure.SearchParamEngine.TaxParamNames.CompId) as string;
                // Any other value lets the action run. That includes a missing parameter or a
                // non-string value, which the as cast turns into null.
                return fileId != "0000001";
            }
        }

        protected override IDocument CreateDocument(byte[] mainDocContent)
        {
            //Необходимо юридически правильно сделать имя файла
            var param = new System.Collections.Generic.Dictionary<LANBEREL.FormInfrastructure.Enums.FormNameCreateParams, object>();
            // The name creator receives both abonent identifiers, the current UTC time and a Guid
            // that is new on every call.
            param.Add(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.KontragentEdoId, _targetExchange.TargetContractingParty.AbonentIdentifier);
            param.Add(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.DocDate, DateTime.UtcNow);
            param.Add(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.RoamingGuid, Guid.NewGuid());
            param.Add(LANBEREL.FormInfrastructure.Enums.FormNameCreateParams.EdoId, _targetConn.AbonentIdentifier);

            var filename = new FormInfrastructure.NameCreators.LetterNameCreator().CreateFormName(new LANBEREL.Utility.Collections.ParamsCatalog<LANBEREL.FormInfrastructure.Enums.FormNameCreateParams>(param));
            
            using (var msDocContent = new MemoryStream(mainDocContent))
            {
                IDocument newDocument = _docRep.CreateNew()
                                                  .Configure(filename,
                                                             filename,
                                                             DocumentType.Letter.ToDescription(),
                                                             DateTime.UtcNow,
                                                             DocumentType.Letter,
                                                             false)
                                                  .AssociateWithConnection(_targetConn)
                                                  .AssociateWithContractingParty(_targetExchange.TargetContractingParty)
                                                  .AssociateMessage(_targetMessage)
                                                  .AssociateWithTransaction(_targetTransaction).Done();
                // The content is cleared before writing, so only the given bytes remain.
                newDocument.ClearContent();
                newDocument.Content.WriteData(mainDocContent);
                // As in the 1.02 letter parser, the transaction is marked Commited while the
                // document is created.
                _targetTransaction.Status = TransactionStatus.Commited;
                return newDocument;
            }
        }

        protected override void UpdateAttachment(IAttachment attachDoc)
        {
            // Single throws unless exactly one package entry has this OriginalName. A
            // ResignRequired entry gives ConfirmationRequired, and any other entry gives Unknown.
            var doc = Context.InputBuilder.PackageDescription.Documents.Single(d => d.OriginalFileName == attachDoc.OriginalName);
            attachDoc.AttachmentStatus = doc.ResignRequired ? AttachmentStatus.ConfirmationRequired : AttachmentStatus.Unknown;
        }
    }
}
