/*
 * Processes an incoming version 1.0 letter package and builds the LetterConfirm reply. Handle
 * first takes the certificate from the transport info file and accepts it only if it matches the
 * company's CEO certificate, keeping its thumbprint and role. It then copies the subject and the
 * attachment file names from the letter description into the current transaction. Reply signs
 * every entry of the confirmation package with the thumbprint and role that VerifyPackage stored.
 * It zips the package into a new reply transaction, builds its MIME and marks it Confirmed.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Infrastructure.DAL.Services;
using LANBEREL.Infrastructure.Interface.Utility;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Extensions;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Pfr.Transport.Packaging.Builders;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling {
  internal class LetterMessageHandler : TypedMessageHandler {

    protected IStatusUpdater _statusUpdater;
    protected ITransactionMimeBuilderFactory _mimeBuilderFactory;

    public LetterMessageHandler(IDocumentExchange exchange, ITransaction tran, Package package, IProcessingQueueItem queueItem, IPfrDalFacade context,
      IStatusUpdater statusUpdater, IPfrSettingsService settings, ICryptoService cryptoService, ITransactionMimeBuilderFactory mimeBuilderFactory,
      IPfrUoWService uowService, IWcfFactory wcfFactory, IInfrastructureUoWService uowInfrastructureService, IUpdateLockRepository updateLockRepository, IPfrActivitiesSet activitiesSet)
      : base(exchange, tran, package, queueItem, context, settings, cryptoService, uowService, wcfFactory, uowInfrastructureService, updateLockRepository, activitiesSet) {
      _statusUpdater = statusUpdater;
      _mimeBuilderFactory = mimeBuilderFactory;
    }

    /// <summary>
    /// Set only by VerifyPackage and null until then. Reply passes it to every AddSign and
    /// description call.
    /// </summary>
    private string SignerThumbprint { get; set; }
    private SignerRole SignerRole { get; set; }

    public override PackageVersion Version {
      get { return PackageVersion.Ver_1_0; }
    }

    protected override void Handle() {
      VerifyPackage();
      UpdateLetterData();
    }

    /// <summary>
    /// The package description is searched for the entry whose DocumentType string equals
    /// LetterTransportInfo's description. If there is none, handling stops with an exception.
    /// </summary>
    private void VerifyPackage() {
      DocumentInfoXml transportInfo = ((PackageDescriptionXml)Package.GetDescriptionFile()).Documents.FirstOrDefault(p => p.DocumentType == DocumentType.LetterTransportInfo.ToDescription());
      if (transportInfo == null)
        throw new Repository.PFRException(Text.ErrNoTransportInfoInPacket);

      // The transport info XML carries the signer certificate as base64, which is decoded into an
      // X509Certificate2.
      var certificate = new X509Certificate2(Convert.FromBase64String(MiscUtil.PackageFileToXml<TransportInformationXml>(Package.GetFile(transportInfo.Content.FileName)).Certificate));
      // Only a thumbprint match with the company's CEO certificate is accepted, and any other
      // certificate throws. When handling continues, SignerRole is therefore always CEO.
      if (Connection.Company.CeoCertificate.Thumbprint == certificate.Thumbprint)
        SignerRole = SignerRole.CEO;
      else throw new Repository.PFRException(Text.ErrPacketCertNotAccountantOrCEOCert);

      SignerThumbprint = certificate.Thumbprint;
    }

    private void UpdateLetterData() {
      // Finds the letter description entry in the package description the same way VerifyPackage
      // finds the transport info.
      DocumentInfoXml letter = ((PackageDescriptionXml)Package.GetDescriptionFile()).Documents.FirstOrDefault(p => p.DocumentType == DocumentType.LetterDescription.ToDescription());
      if (letter == null)
        throw new Repository.PFRException(Text.ErrNoTransportInfoInPacket);

      var letterInformation = MiscUtil.PackageFileToXml<LetterDescriptionXml>(Package.GetFile(letter.Content.FileName));
      if (letterInformation == null)
        throw new Repository.PFRException(Text.ErrNoLetterDescriptionInPacket);

      Transaction.Subject = letterInformation.Subject;
      // Without an attachment list, only the subject is updated.
      if (letterInformation.AttachmentListNode == null)
        return;
      foreach (var documentDescription in letterInformation.AttachmentListNode.Attachments) {
        // Attachments are matched by InPackageID equal to DocumentID. A description with no
        // matching document is skipped, and if several documents share the ID only the first is
        // renamed.
        var doc = Transaction.Documents.FirstOrDefault(p => p.InPackageID == documentDescription.DocumentID);
        if (doc != null)
          doc.FileName = documentDescription.FileName;
      }
    }

    protected override bool HasReply {
      get { return true; }
    }

    protected override void Reply() {
      // The target department supplies both the reply transaction's addressing and the subscriber
      // certificate thumbprint used below.
      var targetDepartment = GetTargetDepartment();
      var replyTran = GetReplyTransactionTemplate(TransactionType.LetterConfirm, targetDepartment);
      var subscrCertThumbprint = targetDepartment.CertThumbprint;

      var confirmBuilder = PackageBuilder.Create<LetterConfirmBuilder>(Connection.RegistrationNumber,
        ParticipantRole.PFR, targetDepartment.PFRCode, ParticipantRole.Abonent,
        targetDepartment.TimeZone, Version, _cryptoService, SenderSystem);

      AddExtraPFRCerts(confirmBuilder, targetDepartment, subscrCertThumbprint);
      // Gives the confirmation package the same exchange ID as the exchange being answered.
      confirmBuilder.Package.ExchangeID = Exchange.ExchangeID;

      // Stays empty if the transaction has no Letter document. If it has several, the last one
      // seen wins.
      string letterId = string.Empty;
      foreach (var attachment in Transaction.Documents.Where(p => p.ExchangeDocType == DocumentType.Letter || p.ExchangeDocType == DocumentType.LetterAttachment)) {
        if (attachment.ExchangeDocType == DocumentType.Letter)
          letterId = attachment.InPackageID;

        // Each letter and attachment is listed without its content and signed with the stored
        // signer thumbprint and role.
        confirmBuilder.AddDocumentWithoutContent(attachment.Content, attachment.FileName,
            attachment.InPackageID, attachment.ContentType, attachment.ExchangeDocType, true).AddSign(SignerThumbprint, SignerRole);
      }
      confirmBuilder.AddMainDocuments(letterId, SignerRole, SignerThumbprint, targetDepartment.CertThumbprint, null, null);
      confirmBuilder.AddDescription(SignerRole, SignerThumbprint);

      // The zipped confirmation package becomes the reply transaction's ZipContent, and its files
      // are then added to the reply message.
      GetZipStream(confirmBuilder.Package).StreamCopyTo(replyTran.ZipContent);
      replyTran.Subject = Transaction.Subject;
      AddDocumentsToMessage(Connection, replyTran, confirmBuilder.Package.PackageFiles);

      // The MIME is built before the reply is marked Confirmed.
      _mimeBuilderFactory.CreateMimeBuilder(Exchange, replyTran).BuildMime(replyTran);
      _statusUpdater.UpdateTransactionStatus(Exchange, replyTran, TransactionStatus.Confirmed);
    }
  }
}
