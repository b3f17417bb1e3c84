/*
 * Signs each chosen document, its attachments and its sections with one certificate per document.
 * All signatures for a document are created through the transport facade first and only then
 * added, each as a named file carrying the signer role and thumbprint. Any exception halts the run
 * and is reported, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Entities;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Streams;

namespace LANBEREL.Tax.LogicLayer.Activities
{
	/// <summary>
	/// Signs each selected document, its attachments and its stored sections with a single
	/// certificate per document, found by thumbprint and role.
	/// </summary>
	public sealed class SignDocumentsActivity : Activity
	{
		#region fields

		private readonly IEnumerable<IDocumentWithSign> _toSign;
		private readonly ITransportLayerFacade _transportFacade;
		private readonly IConnection _connection;
		/// <summary>
		/// Called with the signer's thumbprint and role string, once per document.
		/// </summary>
		private readonly Func<string, string, X509Certificate2> _searchCertificate;

		#endregion

		public SignDocumentsActivity(IEnumerable<IDocumentWithSign> toSign, ITransportLayerFacade transportFacade, IConnection connection, Func<string, string, X509Certificate2> searchCertificate)
		{
			_toSign = toSign;
			_transportFacade = transportFacade;
			_connection = connection;
			_searchCertificate = searchCertificate;
		}

		/// <summary>
		/// Becomes true after the first document is fully signed and stays true even if a later
		/// document fails.
		/// </summary>
		public bool SignedAnyDocument { get; private set; }

		/// <summary>
		/// The stored sections of a declaration, signed and sent with it: its related documents that
		/// the section imports made, not the placeholders and answers of its exchange.
		/// </summary>
		public static IEnumerable<IDocument> SectionsOf(IDocument document)
		{
			// A null RelatedDocuments is treated as empty, so a document without related documents
			// yields no sections.
			return (document.RelatedDocuments ?? new IDocument[0]).Where(d => d.ContentType == DocumentContentType.DeclarationAttachment || d.ContentType == DocumentContentType.ReportingAttachmentPart);
		}

		protected override void InnerRun(IProgressReport progress)
		{
			try
			{
				SignSelectedDocuments(progress);
			}
			catch (Exception ex)
			{
				// Documents signed before the failure keep their signatures, and SignedAnyDocument
				// still reflects them.
				Halt();
				progress.ReportError(ex);
			}
		}

		private void SignSelectedDocuments(IProgressReport progress)
		{
			var signedCount = 0;

			foreach (var item in _toSign)
			{
				// Checked before each document, so a document already started is signed
				// completely.
				if (IsHalted)
					break;

				var document = item.Document;
				var signerinfo = item.SignInfo;

				progress.ReportProgress(string.Format(Text.SigningDocument, document.Name));

				var cert = _searchCertificate(signerinfo.Thumbprint, signerinfo.RoleAsString);

				// Because signing comes before adding, a CreateSign failure on an attachment or
				// section leaves this document without new signatures.
				var signature = _transportFacade.CreateSign(document, cert);
				var attachSignature = new Dictionary<string, byte[]>();
				foreach (var document_item in document.Attachments)
				{
					// Keyed by the attachment's identifier string, which the adding loop below
					// uses to find each signature again.
					attachSignature[document_item.Identifier.ToString()] = _transportFacade.CreateSign(document_item, cert);
				}
				// Keyed by the section object itself; ToDictionary throws if the same section
				// appears twice.
				var sectionSignatures = SectionsOf(document).ToDictionary(section => section, section => _transportFacade.CreateSign(section, cert));

				var name = _transportFacade.CreateSignatureFileNameBy(document.Name);

				// The stored thumbprint comes from signerinfo.Certificate, not from the found
				// cert; if Certificate is null, the null-conditional yields null here.
				document.AddSignature(StreamLocator.GetTempStream(signature), signerinfo.Certificate?.Thumbprint.EmptyIfNull())
					.Do(x =>
					{
						x.Name = name;
						x.SignerRole = signerinfo.Role;
					});


				foreach (var documentitem in document.Attachments)
				{
					name = _transportFacade.CreateSignatureFileNameBy(documentitem.Name);

					documentitem.AddSignature(StreamLocator.GetTempStream(attachSignature[documentitem.Identifier.ToString()]), signerinfo.Certificate?.Thumbprint.EmptyIfNull())
						.Do(x =>
						{
							x.Name = name;
							x.SignerRole = signerinfo.Role;
						});
				}

				foreach (var section in sectionSignatures)
				{
					section.Key.AddSignature(StreamLocator.GetTempStream(section.Value), signerinfo.Certificate?.Thumbprint.EmptyIfNull())
						.Do(x =>
						{
							x.Name = _transportFacade.CreateSignatureFileNameBy(section.Key.Name);
							x.SignerRole = signerinfo.Role;
						});
				}

				// The signature date is set only after the document and all its attachments and
				// sections have signatures.
				document.SignatureDate = DateTime.Now;

				SignedAnyDocument = true;
				++signedCount;
			}

			// Also reported after a halt breaks the loop, but not after an exception.
			progress.ReportProgress(Text.SignDone);
		}
	}
}
