/*
 * Builds the package for an outer commercial invoice exchange. The package type is taken from the
 * first related document, and the transaction is set as ReceiverUpdateSf. After the exchange,
 * versions and the sender/owner participants are set, each related document of the first
 * transaction is added as a Main file with its signatures. Seller invoice types are marked
 * ResignRequired. Each document gets back the Guid of its file entry, and the description is
 * packed last.
 */
using System;
using System.Linq;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Misc;
using LANBEREL.Utility.Streams;
using IPackage = LANBEREL.Edo.Repository.Package.IPackage;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.LogicLayer.Package
{
    ///<summary> Менеджер упаковки входящих счетов-фактур </summary>
    ///<remarks> Предназначен для создания пакетов с 
    /// сообщениями поступающими из внешних ИС.              </remarks>
    public class OuterInvoicePackManager : AbstractPackBuildManager
    {
        #region Fields

        /// <summary>
        /// Supplies XTaxSystem for SetupVersions.
        /// </summary>
        private IVariableResources _varResources;

        #endregion

        #region CTORs

        ///<summary> Инициализация класса, создание экземпляра     
        /// <see cref="OuterInvoicePackManager"/> класса.        </summary>
        public OuterInvoicePackManager(IPackageBuilder builder, IEdoDalFacade dalFacade,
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
            // The package type comes from the first related document. First() throws
            // InvalidOperationException when there are none, and FirstTransaction is already
            // dereferenced at this point.
            var newPackBuilder = builder.CreateNew(new Repository.Package.DefaultPackage(docEx.FirstTransaction.RelatedDocuments.First().Type));

            // Pairs the OuterCommercialInvoice exchange type with the ReceiverUpdateSf
            // transaction, giving both its numeric code and its string form.
            newPackBuilder.SetupExchange(
                DocumentExchangeType.OuterCommercialInvoice,
                docEx.ExchangeGuid,
                (int)TransactionType.ReceiverUpdateSf,
                TransactionType.ReceiverUpdateSf.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            // Same version literal and tax-system value as the other pack managers.
            newPackBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            // The target contracting party always gets the Owner role here.
            newPackBuilder.SetupParticipants(
                ParticipantRole.Sender, conn.AbonentIdentifier,
                ParticipantRole.Owner, 
                docEx.TargetContractingParty.AbonentIdentifier);

            if (docEx.FirstTransaction.IsNotNull())
            {
                foreach (var doc in docEx.FirstTransaction.RelatedDocuments)
                {
                    // Builds the temporary stream from the content's bytes rather than from a
                    // length followed by a copy. Unlike the other managers, it does not set
                    // doc.Content.Position here.
                    var stream = StreamLocator.GetTempStream(doc.Content.ReadAllBytes());
                    var newFileTuple = newPackBuilder.AddFile(stream);
                    newFileTuple.Second.ContentType = ContentType.Main;
                    newFileTuple.Second.DocumentTypeCode = (int)doc.Type;
                    newFileTuple.Second.OriginalFileName = doc.OriginalName;
                    newFileTuple.Second.DocumentUserDescription = doc.Description;
                    // ResignRequired is true only for document types that
                    // DocumentHelper.IsSellerInvoice accepts, and false for all others.
                    newFileTuple.Second.ResignRequired = DocumentHelper.IsSellerInvoice(doc.Type);
                    // Links the document entity to its package file through the assigned Guid.
                    doc.InPackageId = new Guid(newFileTuple.Second.Guid);

                    // Adds each stored signature to the file entry that was just created.
                    foreach (var signature in doc.DocumentSignatures)
                        newPackBuilder.AddSignature(newFileTuple.Second, signature.Content);
                }
            }

            // Packs the description after all files and signatures have been added, then returns
            // the built package.
            newPackBuilder.PackDescription();
            return newPackBuilder.GetResult();
        }

        #endregion
    }
}
