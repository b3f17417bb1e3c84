/*
 * Builds the outgoing package for an invitation exchange by overriding DoPackage from
 * AbstractPackBuildManager. A fresh builder is started over a DefaultPackage typed as an
 * invitation, then filled in a fixed order: exchange identity, version strings, the sender and
 * owner participants, and finally one main file per related document of the exchange's first
 * transaction. Each document's InPackageId is set to the Guid the builder gave its file, which
 * links the exchange entities to the package entries. The description is packed only after all
 * files are added, and the built package is returned.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;
using IPackage = LANBEREL.Edo.Repository.Package.IPackage;
using EdoDocumentExchangeType = LANBEREL.Edo.Repository.Enums.DocumentExchangeType;
using EdoTransactionType = LANBEREL.Edo.Repository.Enums.TransactionType;
using DefaultPackage = LANBEREL.Edo.Repository.Package.DefaultPackage;
using EdoDocumentType = LANBEREL.Edo.Repository.Enums.DocumentType;
using EdoContentType = LANBEREL.Edo.Repository.Enums.ContentType;
using EdoParticipantRole = LANBEREL.Edo.Repository.Enums.ParticipantRole;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.LogicLayer.Package
{
    ///<summary> Менеджер упаковки входящих сообщений-приглашений в обмен  </summary>
    ///<remarks> Предназначен для создания пакетов с сообщениями,   
    /// поступающими из внешних ИС.                               </remarks>
    class InvitationPackManager : AbstractPackBuildManager
    {
        #region Fields

        /// <summary>
        /// Supplies XTaxSystem, which is written as the second version string of every package this
        /// manager builds.
        /// </summary>
        readonly IVariableResources _varResources;

        #endregion

        #region CTORs

        ///<summary> Инициализация класса, создание экземпляра     
        /// <see cref="InvitationPackManager"/> класса.        </summary>
        public InvitationPackManager(IPackageBuilder builder, IEdoDalFacade dalFacade,
            IVariableResources varResources, IEventAggregator eventAggregator)
            : base(builder, dalFacade, eventAggregator)
        {
            _varResources = varResources;
        }

        #endregion

        #region Handlers

        ///<summary> Создание конкретного пакета     </summary>
        protected override IPackage DoPackage(IConnection conn, IDocumentExchange docEx, 
            IPackageBuilder builder)
        {
            // The builder passed in is used only to start a new builder, so each call to DoPackage
            // works on its own package.
            var newPackBuilder = builder.CreateNew(new DefaultPackage(EdoDocumentType.Invitation));

            newPackBuilder.SetupExchange(
                EdoDocumentExchangeType.Invitation,
                docEx.ExchangeGuid,
                (int)EdoTransactionType.Invitation, 
                EdoTransactionType.Invitation.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            // The same "ЭДО:1.0" literal is used by the other pack managers and in the message
            // subject that PackagingService builds.
            newPackBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            // The connection's abonent is the sender, and the exchange's target contracting party
            // always gets the Owner role here.
            newPackBuilder.SetupParticipants(
                EdoParticipantRole.Sender, conn.AbonentIdentifier,
                EdoParticipantRole.Owner,
                docEx.TargetContractingParty.AbonentIdentifier);

            // FirstTransaction is dereferenced with no null check; if it has no related documents,
            // the loop adds nothing.
            foreach (var doc in docEx.FirstTransaction.RelatedDocuments)
            {
                // The builder gets its own temporary copy. The source Position is reset to 0
                // before the copy so all of the content is read, and again afterwards so later
                // readers of doc.Content start at the beginning.
                var stream = StreamLocator.GetTempStream(doc.Content.Length);
                doc.Content.Position = 0;
                doc.Content.StreamCopyTo(stream);
                doc.Content.Position = 0;
                // Rewinds the copy so that AddFile reads it from the start.
                stream.Position = 0;
                // AddFile returns a pair whose Second item is the new file entry; its metadata is
                // filled in below.
                var newFileTuple = newPackBuilder.AddFile(stream);
                newFileTuple.Second.ContentType = EdoContentType.Main;
                newFileTuple.Second.DocumentTypeCode = (int)doc.Type;
                newFileTuple.Second.OriginalFileName = doc.OriginalName;
                newFileTuple.Second.DocumentUserDescription = doc.Description;
                // Stores the builder's file Guid back on the document entity.
                doc.InPackageId = new Guid(newFileTuple.Second.Guid);
            }

            // Called after the loop, once every file is in the package.
            newPackBuilder.PackDescription();
            return newPackBuilder.GetResult();
        }

        #endregion
    }
}
