/*
 * Assembles an outgoing tax transport package: data and signature files go into an IPackage, while
 * a PackageXml description collects an entry for each of them. Callers set versions, exchange type
 * and participants, then add documents. Each added file gets a DocumentInfoXml in
 * packageXml.Documents, and each signature is attached to its owner document's Signatures list.
 * The description helpers each build a form-specific XML object, store it as a zipped, unencrypted
 * file and tag its entry as an XML description with type code 2 and a fixed original file name.
 * PackDescription adds packageXml itself to the package, and Dispose releases the package once.
 */
using System.IO;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Utility.Misc;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using TORDALOR.Tax.RepositoryXml;

namespace LANBEREL.Tax.Transport.Builder
{
	/// <summary>
	/// Every Add method writes to both the package and its description, so the file list and the
	/// document entries are built side by side.
	/// </summary>
	internal sealed class PackageBuilder : IPackageBuilder
	{
		#region Поля

		/// <summary>
		/// Owned by the builder: Dispose disposes it, and the Package property hands out this same
		/// instance.
		/// </summary>
		private IPackage package;

		/// <summary>
		/// Description built up by the Setup and Add methods; PackDescription stores it in the
		/// package as a file.
		/// </summary>
		private LANBEREL.Tax.Transport.Packages.Xml.PackageXml packageXml;

		/// <summary>
		/// Guard so that package.Dispose runs at most once, however often Dispose is called.
		/// </summary>
		private bool isDisposed = false;

		#endregion

		#region Конструкторы

		/// <summary>
		/// Starts with a new, empty package and description.
		/// </summary>
		public PackageBuilder()
			: this(new Package(), new PackageXml())
		{ }

		public PackageBuilder(IPackage package, PackageXml packageXml)
		{
			package.NotNull("package");
			packageXml.NotNull("packageXml");

			this.package = package;
			this.packageXml = packageXml;
		}

		#endregion

		#region Свойства: IPackageBuilder

		public IPackage Package
		{
			get { return package; }
		}

		public PackageXml PackageXml
		{
			get { return packageXml; }
		}

		#endregion

		#region Методы: IPackageBuilder

		/// <summary>
		/// Both version strings are stored unchanged, with no checks.
		/// </summary>
		public void SetupVersions(string fromatVersion, string progVersion)
		{
			packageXml.Version = fromatVersion;
			packageXml.ProgramVersion = progVersion;
		}

		public void SetupExchange(ExchangeType exchType, int transactionCode, string transactionType)
		{
			// The exchange type is recorded twice: as text from ToXmlEnumValue and as the enum's
			// underlying integer.
			packageXml.ExchangeType = exchType.ToXmlEnumValue();
			packageXml.ExchangeTypeCode = (int)exchType;

			packageXml.TransactionType = transactionType;
			packageXml.TransactionCode = transactionCode;
		}

		public void SetupParticipants(ParticipantRole senderRole, string senderId, ParticipantRole recipientRole, string recipientId)
		{
			// Passes null for the special operator, so the description ends up with no SpecOp
			// entry.
			SetupParticipants(senderRole, senderId, recipientRole, recipientId, null);
		}

		public void SetupParticipants (ParticipantRole senderRole, string senderId, 
			ParticipantRole recipientRole, string recipientId, string specOpId)
		{
			packageXml.Sender.ID = senderId;
			packageXml.Sender.Role = senderRole;

			packageXml.Recipient.ID = recipientId;
			packageXml.Recipient.Role = recipientRole;

			// Cleared first so that a special operator from an earlier call does not survive a
			// call without one. It is recreated only for a non-null specOpId, with its role fixed
			// to SpecOp; an empty string still creates it.
			packageXml.SpecOp = null;

			if (specOpId != null)
			{
				packageXml.SpecOp = new СorrespondencePartyXml ();
				packageXml.SpecOp.ID = specOpId;
				packageXml.SpecOp.Role = ParticipantRole.SpecOp;
			}
		}

		public Tuple<PackageFile, DocumentInfoXml> AddFile(Stream data, bool zip, bool crypt, X509Certificate2[] certificates)
		{
			data.NotNull("data");

			// Wraps the stream in a file named by PackageFile.NewName and delegates, returning
			// both the file and its document entry.
			PackageFile file = new PackageFile(PackageFile.NewName(), data);

			DocumentInfoXml documentXml = AddFile(file, zip, crypt, certificates);

			return new Tuple<PackageFile, DocumentInfoXml> (file, documentXml);       
		}

		public DocumentInfoXml AddFile(PackageFile file, bool zip, bool crypt, X509Certificate2[] certificates)
		{
			file.NotNull("file");

			package.AddFile(file);

			// Zipping runs before encryption. Certificates are used only when crypt is true, which
			// is why the description helpers can pass null with crypt false.
			if (zip)
			{
				file.Zip();
			}

			if (crypt)
			{
				file.Encrypt(certificates);
			}

			var documentXml = new DocumentInfoXml();
			// The entry is tied to the file by name and gets a fresh Guid. Its flags repeat the
			// zip and crypt choices actually applied above.
			documentXml.File.Name = file.Name;
			documentXml.Guid = GuidExtensions.NewGuid();

			documentXml.IsCrypted = crypt;
			documentXml.IsZipped = zip;

			packageXml.Documents.Add(documentXml);

			return documentXml;
		}

		public Tuple<SignatureFile, SignatureInfoXml> AddSignature(
			DocumentInfoXml ownerXml, Stream signData, SignerRole role)
		{
			ownerXml.NotNull("ownerXml");
			signData.NotNull("signData");

			// Rewinds so the signature bytes are read from the start even if the caller has just
			// written the stream. The owner file is looked up in the package by the name in
			// ownerXml, so the document must be added before it is signed.
			signData.Position = 0;
			var signFile = new SignatureFile(PackageFile.NewName(), signData.ReadAllBytes(), package[ownerXml.File.Name]);

			SignatureInfoXml signatureXml = AddSignature(ownerXml, signFile, role);

			return new Tuple<SignatureFile, SignatureInfoXml>(signFile, signatureXml);
		}

		public Tuple<SignatureFile, SignatureInfoXml> AddSignature(
			DocumentInfoXml ownerXml, Stream dataToSign, X509Certificate2 cert, SignerRole role)
		{
			ownerXml.NotNull ("ownerXml");
			dataToSign.NotNull ("dataToSign");
			cert.NotNull("cert");

			// Here the signature is produced from dataToSign and cert by SignatureFile.Create;
			// unlike the overload above, the stream is not rewound.
			var signFile = SignatureFile.Create(PackageFile.NewName(), dataToSign, cert);

			SignatureInfoXml signatureInfoXml = AddSignature(ownerXml, signFile, role);

			return new Tuple<SignatureFile, SignatureInfoXml>(signFile, signatureInfoXml);
		}

		public SignatureInfoXml AddSignature(DocumentInfoXml ownerXml, SignatureFile signFile, SignerRole role)
		{
			ownerXml.NotNull("ownerXml");
			signFile.NotNull("sign");

			package.AddFile(signFile);

			var signatureInfoXml = new SignatureInfoXml();
			signatureInfoXml.Name = signFile.Name;            
			signatureInfoXml.Role = role;

			// Signature entries go into the owner document's Signatures list, not into
			// packageXml.Documents, although the signature file itself is added to the package
			// like any other file.
			ownerXml.Signatures.Add(signatureInfoXml);

			return signatureInfoXml;
		}

		public DocumentInfoXml AddTaxDescription(string formName, string knd, bool isCorrection, string period, int year, int targetTax, int relayTax)
		{
			TaxDescriptionXml description = new TaxDescriptionXml();
			description.FormName = formName;
			description.Knd = knd;
			// The flag selects one of two fixed texts for the correction type.
			description.DocumentCorrectionType = isCorrection ? "корректирующий" : "первичный";
			description.PeriodCode = period;
			// Department codes are formatted to at least four digits: 77 becomes "0077" and 1234
			// stays "1234". Because the format sets only a minimum width, 12345 gives "12345".
			description.TargetTaxDepartment = targetTax.ToString ("0000");
			description.RelayTaxDepartment = relayTax.ToString ("0000");
			description.Year = year;
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			// Description files are zipped and never encrypted, so null certificates are fine. The
			// entry is then marked as an XML description with type code 2 and this form's original
			// file name.
			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_DEKL.xml";
			return info;
		}

		public DocumentInfoXml AddStatementDescription(string knd, string taxCode, string docNumber)
		{
			StatementDescriptionXml description = new StatementDescriptionXml();
			description.DocNumber = docNumber;
			description.Knd = knd;
			description.TaxCode = taxCode;
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			// Follows the same pattern as the tax description, with its own original file name and
			// no department codes.
			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_ZVLRPOK.xml";
			return info;
		}

		public DocumentInfoXml AddNdfl2Description(string knd, int year, int taxCode, int relayTaxCode)
		{
			Ndfl2DescriptionXml description = new Ndfl2DescriptionXml();
			description.Knd = knd;
			// Uses the same four-digit padding as the other department codes.
			description.RelayTaxDepartment = relayTaxCode.ToString ("0000");
			description.TargetTaxDepartment = taxCode.ToString ("0000");
			description.Year = year;
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_NDFL2.xml";
			return info;
		}

		public DocumentInfoXml AddIonDescription(int srvCode, int taxCode, int relayTaxCode)
		{
			IonQueryXml description = new IonQueryXml();
			description.ServiceCode = srvCode;
			// The service code is stored as given; only the department codes are padded.
			description.RelayTaxDepartment = relayTaxCode.ToString("0000");
			description.TargetTaxDepartment = taxCode.ToString("0000");
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_ZAPION.xml";
			return info;
		}

		public PackageFile AddLetterDescription(string subject, string category, string responseTo)
		{
			LetterDescriptionXml description = new LetterDescriptionXml();
			description.Subject = subject;
			description.ResponseTo = responseTo;
			description.Category = category;
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			// Unlike the other description helpers, this one returns the file rather than its
			// entry. The entry is still configured through info before returning.
			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_PISRAS.xml";
			return file;
		}

		public Tuple<PackageFile, DocumentInfoXml> AddAcceptNoteXml(AcceptNotificationXml cfmXml)
		{
            cfmXml.NotNull("cfmXml");

		    PackageFile file = PackageFile.From(PackageFile.NewName(), cfmXml);
		    // The acceptance notice is added neither zipped nor encrypted, and its entry keeps the
		    // default content type and document type.
		    DocumentInfoXml info = AddFile(file, false, false, null);
			return new Tuple<PackageFile, DocumentInfoXml>(file, info);
		}

		public DocumentInfoXml AddBankToGniNoteDescription(string knd, string numberOfGuarantee, string numberOfNotification, int taxDepartmentCode)
		{
			BankToGniNoteDescriptionXml description = new BankToGniNoteDescriptionXml();
			description.Knd = knd;
			description.NumberOfGuarantee = numberOfGuarantee;
			description.NumberOfNotification = numberOfNotification;
			// Uses the same four-digit padding, so 5 becomes "0005".
			description.TaxDepartmentCode = taxDepartmentCode.ToString("0000");
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_FVBG.xml";
			return info;
		}

		public DocumentInfoXml AddProvCertDocDescription(string knd, int taxDepartmentCode)
		{
			ProvCertDocDescriptionXml description = new ProvCertDocDescriptionXml();
			description.Knd = knd;
			// Only the KND and a padded department code go into this description.
			description.TaxDepartmentCode = taxDepartmentCode.ToString("0000");
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_PROTDOC.xml";
			return info;
		}

		public DocumentInfoXml AddInfSoobDescription(string knd, string idOperator, string idParticipant, int taxDepartmentCode)
		{
			InfSoobDescriptionXml description = new InfSoobDescriptionXml();
			description.Knd = knd;
			description.IdOperator = idOperator;
			description.IdParticipant = idParticipant;
			// The operator and participant IDs are stored as given; only the department code is
			// padded.
			description.TaxDepartmentCode = taxDepartmentCode.ToString("0000");
			PackageFile file = PackageFile.From(PackageFile.NewName(), description);

			DocumentInfoXml info = AddFile(file, true, false, null);
			info.ContentType = ContentType.Xml;
			info.DocumentType = "описание";
			info.DocumentTypeCode = 2;
			info.OriginalFileName = "TR_ISUEDOSF.xml";
			return info;
		}

		/// <summary>
		/// Adds packageXml to the package under the fixed name packageDescription.xml. Unlike the
		/// Add methods, it creates no document entry for this file.
		/// </summary>
		public void PackDescription()
		{
			package.AddFile(PackageFile.From("packageDescription.xml", packageXml));            
		}

		#endregion

		#region Методы: IDisposable

		public void Dispose()
		{
			// Only the package is disposed; packageXml is left alone, and repeat calls do nothing.
			if (!isDisposed)
			{
				package.Dispose();
				isDisposed = true;
			}
		}

		#endregion
	}
}
