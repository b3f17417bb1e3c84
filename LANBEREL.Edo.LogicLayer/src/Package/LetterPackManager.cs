/*
 * Builds letter-exchange packages. Unlike the fixed Owner role of the other managers, the
 * contractor's role comes from IRoleDetector. DoPackage sets up the exchange, the versions and the
 * participants. For each related document of the first transaction, it then adds the document as a
 * Main file and each of that document's attachments as an Additional file, each followed by its
 * signatures. Two private helpers share the same copy-and-register steps. They differ in that only
 * attachments can be marked ResignRequired, based on their status. DoPackage passes an empty
 * certificate array to both helpers.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Exchange;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Streams;
using IPackage = LANBEREL.Edo.Repository.Package.IPackage;
using LetterPackage = LANBEREL.Edo.Repository.Package.LetterPackage;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.LogicLayer.Package
{
    ///<summary> Менеджер упаковки для сообщений по типу "Письмо" </summary>
    public class LetterPackManager : AbstractPackBuildManager
    {
        #region Fields
        /// <summary>
        /// Supplies XTaxSystem for the version setup; it is assigned only in the constructor.
        /// </summary>
        private IVariableResources _varResources;
        /// <summary>
        /// Chooses the participant role of the target contracting party for each exchange.
        /// </summary>
        private readonly IRoleDetector _roleDetector;

        #endregion

        #region CTORs

        ///<summary> Инициализация класса, создание экземпляра     
        /// <see cref="LetterPackManager"/> класса.        </summary>
        public LetterPackManager(IPackageBuilder builder, IEdoDalFacade dalFacade, 
            IVariableResources varResources, IEventAggregator eventAggregator,
            IRoleDetector roleDetector)
            : base(builder, dalFacade, eventAggregator)
        {
            _varResources = varResources;
            _roleDetector = roleDetector;
        }

        #endregion

        #region Handlers

        ///<summary> Добавление файла документа     </summary>
        private void AddDocumentToPackage(INewPackageBuilder newPackBuilder, IDocument doc,
            System.Security.Cryptography.X509Certificates.X509Certificate2[] crypthCertificates, ContentType contentType)
        {
            // Copies the content into a temporary stream of the same length. The source is rewound
            // before the copy so it is read in full, and after the copy so it is left at position
            // 0 for other readers.
            var stream = StreamLocator.GetTempStream(doc.Content.Length);
            doc.Content.Position = 0;
            doc.Content.StreamCopyTo(stream);
            doc.Content.Position = 0;
            stream.Position = 0;
            // Passes the certificate array through to AddFile; DoPackage always supplies an empty
            // array.
            var newFileTuple = newPackBuilder.AddFile(stream, crypthCertificates: crypthCertificates);
            newFileTuple.Second.ContentType = contentType;
            newFileTuple.Second.DocumentTypeCode = (int)doc.Type;
            newFileTuple.Second.OriginalFileName = doc.OriginalName;
            newFileTuple.Second.DocumentUserDescription = doc.Description;
            // Links the document entity to its file entry through the Guid the builder assigned.
            doc.InPackageId = new Guid(newFileTuple.Second.Guid);

            // Signatures can be added only after AddFile, because AddSignature needs the file
            // entry it returned; each signature's Content is attached to that entry.
            foreach (var signature in doc.DocumentSignatures)
                newPackBuilder.AddSignature(newFileTuple.Second, signature.Content);
        }

        ///<summary> Добавление файла вложения    </summary>
        private void AddAttachToPackage(INewPackageBuilder newPackBuilder, IAttachment attach, 
            System.Security.Cryptography.X509Certificates.X509Certificate2[] crypthCertificates, Repository.Enums.ContentType contentType)
        {
            // Uses the same copy-and-rewind steps as AddDocumentToPackage, applied to the
            // attachment's content.
            var stream = StreamLocator.GetTempStream(attach.Content.Length);
            attach.Content.Position = 0;
            attach.Content.StreamCopyTo(stream);
            attach.Content.Position = 0;
            stream.Position = 0;
            var newFileTuple = newPackBuilder.AddFile(stream, crypthCertificates: crypthCertificates);
            newFileTuple.Second.ContentType = contentType;
            newFileTuple.Second.DocumentTypeCode = (int)attach.Type;
            newFileTuple.Second.OriginalFileName = attach.OriginalName;
            newFileTuple.Second.DocumentUserDescription = attach.Description;
            attach.InPackageId = new Guid(newFileTuple.Second.Guid);
            // Only attachments with status Requested get ResignRequired set to true; all others
            // keep whatever value the builder gave the entry.
            if (attach.AttachmentStatus == AttachmentStatus.Requested)
                newFileTuple.Second.ResignRequired = true;

            foreach (var signature in attach.DocumentSignatures)
                newPackBuilder.AddSignature(newFileTuple.Second, signature.Content);
        }

        ///<summary> Создание конкретного пакета     </summary>
        protected override IPackage DoPackage(IConnection conn, IDocumentExchange docEx,
            IPackageBuilder builder)
        {
            // The letter package type is given as a generic argument rather than as a
            // DefaultPackage instance.
            var newPackBuilder = builder.CreateNew<LetterPackage>();

            newPackBuilder.SetupExchange(
                DocumentExchangeType.Letter,
                docEx.ExchangeGuid,
                (int)TransactionType.Letter,
                TransactionType.Letter.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            newPackBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            // The sender is the connection's abonent. The role of the target party depends on the
            // exchange, as decided by the role detector.
            newPackBuilder.SetupParticipants(
                ParticipantRole.Sender, conn.AbonentIdentifier,
                _roleDetector.GetContractorRole(docEx),
                docEx.TargetContractingParty.AbonentIdentifier);

            // Without a first transaction, no files are added and the package holds only what the
            // setup calls and PackDescription produce.
            if (docEx.FirstTransaction.IsNotNull())
            {
                foreach (var relatedDoc in docEx.FirstTransaction.RelatedDocuments)
                {
                    // A new empty certificate array is passed for each file, so AddFile never
                    // receives certificates from this manager.
                    AddDocumentToPackage(newPackBuilder, relatedDoc, new System.Security.Cryptography.X509Certificates.X509Certificate2[0], ContentType.Main);
                    // Each document's attachments are added right after it. For example, document
                    // A with attachments a1 and a2, followed by document B, gives the file order
                    // A, a1, a2, B.
                    foreach (var attachment in relatedDoc.Attachments)
                    {
                        AddAttachToPackage(newPackBuilder, attachment, new System.Security.Cryptography.X509Certificates.X509Certificate2[0], ContentType.Additional);
                    }
                }
            }

            // Packs the description only after every document and attachment has been added.
            newPackBuilder.PackDescription();
            return newPackBuilder.GetResult();
        }

        #endregion
    }
}
