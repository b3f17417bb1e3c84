/*
 * Builds the package for an outer TORG exchange. The exchange is set to OuterTorg with transaction
 * ReceiverCreateTorgS, and the package type comes from the single related document of the first
 * transaction. After the versions and the sender/owner participants are set, the document content
 * is copied in as a Main file. The file's Guid is stored back on the document, and the description
 * is packed last.
 */
using System;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

using System.Linq;
using Microsoft.Practices.Prism.Events;
using IPackage = LANBEREL.Edo.Repository.Package.IPackage;
using DefaultPackage = LANBEREL.Edo.Repository.Package.DefaultPackage;


namespace LANBEREL.Edo.LogicLayer.Package
{
    ///<summary> Менеджер упаковки входящих сообщений для ТОРГ      </summary>
    ///<remarks> Предназначен для создания пакетов с сообщениями,   
    /// поступающими из внешних ИС.                               </remarks>
    class OuterTorgPackManager : AbstractPackBuildManager
    {
        #region Fields

        /// <summary>
        /// Supplies XTaxSystem for the version setup.
        /// </summary>
        readonly IVariableResources _varResources;

        #endregion

        #region CTORs

        ///<summary> Инициализация класса, создание экземпляра     
        /// <see cref="OuterTorgPackManager"/> класса.        </summary>
        public OuterTorgPackManager(IPackageBuilder builder, IEdoDalFacade dalFacade, 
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
            // Single() throws InvalidOperationException unless the first transaction has exactly
            // one related document. For example, two documents fail here before any setup call is
            // made.
            var newPackBuilder = builder.CreateNew(new DefaultPackage(docEx.FirstTransaction.RelatedDocuments.Single().Type));

            // Gives the transaction both as its numeric code and as its string value.
            newPackBuilder.SetupExchange(
                DocumentExchangeType.OuterTorg,
                docEx.ExchangeGuid,
                (int)TransactionType.ReceiverCreateTorgS,
                TransactionType.ReceiverCreateTorgS.ToStringValue(),
                docEx.GroupExchangeIdentifier);

            newPackBuilder.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);

            // The connection's abonent is the sender, and the target contracting party is always
            // the Owner.
            newPackBuilder.SetupParticipants(
                ParticipantRole.Sender, conn.AbonentIdentifier,
                ParticipantRole.Owner,
                docEx.TargetContractingParty.AbonentIdentifier);

            // Because of the Single() check above, this loop adds exactly one file.
            foreach (var doc in docEx.FirstTransaction.RelatedDocuments)
            {
                // The source is rewound before the copy so it is read in full, and after it so
                // later readers start at 0. The copy is rewound so that AddFile reads from its
                // beginning.
                var stream = StreamLocator.GetTempStream(doc.Content.Length);
                doc.Content.Position = 0;
                doc.Content.StreamCopyTo(stream);
                doc.Content.Position = 0;
                stream.Position = 0;
                // Only the file and its metadata are added; no certificates and no document
                // signatures are passed to the builder here.
                var newFileTuple = newPackBuilder.AddFile(stream);
                newFileTuple.Second.ContentType = ContentType.Main;
                newFileTuple.Second.DocumentTypeCode = (int)doc.Type;
                newFileTuple.Second.OriginalFileName = doc.OriginalName;
                newFileTuple.Second.DocumentUserDescription = doc.Description;
                // Stores the builder-assigned file Guid on the document entity.
                doc.InPackageId = new Guid(newFileTuple.Second.Guid);
            }

            // Packs the description once the file is in place, then returns the result.
            newPackBuilder.PackDescription();
            return newPackBuilder.GetResult();
        }

        #endregion
    }
}
