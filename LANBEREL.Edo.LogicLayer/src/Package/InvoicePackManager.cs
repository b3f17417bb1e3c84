/*
 * Assembles an invoice exchange package. DoPackage creates a package typed by the first document
 * of the first transaction, then sets up the exchange header, versions and participants. It adds
 * every document of that transaction as a file, with its signatures, then packs the description
 * and returns the builder's result. Each document's InPackageId is written back from its file's
 * Guid, so the exchange's documents are changed as a side effect of building.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.Package;
using LANBEREL.Edo.Repository.PackageBuilder;
using LANBEREL.Repository;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Streams;
using TORDALOR.Utility.Misc;
using Microsoft.Practices.Prism.Events;

namespace LANBEREL.Edo.LogicLayer.Package
{
	/// <summary>
	/// Менеджер пакетов по формированию пакета "Счет-фактура"
	/// </summary>
	public class InvoicePackManager : AbstractPackBuildManager
	{
	    private IVariableResources _varResources;

        public InvoicePackManager(
			IPackageBuilder builder, 
			IEdoDalFacade dalFacade,
			IVariableResources varResources,
			IEventAggregator eventAggregator)
			: base(builder, dalFacade, eventAggregator)
		{
			_varResources = varResources;
		}

		/// <summary>
		/// Реализация абстрактного метода
		/// Формирует пакет
		/// </summary>
		protected override IPackage DoPackage(IConnection conn, IDocumentExchange docEx, IPackageBuilder builder)
		{
			// The package type comes from the first related document, and First throws if the
			// transaction has no documents.
			var bldr = builder.CreateNew(new DefaultPackage(docEx.FirstTransaction.RelatedDocuments.First().Type));
			bldr.SetupExchange(DocumentExchangeType.CommercialInvoice, docEx.ExchangeGuid, 1, TransactionType.Original.ToStringValue(), docEx.GroupExchangeIdentifier);
			bldr.SetupVersions("ЭДО:1.0", _varResources.XTaxSystem);
			bldr.SetupParticipants(ParticipantRole.Sender, conn.AbonentIdentifier, ParticipantRole.Sender, docEx.TargetContractingParty.AbonentIdentifier);

			if (docEx.FirstTransaction.IsNotNull())
			{
				foreach (IDocument doc in docEx.FirstTransaction.RelatedDocuments)
				{
					var docGenStream = StreamLocator.GetTempStream(doc.Content.ReadAllBytes());
					// AddFile returns a pair whose Second element is the package file entry; its
					// metadata is filled in below.
					var docFile = bldr.AddFile(docGenStream, true, false, new X509Certificate2[0]);
					docFile.Second.ContentType = ContentType.Document;
					docFile.Second.DocumentTypeCode = (int)doc.Type;
					docFile.Second.OriginalFileName = doc.OriginalName;
					docFile.Second.DocumentUserDescription = doc.Description;
					// Re-signing is requested only for document types that DocumentHelper
					// classifies as seller invoices.
					docFile.Second.ResignRequired = Utility.DocumentHelper.IsSellerInvoice(doc.Type);
					// The file entry's Guid string is parsed back into the document, linking the
					// stored document to its place in the package; a malformed string would make
					// the Guid constructor throw.
					doc.InPackageId = new System.Guid(docFile.Second.Guid);

					foreach (var signature in doc.DocumentSignatures)
					{
						// Every stored signature of the document is attached to that document's
						// file with the Sender role.
						bldr.AddSignature(docFile.Second, signature.Content, SignerRole.Sender);
					}
				}
			}
			// This runs only after all files and signatures have been added, and the finished
			// package is then taken from the builder.
			bldr.PackDescription();
			return bldr.GetResult();
		}
	}
}
