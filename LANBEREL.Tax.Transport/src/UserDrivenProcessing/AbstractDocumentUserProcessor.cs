/*
 * Builds and stores the outgoing reply to an incoming tax document when a user acts on it. Run
 * sets the document and checks that the company CEO certificate is within its validity window. It
 * then gathers recipient certificates and calls RunCore. RunCore sets up a PackageBuilder, lets a
 * subclass add documents through CreateDocuments, and packs the description. It then creates an
 * answer message to the document's related message, writes the package into it as MIME, stores
 * each packaged document as an outgoing document and saves the message. Lazy properties read the
 * document content once, as bytes or as XML, and derive recipient and taxpayer details from it,
 * with fallbacks to the file name parts or to the signing certificate's name components.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using System.Xml.Linq;
using TORDALOR.Net.MIME;
using TORDALOR.Net.MIME.Contents;
using TORDALOR.Net.MIME.Entities;
using TORDALOR.Tax.RepositoryXml;
using TORDALOR.Crypto;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Builders;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Repository;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using TORDALOR.Net.MIME.Entities.MainEntityFields;
using LANBEREL.Tax.Transport.Processing.ReplyInfoProviders;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;




namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
    /// <summary>
    /// Document is assigned only by Run, so every property that reads Document, and RunCore itself,
    /// needs Run to have started first.
    /// </summary>
    abstract class AbstractDocumentUserProcessor : IDocumentUserProcessor
    {
        protected readonly ITaxDalFacade Db;

        protected readonly IConnection Connection;
        protected readonly X509Certificate2 SelfCertificate;
        protected readonly bool IsCERep;

        /// <summary>
        /// The constructor replaces each null delegate with a default, so these fields are never
        /// null after construction and can be swapped out to supply other search, signing,
        /// decryption or unzip behaviour.
        /// </summary>
        protected readonly CertificateSearchDelegate _searchCertFunc;
        protected readonly SignatureFileCreateDelegate _signCreateFunc;
        protected readonly DecryptPackageFileDelegate _decryptPackageFileFunc;
        protected readonly Func<PackageFile, PackageFile> _unzipPackageFileFunc;
        protected ITaxSettingsService _settings;
        protected IVariableResources _varResources;
        private readonly ITaxReportingStatisticRepository _reportingStatistic;

        /// <summary>
        /// Parsed from SelfCertificate's subject in the constructor; Name, Surname and Patronymic
        /// fall back to these parts when the document XML does not supply them.
        /// </summary>
        IBaseFioEntity _fioComponents;

        /// <summary>
        /// Filled by Run before RunCore: from the server thumbprint setting in CERep mode,
        /// otherwise from the GPR3 thumbprint setting.
        /// </summary>
        protected List<X509Certificate2> RecipientCertificates { get; private set; }
        protected IDocument Document { get; private set; }
        /// <summary>
        /// Cache behind DocumentXRepresentation, set on the first successful parse of
        /// Document.Content.
        /// </summary>
        private XElement _documentXRepresentation;
        /// <summary>
        /// Cache behind DocumentData, holding the whole content read once.
        /// </summary>
        private byte[] _documentData;

        /// <summary>
        /// db and connection are checked for null, and settings is used at once without a check, so
        /// it must also be non-null. The certificate in the "My" store matching the connection's
        /// CEO thumbprint becomes SelfCertificate. First() throws if the search returns nothing, so
        /// construction fails without that certificate.
        /// </summary>
        public AbstractDocumentUserProcessor(ITaxDalFacade db, IConnection connection, ITaxSettingsService settings, IVariableResources varResources,
                                                CertificateSearchDelegate searchCertFunc, SignatureFileCreateDelegate signCreateFunc, DecryptPackageFileDelegate decryptPackageFileFunc, Func<PackageFile, PackageFile> unzipPackageFileFunc, ITaxReportingStatisticRepository reportingStatistic)
        {
            if (db == null)
                throw new ArgumentNullException("db");
            if (connection == null)
                throw new ArgumentNullException("connection");

            Db = db;
            Connection = connection;
            IsCERep = settings.GetSetting<bool>("inf:IsCERepMode");
            _settings = settings;
            _varResources = varResources;
            _searchCertFunc = searchCertFunc ?? ((store, thumbprint, role) => new CertificateSearch().Add(store, thumbprint, role).Certificates());
            SelfCertificate = _searchCertFunc("My", Connection.CeoCertificate.Thumbprint, Connection.SysDocsSignBy.FriendlyName()).First();
            _fioComponents = new FioEntity(TORDALOR.Crypto.Helper.GetFioFromNameComponent(SelfCertificate.Subject));
            RecipientCertificates = new List<X509Certificate2>();
            _signCreateFunc = signCreateFunc ?? ((name, data, cert) => SignatureFile.Create(name, data, cert));
            _decryptPackageFileFunc = decryptPackageFileFunc ?? ((targetPackageFile, certificate) => targetPackageFile.Decrypt(certificate));
            _unzipPackageFileFunc = unzipPackageFileFunc ?? ((targetPackageFile) => targetPackageFile.Unzip());
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// Parses Document.Content as XML on first use and caches the root element. If parsing
        /// throws, null is returned and the cache stays empty, so the next access tries again.
        /// </summary>
        public XElement DocumentXRepresentation
        {
            get
            {
                if (_documentXRepresentation == null && Document.Content.IsNotNull())
                {
                    try
                    {
                        // The stream position is saved before the reader consumes it and restored
                        // afterwards, so later readers of Document.Content, such as DocumentData,
                        // start from the same place.
                        var p = Document.Content.Position;

                        using (var reader = XmlReader.Create(Document.Content))
                        {
                            _documentXRepresentation = XElement.Load(reader);
                        }
                        Document.Content.Position = p;
                    }
                    catch (Exception ex)
                    {
                        return null;
                    }
                }
                return _documentXRepresentation;
            }
        }

        public FileNameParts DocumentNameParts
        {
            // Parsed anew from OriginalName on every access; it is the fallback source for the
            // recipient INN and KPP.
            get { return FileNameParts.Parse(Document.OriginalName); }
        }

        /// <summary>
        /// Looks under Документ/СвПолуч. If a ПолучФЛ element is present, the result is an empty
        /// string. Otherwise it is the КПП attribute of ПолучЮЛ, falling back to the file-name KPP
        /// when there is no XML, no such attribute, or an exception.
        /// </summary>
        public string KppRecepient
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return DocumentNameParts.Kpp;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучФЛ")) != null)
                        return string.Empty;
                    return elDocument.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("КПП")).With(a => a.Value) ?? DocumentNameParts.Kpp;

                }
                catch (Exception ex)
                {
                    return DocumentNameParts.Kpp;
                }
            }
        }

        public string InnRecepient
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return DocumentNameParts.Inn;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучЮЛ")) != null)
                        return elDocument.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("ИННЮЛ")).With(a => a.Value) ?? DocumentNameParts.Inn;
                    return elDocument.With(e => e.Element("ПолучФЛ")).With(e => e.Attribute("ИННФЛ")).With(a => a.Value) ?? DocumentNameParts.Inn;

                }
                catch (Exception ex)
                {
                    return DocumentNameParts.Inn;
                }
            }
        }

        /// <summary>
        /// Only a ПолучЮЛ recipient has a name here, taken from its НаимОрг attribute; every other
        /// case, including parse failure, gives an empty string.
        /// </summary>
        public string NameRecepient
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return string.Empty;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучЮЛ")) == null)
                        return string.Empty;
                    return elDocument.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("НаимОрг")).With(a => a.Value) ?? string.Empty;
                }
                catch (Exception ex)
                {
                    return string.Empty;
                }
            }
        }

        public string Name
        {
            get
            {
                try
                {
                    // Example: a certificate subject with no given-name component gives defName
                    // "-", and that is returned whenever the XML has no ПолучФЛ name.
                    var defName = string.IsNullOrEmpty(_fioComponents.Имя) ? "-" : _fioComponents.Имя;
                    if (DocumentXRepresentation == null)
                        return defName;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучЮЛ")) != null)
                        return defName;
                    return elDocument.With(e => e.Element("ПолучФЛ")).With(e => e.Element("ФИО")).With(e => e.Attribute("Имя")).With(a => a.Value) ?? defName;

                }
                catch (Exception ex)
                {
                    return "-";
                }
            }
        }

        /// <summary>
        /// Same rules as Name, using the surname component of the certificate and the Фамилия
        /// attribute.
        /// </summary>
        public string Surname
        {
            get
            {
                try
                {
                    var defName = string.IsNullOrEmpty(_fioComponents.Фамилия) ? "-" : _fioComponents.Фамилия;
                    if (DocumentXRepresentation == null)
                        return defName;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучЮЛ")) != null)
                        return defName;
                    return elDocument.With(e => e.Element("ПолучФЛ")).With(e => e.Element("ФИО")).With(e => e.Attribute("Фамилия")).With(a => a.Value) ?? defName;

                }
                catch (Exception ex)
                {
                    return "-";
                }
            }
        }

        /// <summary>
        /// Same rules as Name, using the patronymic component of the certificate and the Отчество
        /// attribute.
        /// </summary>
        public string Patronymic
        {
            get
            {
                try
                {
                    var defName = string.IsNullOrEmpty(_fioComponents.Отчество) ? "-" : _fioComponents.Отчество;
                    if (DocumentXRepresentation == null)
                        return defName;
                    var elDocument = DocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
                    if (elDocument.With(e => e.Element("ПолучЮЛ")) != null)
                        return defName;
                    return elDocument.With(e => e.Element("ПолучФЛ")).With(e => e.Element("ФИО")).With(e => e.Attribute("Отчество")).With(a => a.Value) ?? defName;

                }
                catch (Exception ex)
                {
                    return "-";
                }
            }
        }

        /// <summary>
        /// The Element chain here has no null guards. A missing Документ or СвНП element, or a
        /// missing НаимОрг attribute, throws NullReferenceException, which the catch turns into an
        /// empty string.
        /// </summary>
        public string NameNP
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return string.Empty;
                    if (DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ") == null)
                        return string.Empty;
                    return DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ").Attribute("НаимОрг").Value;
                }
                catch (Exception ex)
                {
                    return string.Empty;
                }
            }
        }


        /// <summary>
        /// Follows the same path as NameNP but reads the КПП attribute of НПЮЛ; a taxpayer given
        /// only as НПФЛ yields an empty string.
        /// </summary>
        public string KppNP
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return string.Empty;
                    if (DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ") == null)
                        return string.Empty;
                    return DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ").Attribute("КПП").Value;
                }
                catch (Exception ex)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Checks НПЮЛ before НПФЛ, so when both are present the ИННЮЛ value wins. When neither is
        /// present, or any step throws, the result is empty.
        /// </summary>
        public string InnNP
        {
            get
            {
                try
                {
                    if (DocumentXRepresentation == null)
                        return string.Empty;
                    if (DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ") != null)
                        return DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПЮЛ").Attribute("ИННЮЛ").Value;
                    if (DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПФЛ") != null)
                        return DocumentXRepresentation.Element("Документ").Element("СвНП").Element("НПФЛ").Attribute("ИННФЛ").Value;

                    return string.Empty;
                }
                catch (Exception ex)
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Reads the whole content once and restores the stream position, so the bytes can be
        /// reused for provider lookup while the stream stays usable.
        /// </summary>
        public byte[] DocumentData
        {
            get
            {
                if (_documentData == null && Document.Content.IsNotNull())
                {
                    var pos = Document.Content.Position;
                    _documentData = Document.Content.ReadAllBytes();
                    Document.Content.Position = pos;
                }
                return _documentData;
            }
        }

        private TaxFormParty _npParty;

        /// <summary>
        /// The reply-info provider is chosen from the raw bytes. When none matches, an empty
        /// TaxFormParty is cached, so later calls neither return null nor repeat the lookup.
        /// </summary>
        public TaxFormParty NpParty
        {
            get
            {
                if (_npParty == null)
                {
                    TaxFormReplyInfoProviderBase replyInfo = ReplyInfoHelper.GetProvider(DocumentData);
                    _npParty = replyInfo != null ? replyInfo.GetNp() : new TaxFormParty();
                }
                return _npParty;
            }
        }

        private TaxFormParty _recipientParty;

        /// <summary>
        /// Same lookup as NpParty but takes the recipient side; each property resolves the provider
        /// separately.
        /// </summary>
        public TaxFormParty RecipientParty
        {
            get
            {
                if (_recipientParty == null)
                {
                    TaxFormReplyInfoProviderBase replyInfo = ReplyInfoHelper.GetProvider(DocumentData);
                    _recipientParty = replyInfo != null ? replyInfo.GetRecipient() : new TaxFormParty();
                }
                return _recipientParty;
            }
        }

        /// <summary>
        /// The order is fixed. The builder is set up before documents are added, and
        /// PackDescription runs after CreateDocuments so the description covers them. CreateMessage
        /// reads Documents[0], so at least one document must exist by then. The package is written
        /// into the message before SaveDocuments reads its files back. The message is saved last.
        /// </summary>
        protected virtual void RunCore()
        {
            var pkgBuilder = SetupBuilder(new PackageBuilder());

            CreateDocuments(pkgBuilder);
            pkgBuilder.PackDescription();

            var message = CreateMessage(pkgBuilder);
            pkgBuilder.Package.SaveAsMimeToMessage(message, false, Db);
            SaveDocuments(pkgBuilder, message);
            OnProcessingCompleted();
            Db.Repositories.MessageRepository.Save(message);

        }

        /// <summary>
        /// Marks the source document as not viewed and records a Rejected accept-state change for
        /// the company's reporting counters.
        /// </summary>
        protected virtual void OnProcessingCompleted()
        {
            Document.Viewed = false;

            //Update Reporting statistic
            _reportingStatistic.UpdateCounterOnAcceptStateChanged(Connection.Company, Document, DocumentAcceptState.Rejected);
        }

        /// <summary>
        /// The tax code is the relay department code when it is nonzero, else the document's own
        /// code, formatted to four digits. For example, 77 becomes "0077". A non-empty
        /// OneWindowTaxCode overrides it. The operator id is passed only when SOS.IsSOS accepts it,
        /// otherwise null.
        /// </summary>
        protected virtual PackageBuilder SetupBuilder(PackageBuilder pkgBuilder)
        {
            pkgBuilder.SetupVersions("ФНС:1.0", _varResources.XTaxSystem);
            pkgBuilder.SetupExchange(ExchangeType.SR, 5, "РезультатПриемаДокументНП");
            var taxCode = (Document.RelayTaxDepartmentCode != 0 ? Document.RelayTaxDepartmentCode : Document.TaxCode).ToString("0000");
            var operatorId = SOS.IsSOS(Connection.OperatorId) ? Connection.OperatorId : null;

            pkgBuilder.SetupParticipants(ParticipantRole.Applicant, Connection.Order693Guid, ParticipantRole.Tax,
                                         Connection.OneWindowTaxCode.IsNullEmpty() ? taxCode : Connection.OneWindowTaxCode, operatorId);
            // Ties the reply package to the exchange of the incoming message by reusing its
            // message id.
            pkgBuilder.PackageXml.ExсhangeGuid = Document.RelatedMessage.XMessageID;
            return pkgBuilder;
        }

        /// <summary>
        /// The answer's file name, subject and tax code all come from the package XML. The name and
        /// subject use the first document entry, so CreateDocuments must have added one.
        /// </summary>
        protected virtual IMessage CreateMessage(PackageBuilder pkgBuilder)
        {
            var result = Db.Repositories.MessageRepository.CreateAnswer(Document.RelatedMessage);
            result.ContentDisposition_FileName = Package.NewPackageName(pkgBuilder.PackageXml, pkgBuilder.PackageXml.Documents[0].DocumentTypeCode);
            result.Subject = @"{0}-{1}-{2}".SetParams("ФНС:1.0", pkgBuilder.PackageXml.Documents[0].DocumentType,
                                                      pkgBuilder.PackageXml.TransactionType);
            result.XTaxCode = pkgBuilder.PackageXml.TransactionCode.ToString();
            return result;
        }

        /// <summary>
        /// Each package file is rewound, then decrypted with SelfCertificate if marked encrypted,
        /// then unzipped if marked zipped. The content type decides which waiting documents are
        /// removed before the new outgoing document is created and linked to the route, the source
        /// document and the message.
        /// </summary>
        protected virtual void SaveDocuments(PackageBuilder pkgBuilder, IMessage message)
        {
            var rep = Db.Repositories.DocumentRepository;
            foreach (var docXml in pkgBuilder.PackageXml.Documents)
            {
                var pf = pkgBuilder.Package.GetFile(docXml.File.Name);
                pf.Reset();
                if (docXml.IsCrypted)
                    _decryptPackageFileFunc(pf, SelfCertificate);

                if (docXml.IsZipped)
                    _unzipPackageFileFunc(pf);

                var contentType = GetContentTypeFor(docXml);
                //replace e-mail message
                if (contentType == DocumentContentType.QuitancionAccept || contentType == DocumentContentType.NotificationOfRefusal)
                {
                    var query = new TaxDocumentQueryParam
                    {
                        RelatedForDocument = Document,
                        IsWaiting = true,
                        Direction = Direction.Outgoing,
                        IsAttachment = false,
                    };
                    var oldEMessage = rep.Query(query)
                                         .Where(d => d.ContentType == DocumentContentType.QuitancionAccept
                                                     || d.ContentType == DocumentContentType.NotificationOfRefusal)
                                         .FirstOrDefault();
                    if (oldEMessage != null)
                        rep.Delete(oldEMessage);
                }

                // A refusal also removes a waiting MessageResult document related to the source
                // document.
                if (contentType == DocumentContentType.NotificationOfRefusal)
                {
                    var query = new TaxDocumentQueryParam
                    {
                        RelatedForDocument = Document,
                        IsWaiting = true,
                        DocumentContentTypes = new [] { DocumentContentType.MessageResult },
                        IsAttachment = false,
                    };
                    var oldEMessage = rep.Query(query).FirstOrDefault();
                    if (oldEMessage.IsNotNull())
                        rep.Delete(oldEMessage);
                }

                var doc = rep.CreateNew()
                             .CreationDate(DateTime.Now)
                             .ForRoute(Document.RelatedRoute)
                             .Done();

                doc.ContentType = contentType;
                doc.Name = docXml.OriginalFileName;
                doc.OriginalName = docXml.OriginalFileName;
                doc.Description = string.Empty;
                doc.Direction = Direction.Outgoing;
                doc.RelayTaxDepartmentCode = Document.RelayTaxDepartmentCode;
                doc.TopDocument = Document;
                doc.RelatedMessage = message;

                // Copies the processed package file into the new document's storage before its
                // signatures are attached.
                TaxTransportHelper.File2Document(Db, pf, doc);

                foreach (var sigXml in docXml.Signatures)
                {
                    pf = pkgBuilder.Package.GetFile(sigXml.Name);
                    pf.Reset();

                    // The signature starts with an empty stream and gets its bytes from the
                    // package file through File2Store. When SelfCertificate is null, the
                    // thumbprint becomes an empty string.
                    var s = doc.AddSignature(new MemoryStream(), SelfCertificate?.Thumbprint.EmptyIfNull());

                    s.SignerRole = Connection.SysDocsSignBy;
                    s.Name = sigXml.Name;
                    s.CertificateNote = string.Empty;

                    TaxTransportHelper.File2Store(pf, s.Content);
                }
                rep.Save(doc);
            }
        }

        /// <summary>
        /// Matching is case-insensitive through ToLower against lowercase labels. Any other
        /// document type maps to Unknown, which skips the replacement deletions in SaveDocuments.
        /// </summary>
        protected virtual DocumentContentType GetContentTypeFor(DocumentInfoXml docXml)
        {
            switch (docXml.DocumentType.ToLower())
            {
                case "квитанцияоприеме":
                    return DocumentContentType.QuitancionAccept;
                case "уведомлениеоботказе":
                    return DocumentContentType.NotificationOfRefusal;
                default:
                    return DocumentContentType.Unknown;
            }
        }

        /// <summary>
        /// Subclasses add the reply documents here. At least one is required, because CreateMessage
        /// indexes Documents[0].
        /// </summary>
        protected abstract void CreateDocuments(PackageBuilder pkgBuilder);

        /// <summary>
        /// Parses the related message's full MIME content only to read the main entity's Date
        /// header.
        /// </summary>
        protected virtual DateTime GetMimeDate()
        {
            return Mime.Parse(Document.RelatedMessage.Content).MainEntity.Date;
        }

        #region IDocumentUserProcessor Members

        /// <summary>
        /// Document is set first because the certificate checks, route lookup and RunCore all read
        /// it.
        /// </summary>
        public void Run(IDocument document)
        {
            Document = document;

            #region Check Connection

            var cert = Connection.Company.CeoCertificate;
            // The certificate must be strictly inside its window. A NotAfter equal to the current
            // time already fails, and the check raises ArgumentException with the resource text.
            if (cert.NotBefore >= DateTime.Now || cert.NotAfter <= DateTime.Now)
            {
                throw new ArgumentException(LANBEREL.Resources.Tax.Text.CertificateNotActual);
            }

            #endregion

            if (IsCERep)
            {
                // In CERep mode, only the first address-book certificate for the configured server
                // thumbprint is added; First() throws if none is found.
                RecipientCertificates.Add(_searchCertFunc("AddressBook",
                                                          _settings.GetSetting<string>("inf:SosServerThumbprint"),
                                                          LANBEREL.Tax.DAL.Enums.SignerRole.PostServer.FriendlyName()).First());
            }
            else
            {
                // The route is matched by the document's four-digit tax code. If no route matches,
                // a packaging error is raised through the helper with the tax code in the message.
                var taxRoute = Connection.Routes.FirstOrDefault(r => r.TaxCode == document.TaxCode.ToString("0000"));
                if (taxRoute == null)
                    TORDALOR.Tax.RepositoryXml.Helper.RaiseException(LANBEREL.Resources.Tax.Text.Context_Packaging,
                        LANBEREL.Resources.Tax.Text.Err_TaxDepartmentNotFoundInActiveConnection.SetParams(Document.TaxCode), null);

                var gpr3Thumbprint = _settings.GetSetting<string>("tax:GPR3Thumbprint");

                // Every certificate found for the GPR3 thumbprint is added, not just the first.
                var recipients = _searchCertFunc("AddressBook", gpr3Thumbprint, LANBEREL.Tax.DAL.Enums.SignerRole.Crypter.FriendlyName());
                RecipientCertificates.AddRange(recipients);
            }

            RunCore();
        }

        #endregion
    }
}
