/*
 * Builds, loads and writes exchange packages, which are zip archives of documents, their signature
 * files and one description file. In memory a Package keeps header fields and a list of
 * PackageFile, each owning its signatures. AddDescription builds the description from the header
 * and Files. Load reads every zip entry as a raw file, then VerifyAndParse reads the description,
 * checks the entry count and fills the header. It decrypts and unzips content and moves signature
 * entries into their documents. SaveZip writes each file and its signatures back as stored
 * entries. Operator-confirmation and registration packages are built from XML bodies that are
 * zipped and signed by the operator.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.Repository.Enums;
using LANBEREL.Fsgs.Repository.Infrastructure;
using LANBEREL.Fsgs.Repository.Utility;
using LANBEREL.Fsgs.Repository.Xml;
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.DateTimeExtensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

using Utils = LANBEREL.Fsgs.Repository.Utility.Utils;

namespace LANBEREL.Fsgs.Repository.Packaging
{
  public class Package
  {
    public string ExchangeID { get; set; }
    public List<PackageFile> Files { get; private set; }
    public TransactionType TransactionType { get; internal set; }
    public ExchangeType ExchangeType { get; internal set; }
    public PackageVersion Version { get; internal set; }

    public ParticipantRole SenderRole { get; internal set; }

    public ParticipantRole RecipientRole { get; internal set; }
    public string SenderID { get; internal set; }
    public string RecipientID { get; internal set; }

    public string SenderSystem { get; internal set; }
    public string RecipientDivisionIdentifier { get; internal set; }
    public string SenderDivisionIdentifier { get; internal set; }

    private PackageDescriptionXml PackageDescriptionXml { get; set; }
    public ICryptoService CryptoService { get; private set; }

    /// <summary>
    /// A crypto service is mandatory because every PackageFile created for the package uses it; the
    /// generated ExchangeID is only a default that Load and GetRegPackage overwrite.
    /// </summary>
    private Package(ICryptoService cryptoService)
    {
      if (cryptoService == null)
        throw new ArgumentNullException("cryptoService");
      Files = new List<PackageFile>();
      ExchangeID = Utils.GenerateNewUuid();
      CryptoService = cryptoService;
    }

    public Package(PackageVersion version, ExchangeType exchangeType, TransactionType transactionType, ICryptoService cryptoService): this(cryptoService)
    {
      Version = version;
      ExchangeType = exchangeType;
      TransactionType = transactionType;
    }

    public PackageFile GetDescriptionFile()
    {
      // Loaded packages must contain the description file; VerifyAndParse calls this first and
      // fails with FsgsException when it is missing.
      var descriptionFile = TryGetFile(Constants.PackageDescriptionFileName);
      if (descriptionFile == null)
      {
        throw new FsgsException(Text.ErrNoDescriptionFile);
      }
      return descriptionFile;
    }

    public PackageFile TryGetFile(string name)
    {
      // Names match case-insensitively; null when nothing matches, and SingleOrDefault throws if
      // two files share a name in any casing.
      return Files.SingleOrDefault(p => p.Name.Equals(name, StringComparison.InvariantCultureIgnoreCase));
    }

    public PackageFile GetFile(string name)
    {
      PackageFile packageFile = TryGetFile(name);
      if (packageFile == null)
        throw new FsgsException(string.Format(Text.ErrNoPackageFile, name));
      return packageFile;
    }

    public IEnumerable<PackageFile> GetPrimaryFiles()
    {
      return Files.Where(file => !file.IsSpecialFile);
    }

    public IEnumerable<PackageFile> GetSpecialFiles()
    {
      return Files.Where(file => file.IsSpecialFile);
    }

    public PackageFile GetFileByOriginalName(string originalName)
    {
      // Files with no original name are skipped; no match throws FsgsException, and two matches
      // make SingleOrDefault throw.
      var packageFile = Files.SingleOrDefault(p => !string.IsNullOrEmpty(p.OriginalName)
                                                        && p.OriginalName.Equals(originalName, StringComparison.InvariantCultureIgnoreCase));
      if (packageFile == null)
      {
        throw new FsgsException(string.Format(Text.ErrNoPackageFile, originalName));
      }
      return packageFile;
    }

    public PackageFile GetFileByDocID(string id)
    {
      // IDs match exactly and case-sensitively; with duplicates the first file wins.
      var packageFile = Files.FirstOrDefault(p => p.ID == id);
      if (packageFile == null)
        throw new FsgsException(string.Format(Text.ErrNoPackageFileWithID, id));
      return packageFile;
    }

    public List<PackageFile> DocumentsOfType(DocumentType documentType)
    {
      return Files.Where(p => p.DocumentType == documentType).ToList();
    }

    public PackageFile FirstDocumentOfType(DocumentType documentType)
    {
      return Files.Where(p => p.DocumentType == documentType).FirstOrDefault();
    }

    /// <summary>
    /// Unlike the non-generic overload this never returns null: a missing type throws, and a found
    /// file is parsed into T.
    /// </summary>
    public T FirstDocumentOfType<T>(DocumentType documentType) where T : XmlMapperBase
    {
      PackageFile packageFile = FirstDocumentOfType(documentType);

      if (packageFile == null)
        throw new FsgsException("В пакете не найден файл с типом \"{0}\".", documentType.FriendlyName());

      return Utils.PackageFileToXml<T>(packageFile);
    }

    public bool HasDocument(DocumentType documentType)
    {
      return FirstDocumentOfType(documentType) != null;
    }

    public string NewPackageFileName()
    {
      // Each call draws a fresh UUID, so two calls give different names for the same sender,
      // recipient and types; the transaction code depends on the exchange type.
      return string.Format(Constants.PackageFileNameTemplate, SenderID, RecipientID, Utils.GenerateNewUuid(), ExchangeType.GetCode(), TransactionType.GetCode(ExchangeType));
    }

    public void InsertOperatorConfirm(
      string senderName, 
      string senderNaturalIdentifier, 
      string recipientName, 
      string recipientNaturalIdentifier, 
      int? galvizaTimeZone, 
      string operatorCertThumbprint)
    {
      // Uses this package as both the source of parties and files and the package that receives
      // the confirmation.
      InsertOperatorConfirm(senderName, senderNaturalIdentifier, recipientName, recipientNaturalIdentifier, galvizaTimeZone, operatorCertThumbprint, this);
    }

    /// <summary>
    /// Describes initialPackage in an operator-confirmation XML. It stamps FSGS time and copies the
    /// parties' IDs and roles, with names supplied by the caller. It lists each primary file with
    /// its signatures in base64. The result is zipped, signed by the operator and inserted into
    /// this package, which may differ from initialPackage.
    /// </summary>
    public void InsertOperatorConfirm(
      string senderName,
      string senderNaturalIdentifier,
      string recipientName,
      string recipientNaturalIdentifier,
      int? galvizaTimeZone, 
      string operatorCertThumbprint,
      Package initialPackage)
    {
      var ocBody = new OperatorConfirmXml();
      ocBody.Parcel = new ParcelXml();
      ocBody.DateTime = GetCurrentFsgsTime(galvizaTimeZone).ToDateTimeString();
      ocBody.Parcel.Sender = new ParcelSenderReceiverXml();
      ocBody.Parcel.Sender.Identificator = initialPackage.SenderID;
      ocBody.Parcel.Sender.SubjectType = initialPackage.SenderRole.ToDescription();
      ocBody.Parcel.Sender.Name = senderName;
      ocBody.Parcel.Sender.NaturalIdentificator = senderNaturalIdentifier;

      ocBody.Parcel.Receiver = new ParcelSenderReceiverXml();
      ocBody.Parcel.Receiver.Identificator = initialPackage.RecipientID;
      ocBody.Parcel.Receiver.SubjectType = initialPackage.RecipientRole.ToDescription();
      ocBody.Parcel.Receiver.Name = recipientName;
      ocBody.Parcel.Receiver.NaturalIdentificator = recipientNaturalIdentifier;

      ocBody.Parcel.DocumentArray = new ParcelDocumentArrayXml();
      ocBody.Parcel.DocumentArray.DocFlowId = initialPackage.ExchangeID;
      ocBody.Parcel.DocumentArray.Documents = new List<ParcelDocumentXml>();
      var documents = ocBody.Parcel.DocumentArray.Documents;

      // Special files such as the description are left out; only primary documents are confirmed.
      foreach (var f in initialPackage.GetPrimaryFiles())
      {
        var ocDocument = new ParcelDocumentXml();
        documents.Add(ocDocument);
        ocDocument.Identificator = f.ID;
        ocDocument.Type = f.DocumentType.ToDescription();
        ocDocument.Signatures = new List<ParcelSignatureXml>();
        foreach (var sf in f.Signatures)
        {
          var ocSign = new ParcelSignatureXml();
          ocDocument.Signatures.Add(ocSign);
          // Each signature is labelled with the initial package's sender role, whatever role the
          // signature file itself has.
          ocSign.Role = initialPackage.SenderRole.ToDescription();
          ocSign.Content = Convert.ToBase64String(sf.Content);
        }
      }

      var operatorConfirm = new PackageFile(ContentType.Xml, DocumentType.OperatorConfirm, CryptoService);
      operatorConfirm.Content = ocBody.ToBytes();
      // Zip comes before AddSign, so the operator signature covers the zipped content.
      operatorConfirm.Zip();
      operatorConfirm.AddSign(operatorCertThumbprint, ParticipantRole.Operator);
      InsertOperatorConfirm(operatorConfirm);
    }

    /// <summary>
    /// The file is added before the description is rebuilt so the new description lists it. The old
    /// description is removed first so it does not list itself. A package without a description
    /// gets none.
    /// </summary>
    public void InsertOperatorConfirm(PackageFile operatorConfirm)
    {
      Files.Add(operatorConfirm);

      //remove old description
      PackageFile desctiption = TryGetFile(Constants.PackageDescriptionFileName);
      if (desctiption != null)
      {
        Files.Remove(desctiption);
        AddDescription(); //and add new with OperatorConfirm
      }
    }

    /// <summary>
    /// Each file currently in Files becomes an entry, including any description already present,
    /// which is why InsertOperatorConfirm removes the old one first. Inverting swaps sender and
    /// recipient IDs, roles and division identifiers, for example in replies. The sender system is
    /// always described with the Operator role.
    /// </summary>
    internal void AddDescription(bool isInvertSenderReceiver = false)
    {
      var senderXml = new SenderRecipientXml();
      var recipientXml = new SenderRecipientXml();
      if (isInvertSenderReceiver)
      {
        senderXml.ID = RecipientID;
        senderXml.Role = RecipientRole.ToDescription();
        senderXml.DivisionIdentifier = RecipientDivisionIdentifier;

        recipientXml.ID = SenderID;
        recipientXml.Role = SenderRole.ToDescription();
        recipientXml.DivisionIdentifier = SenderDivisionIdentifier;
      }
      else
      {
        senderXml.ID = SenderID;
        senderXml.Role = SenderRole.ToDescription();
        senderXml.DivisionIdentifier = SenderDivisionIdentifier;

        recipientXml.ID = RecipientID;
        recipientXml.Role = RecipientRole.ToDescription();
        recipientXml.DivisionIdentifier = RecipientDivisionIdentifier;
      }

      var description = new PackageDescriptionXml(Version.ToDescription(), ExchangeID)
      {
        ExchangeType = ExchangeType.ToDescription(),
        TransactionType = TransactionType.ToDescription(),
        SenderSystem = new SenderRecipientXml { ID=SenderSystem, Role=ParticipantRole.Operator.ToDescription() },
        Sender = senderXml,
        Recipient = recipientXml,
        CryptoSystem = new CryptoSystemXml()
      };

      foreach (var packageFile in Files)
      {
        var document = new DocumentInfoXml
                {
                  ID = packageFile.ID,
                  DocumentType = packageFile.DocumentType.ToDescription(),
                  ContentType = packageFile.ContentType.ToDescription(),
                  IsCrypted = packageFile.IsCrypted,
                  IsZipped = packageFile.IsZipped
                };
        // The original file name is written only for document types that need it.
        if (DocumentTypeClass.NeedOriginalFileName(packageFile.DocumentType))
          document.OriginalFileName = packageFile.OriginalName;
        //В пакетах РО и ВО не заполняется содержимое - только описание подписи.
        if (packageFile.Content.Length > 0 && !packageFile.NoContentNodeForDescription)
        {
          document.Content = new ContentInfoXml { FileName = packageFile.Name };
        }
        foreach (SignatureFile sig in packageFile.Signatures)
        {
          document.Signatures.Add(new SignatureInfoXml { FileName = sig.Name, Role = sig.Signer.ToDescription() });
        }
        description.Documents.Add(document);
      }

      // The description is appended last and marked special, so GetPrimaryFiles skips it.
      PackageFile packageDescriptionFile = description.ToPackageFile(CryptoService);
      packageDescriptionFile.IsSpecialFile = true;
      packageDescriptionFile.ContentType = ContentType.Xml;
      packageDescriptionFile.DocumentType = DocumentType.PackageDescription;
      Files.Add(packageDescriptionFile);
    }

    public void SaveZip(string path)
    {
      // FileMode.Create replaces an existing file at that path.
      using (FileStream fsOut = new FileStream(path, FileMode.Create))
      {
        SaveZip(fsOut, false, false);
      }
    }

    public byte[] GetBinaryData()
    {
      using (var memoryStream = new MemoryStream())
      {
        // The zip stream is disposed inside SaveZip before ToArray, so the archive is finished;
        // the memory stream is not owned by the zip stream and stays usable.
        SaveZip(memoryStream, false, false);
        return memoryStream.ToArray();
      }
    }
    public void SaveZip(Stream stream, bool closeStream, bool useOriginalContent)
    {
      using (ZipOutputStream zipStream = new ZipOutputStream(stream))
      {
        // Zip64 is off, so the archive uses the classic zip format.
        zipStream.UseZip64 = UseZip64.Off;
        zipStream.IsStreamOwner = closeStream;
        foreach (PackageFile packageFile in Files)
        {
          // Files marked NoContentNodeForDescription contribute only their signature entries,
          // matching the description that lists no content for them.
          if (!packageFile.NoContentNodeForDescription)
            AddZipEntry(zipStream, packageFile.Name, useOriginalContent ? packageFile.TryGetOriginalContent() : packageFile.Content);
          foreach (var signatureFile in packageFile.Signatures)
          {
            AddZipEntry(zipStream, signatureFile.Name, signatureFile.Content);
          }
        }
      }
    }

    public void SaveZip(Stream stream)
    {
      SaveZip(stream, false, false);
    }

    public static DateTime GetCurrentFsgsTime(int? galvizaTimeZone)
    {
      DateTime now = DateTime.Now;
      // Without a configured zone the local time is returned unchanged.
      if (!galvizaTimeZone.HasValue)
        return now;
      int timeZoneOffset = galvizaTimeZone.Value;
      // While the local clock is on daylight saving time, one is added to the configured offset; 3
      // becomes 4.
      if (TimeZoneInfo.Local.IsDaylightSavingTime(now))
        timeZoneOffset += 1;
      TimeSpan localUtcOffset = now.GetUtcOffset();
      return now.ToAnotherTimeZone(localUtcOffset, timeZoneOffset);
    }

    private static void AddZipEntry(ZipOutputStream zipStream, string fileName, byte[] fileContent)
    {
      var zipEntry = new ZipEntry(fileName);
      // Entries are stored uncompressed; compression is done per file by PackageFile.Zip where the
      // description says so.
      zipEntry.CompressionMethod = CompressionMethod.Stored;

      zipStream.PutNextEntry(zipEntry);
      zipStream.Write(fileContent, 0, fileContent.Length);
    }

    public static Package Load(
      string filePath, 
      ICryptoService cryptoService,
      IEnumerable<X509Certificate2> priorityCerts)
    {
      string exchangeGuid;
      // These two overloads always decrypt and unzip content.
      return Load(filePath, true, out exchangeGuid, cryptoService, priorityCerts);
    }

    public static Package Load(
      string filePath, 
      out string exchangeGuid, 
      ICryptoService cryptoService,
      IEnumerable<X509Certificate2> priorityCerts)
    {
      return Load(filePath, true, out exchangeGuid, cryptoService, priorityCerts);
    }

    public static Package Load(
      string filePath, 
      bool decryptFiles, 
      out string exchangeGuid, 
      ICryptoService cryptoService, 
      IEnumerable<X509Certificate2> priorityCerts)
    {
      try
      {
        using (FileStream fs = new FileStream(filePath, FileMode.Open))
        {
          // The using block disposes the file stream, so closeStream is false.
          // throwNativeException lets a zip error reach the catch below unwrapped, so it is
          // wrapped once with the path.
          return Load(fs, decryptFiles, out exchangeGuid, false, cryptoService, priorityCerts, true);
        }
      } catch (Exception e)
      {
        // Any failure, including description and count checks from VerifyAndParse, becomes an
        // FsgsException naming the file.
        throw new FsgsException(string.Format(Text.ErrLoadFromFile, filePath, e.Message, e.StackTrace), e);
      }
    }

    public static Package Load(Stream stream, bool decryptFiles, out string exchangeGuid, 
      ICryptoService cryptoService, IEnumerable<X509Certificate2> priorityCerts)
    {
      // This overload lets the zip stream close the caller's stream when reading ends.
      return Load(stream, decryptFiles, out exchangeGuid, true, cryptoService, priorityCerts);
    }

    public static Package Load(
      Stream stream, 
      bool decryptFiles, 
      out string exchangeGuid, 
      bool closeStream, 
      ICryptoService cryptoService,
      IEnumerable<X509Certificate2> priorityCerts, 
      bool throwNativeException = false)
    {
      // The private constructor gives a temporary ExchangeID that VerifyAndParse replaces with the
      // one in the description.
      Package result = new Package(cryptoService);
      try
      {
        // The stream must be seekable; reading always starts from its beginning.
        stream.Seek(0, SeekOrigin.Begin);
        result.Files.Clear();
        using (ZipInputStream zipStream = new ZipInputStream(stream))
        {
          zipStream.IsStreamOwner = closeStream;
          ZipEntry zipEntry;
          while ((zipEntry = zipStream.GetNextEntry()) != null)
          {
            using (var tempFileStream = new MemoryStream())
            {
              // Each entry is read fully into memory. At this point a PackageFile has only a name
              // and raw bytes; type, ID and signatures come from VerifyAndParse.
              zipStream.StreamCopyTo(tempFileStream);
              var packageFile = new PackageFile(cryptoService)
                {
                  Content = tempFileStream.ToArray(),
                  Name = zipEntry.Name
                };
              result.Files.Add(packageFile);
            }
          }
        }
      }
      catch(Exception e)
      {
        // Only errors while reading entries are governed by this flag; errors from VerifyAndParse
        // below propagate as thrown.
        if (throwNativeException)
          throw;
        throw new FsgsException(string.Format(Text.ErrLoadFromStream, e.Message, e.StackTrace), e);
      }
      VerifyAndParse(result, decryptFiles, out exchangeGuid, cryptoService, priorityCerts);
      return result;
    }

    public static Package CreateOperatorRegPackage(
      CryptoService cryptoService, 
      int? galvizaTimeZone, 
      string operatorId, 
      string togsId, 
      string operatorName, 
      string operatorCert, 
      string operatorCertThumbprint)
    {
      // The operator registers itself, so its own ID is also the sender.
      return GetRegPackage(cryptoService, galvizaTimeZone, ParticipantRole.Operator, operatorId, togsId, operatorName, new[] { operatorCert }, operatorCertThumbprint, operatorId);
    }

    public static Package CreateRegPackage(
      CryptoService cryptoService, 
      int? galvizaTimeZone, 
      string respondentId, 
      string togsId, 
      string respondentName, 
      List<string> respondentCertList,
      string operatorCertThumbprint)
    {
      // The sender ID is the part of the respondent ID before the first dot, e.g. "12345.1" gives
      // "12345"; an ID without a dot is used whole.
      return GetRegPackage(cryptoService, galvizaTimeZone, ParticipantRole.Respondent, respondentId, togsId, respondentName, respondentCertList.ToArray(), operatorCertThumbprint, respondentId.Split(new[] { '.' })[0]);
    }

    /// <summary>
    /// Builds a registration package from the operator to the FSGS department. It holds one active
    /// subject with its certificates, encoded as UTF-8 XML, zipped and signed by the operator. The
    /// description is added after the file so it lists it.
    /// </summary>
    private static Package GetRegPackage(
      CryptoService cryptoService, 
      int? galvizaTimeZone, 
      ParticipantRole subjectRole, 
      string subjectId, 
      string togsId, 
      string subjectName, 
      string[] subjectCertList, 
      string operatorCertThumbprint, 
      string operatorId)
    {
      var respondent = new RegistrationSubjectXml(subjectId, subjectRole);
      respondent.Active = true;
      respondent.Name = subjectName;
      respondent.Certificates = subjectCertList.ToList();

      var regInfo = new RegistrationInformationXml(GetCurrentFsgsTime(galvizaTimeZone));
      regInfo.Subjects.Add(respondent);

      var packageFile = new PackageFile(ContentType.Xml, DocumentType.RegistrationInfo, cryptoService);
      packageFile.Content = regInfo.ToBytes(Encoding.UTF8);
      packageFile.Zip();
      packageFile.AddSign(operatorCertThumbprint, ParticipantRole.Operator);

      var package = new Package(cryptoService)
      {
        ExchangeID = Guid.NewGuid().ToString(),
        ExchangeType = ExchangeType.CertificateRegistration,
        TransactionType = TransactionType.Registration,
        SenderID = operatorId,
        SenderSystem = operatorId,
        SenderRole = ParticipantRole.Operator,
        RecipientID = togsId,
        RecipientRole = ParticipantRole.FsgsDepartment
      };

      package.Files.Add(packageFile);
      package.AddDescription();
      return package;
    }

    private static void VerifyAndParse(Package package, bool decryptFiles, out string exchangeGuid,
      ICryptoService cryptoService, IEnumerable<X509Certificate2> priorityCerts)
    {
      if (package == null)
        throw new ArgumentNullException("package");

      var descriptionFile = package.GetDescriptionFile();
      // The description file is converted to its XML model; its flags are set below because a
      // freshly loaded file carries only name and content.
      PackageDescriptionXml description = (PackageDescriptionXml)descriptionFile;
      exchangeGuid = description.ExсhangeGuid;
      descriptionFile.IsSpecialFile = true;
      descriptionFile.ContentType = ContentType.Xml;
      descriptionFile.DocumentType = DocumentType.PackageDescription;

      package.Version = Utils.GetPackageVersion(description.Version);
      // Expected entries are the description plus one per content node plus one per signature. Two
      // documents, one with content and one signature and one with no content and two signatures,
      // give 1 + 1 + 1 + 0 + 2 = 5.
      int checkFileCount = 1;
      foreach (var doc in description.Documents)
      {
        if (doc.Content != null)
          checkFileCount++;
        checkFileCount += doc.Signatures.Count();
      }
      // The check runs before signature entries are folded into documents, so it compares against
      // the raw zip entry count.
      if (checkFileCount != package.Files.Count)
        throw new FsgsException(Text.ErrBetweenFilesAndDescription);
      package.ExchangeID = description.ExсhangeGuid;
      package.ExchangeType = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<ExchangeType>(description.ExchangeType, StringComparison.CurrentCultureIgnoreCase);
      package.TransactionType = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<TransactionType>(description.TransactionType, StringComparison.CurrentCultureIgnoreCase);
      package.SenderID = description.Sender.ID;
      package.RecipientID = description.Recipient.ID;
      package.SenderRole = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<ParticipantRole>(description.Sender.Role, StringComparison.CurrentCultureIgnoreCase);
      package.RecipientRole = LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<ParticipantRole>(description.Recipient.Role, StringComparison.CurrentCultureIgnoreCase);
      package.SenderDivisionIdentifier = description.Sender.DivisionIdentifier;
      package.RecipientDivisionIdentifier = description.Recipient.DivisionIdentifier;
      // SenderSystem is optional in the description; without it the header value stays null.
      if (description.SenderSystem != null)
        package.SenderSystem = description.SenderSystem.ID;

      foreach (var documentInfo in description.Documents)
      {
        var packageFile = new PackageFile(cryptoService);
        // Формат может быть без основного файла содержимого
        if (documentInfo.Content == null)
        {
          // A document with no content node gets a new empty file, added to Files so it still
          // carries ID, type and signatures.
          packageFile.NoContentNodeForDescription = true;
          package.Files.Add(packageFile);
        }
        else
        {
          // Content is matched to the zip entry by name; a missing entry throws FsgsException.
          packageFile = package.GetFile(documentInfo.Content.FileName);
          packageFile.IsZipped = documentInfo.IsZipped;
          packageFile.IsCrypted = documentInfo.IsCrypted;
          // Decryption runs before unzipping, and neither runs unless decryptFiles is set; the
          // flags are still recorded so the file state is known.
          if (documentInfo.IsCrypted & decryptFiles)
          {
            packageFile.Decrypt(priorityCerts);
          }

          if (documentInfo.IsZipped & decryptFiles)
          {
            packageFile.Unzip();
          }
        }

        packageFile.ID = documentInfo.ID;
        packageFile.ContentType = GetContentType(documentInfo.ContentType);
        packageFile.DocumentType = GetDocumentType(documentInfo.DocumentType);
        // Whether a file is special comes from its document type.
        packageFile.IsSpecialFile = DocumentTypeClass.IsSpecial(packageFile.DocumentType);
        packageFile.OriginalName = documentInfo.OriginalFileName;

        foreach (var signInfo in documentInfo.Signatures)
        {
          // Signature entries are removed from Files and attached to their document. After the
          // loop Files holds the description and one file per document.
          var packageSignatureFile = package.GetFile(signInfo.FileName);
          // The signer role comes from the description; the name given here is replaced on the
          // next line.
          var signatureFile = new SignatureFile(string.Empty, GetSignerRole(signInfo.Role), packageFile, cryptoService);
          signatureFile.Name = signInfo.FileName;
          signatureFile.Content = packageSignatureFile.Content;
          package.Files.Remove(packageSignatureFile);
          packageFile.Signatures.Add(signatureFile);
        }
      }
    }

    private static ParticipantRole GetSignerRole(string role)
    {
      // No fallback here, unlike the content and document type lookups below.
      return LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<ParticipantRole>(role, StringComparison.CurrentCultureIgnoreCase);
    }

    private static ContentType GetContentType(string contentType)
    {
      try
      {
        return LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<ContentType>(contentType, StringComparison.CurrentCultureIgnoreCase);
      }
      catch
      {
        // An unrecognised content type does not stop loading; it becomes Unknown.
        return ContentType.Unknown;
      }
    }

    private static DocumentType GetDocumentType(string documentType)
    {
      try
      {
        return LANBEREL.Utility.Extensions.EnumExtensions.EnumExtensions.FromDescription<DocumentType>(documentType, StringComparison.CurrentCultureIgnoreCase);
      }
      catch
      {
        // Two descriptions the enum does not recognise are mapped by hand; any other unknown value
        // fails the load.
        if (documentType == "уведомлениеОПриеме")
          return DocumentType.ReportAcceptedNotification;
        if (documentType == "уведомлениеОбОтказе")
          return DocumentType.ReportFormatMismatchNotification;
        throw new FsgsException("Не удалось определить тип документа с описанием \"{0}\"", documentType);
      }
    }

  }

}
