/*
 * Builds, signs and records the outgoing acceptance note that answers an incoming tax-transport
 * package. Create drives the process. It picks the signing certificate and an optional
 * representative from the procuration. It then works out reply file-name parts from the incoming
 * file name and package header, sets up the output package participants, and fills an
 * AcceptNotificationXml through CreateAcceptNote. The note's INN, KPP and names fall back through
 * the reply provider's recipient, the top document's XML and the connection's company and routes.
 * The XML, the document bytes and the recipient party are parsed once and cached in fields, so
 * repeated lookups reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using TORDALOR.Crypto;
using TORDALOR.Tax.RepositoryXml;
using TORDALOR.Utility.Misc;
using LANBEREL.Tax.DAL;
using LANBEREL.Infrastructure.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Repository;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.LogicLayer.Procuration.Services;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Repository.Misc;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Tax.Transport.Processing.ReplyInfoProviders;
using FileConvert = System.Convert;
using SignerRole = LANBEREL.Tax.DAL.Enums.SignerRole;


namespace LANBEREL.Tax.Transport.Processing
{
	internal class AcceptNoteHelper
	{
		protected readonly ActionContext _context;
		private readonly ITaxDalFacade _db;
		protected IConnection _connection;
		private readonly IDocument _topDocument;
		private readonly IDocument _document;
		private IVariableResources _variableResources;
		private ITaxSettingsService _settings;
		private ITransportLayerFacade _transportFacade;

		private readonly IProcurationService _procurationService;

		private byte[] _documentData;
		private TaxFormParty _recipientParty;
		private XElement _topDocumentXRepresentation;
		private XElement _documentXRepresentation;

		/// <summary>
		/// The lazy .+? takes the shortest prefix before an underscore followed by four or more
		/// digits, and the trailing .* consumes the rest, so at most one match is found. For
		/// "NO_NDS_7701_7701_x" the prefix group is "NO_NDS".
		/// </summary>
		private static readonly Regex reFilePrefix = new Regex(@"(?<prefix>.+?)_\d{4,}_.*", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase);
		private static readonly string[] DocsWithIz = new[] {"ONZVLRPOK", "NSTS", "RPTS", "UOVOFVBG", "KVVOFVBG", "OZTS", "UTZPUFL", "UTZPUFL", "UTSBUOR", "UTSBSCH", "UTSBROR", "UT_USNPT",
			"UT_ZAPSVFU", "UT_UVKNRSD", "UOUTUVKNRSD", "KVUTUVKNRSD", "ONOPDOCNO", "KVUTSBZAKR", "KVUTSBSOZD", "UOUTSBZAKR", "UOUTSBSOZD", "TSUO", "TSPO"};

		/// <summary>
		/// db, connection, topDocument, context and transportFacade are checked for null. document,
		/// variableResources, settings and procurationService are stored unchecked, and the members
		/// that use document test it for null before reading it.
		/// </summary>
		public AcceptNoteHelper(ITaxDalFacade db, IConnection connection, IDocument topDocument, ActionContext context, IDocument document, IVariableResources variableResources, ITaxSettingsService settings, ITransportLayerFacade transportFacade,
			IProcurationService procurationService)
		{
			db.NotNull("db");
			connection.NotNull("connection");
			topDocument.NotNull("topDocument");
			context.NotNull("context");
			transportFacade.NotNull("transportFacade");

			_db = db;
			_connection = connection;
			_topDocument = topDocument;
			_context = context;
			_document = document;
			_variableResources = variableResources;
			_settings = settings;
			_transportFacade = transportFacade;
			_procurationService = procurationService;
		}

		/// <summary>
		/// Rewinds the document stream and reads it once. Later calls return the cached array. This
		/// stays null when there is no document or content.
		/// </summary>
		public byte[] DocumentData
		{
			get
			{
				if (_documentData == null && _document != null && _document.Content != null)
				{
					_document.Content.Position = 0;
					_documentData = _document.Content.ReadAllBytes();
				}
				return _documentData;
			}
		}

		/// <summary>
		/// When ReplyInfoHelper finds no provider for the document bytes, an empty TaxFormParty is
		/// cached instead of null. That lets GetKpp and CreateAcceptNote read its fields without a
		/// null check.
		/// </summary>
		public TaxFormParty RecipientParty
		{
			get
			{
				if (_recipientParty == null)
				{
					var provider = ReplyInfoHelper.GetProvider(DocumentData);
					_recipientParty = provider != null ? provider.GetRecipient() : new TaxFormParty();
				}
				return _recipientParty;
			}
		}

		/// <summary>
		/// Unlike DocumentXRepresentation, this restores the stream's previous position after
		/// parsing. A parse failure returns null and leaves the cache empty, so the next access
		/// tries again.
		/// </summary>
		public XElement TopDocumentXRepresentation 
		{
			get
			{
				if (_topDocumentXRepresentation == null && _topDocument.Content != null)
				{
					try
					{
						var pos = _topDocument.Content.Position;
						_topDocument.Content.Position = 0;
						using (var reader = XmlReader.Create(_topDocument.Content))
						{
							_topDocumentXRepresentation = XElement.Load(reader);
						}
						_topDocument.Content.Position = pos;
					}
					catch (Exception) { return null; }
				}
				return _topDocumentXRepresentation;
			}
		}

		/// <summary>
		/// The stream is left at whatever position XElement.Load stops at. A parse error returns
		/// null without caching, so a later call retries.
		/// </summary>
		public XElement DocumentXRepresentation
		{
			get
			{
				if (_documentXRepresentation == null && _document != null && _document.Content != null)
				{
					try
					{
						_document.Content.Position = 0;
						using (var reader = XmlReader.Create(_document.Content))
						{
							_documentXRepresentation = XElement.Load(reader);
						}
					}
					catch (Exception) { return null; }
				}
				return _documentXRepresentation;
			}
		}

		/// <summary>
		/// The first source is GetKppByDoc. If that gives nothing, it uses the КПП attribute of
		/// Документ/СвПолуч/ПолучЮЛ in the top document. Any missing element or exception ends in
		/// an empty string.
		/// </summary>
		public string KppRecepient
		{
			get
			{
				try
				{
					string kppbydoc = GetKppByDoc();
					if (!string.IsNullOrEmpty(kppbydoc))
					{
						return kppbydoc;
					}
					if (TopDocumentXRepresentation == null)
					{
						return string.Empty;
					}
					var element = TopDocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
					if (element.With(e => e.Element("ПолучЮЛ")) != null)
					{
						string Inn = element.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("КПП")).With(a => a.Value);
						return Inn ?? string.Empty;
					}

					return string.Empty;
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}
		/// <summary>
		/// Returns null when the document has no XML or no КНД attribute, and an empty string
		/// otherwise. KppRecepient treats both as "not found" and falls through.
		/// </summary>
		private string GetKppByDoc()
		{
			var doccard = DocumentXRepresentation;
			if (doccard == null)
				return null;

			if (string.IsNullOrEmpty(doccard.With(d => d.Element("Документ")).With(e => e.Attribute("КНД")).With(a => a.Value)))
			{
				return null;
			}

			return "";
		}

		/// <summary>
		/// For an AssignRequest document, this reads Документ/ОргПодт/СпецОперат@НаимОрг: a missing
		/// path gives an empty string and an unparsable document gives null. Any other content type
		/// uses the "inf:PostServerHost" setting instead.
		/// </summary>
		private string GetSpecOpName()
		{
			if (this._document.IsNotNull() && this._document.ContentType == DocumentContentType.AssignRequest)
			{
				var docCard = this.DocumentXRepresentation;
				if (docCard == null)
				{
					return null;
				}

				return
					docCard.With(d => d.Element("Документ"))
						.With(e => e.Element("ОргПодт"))
						.With(q => q.Element("СпецОперат"))
						.With(n => n.Attribute("НаимОрг"))
						.With(a => a.Value) ?? string.Empty;
			}

			return this._settings.GetSetting<string>("inf:PostServerHost");
		}

		/// <summary>
		/// When ПолучЮЛ is present, the legal-entity ИННЮЛ attribute is used; otherwise it reads
		/// ПолучФЛ@ИННФЛ. A missing value or any exception yields an empty string.
		/// </summary>
		public string InnRecepient
		{
			get
			{
				try
				{
					if (TopDocumentXRepresentation == null)
					{
						return string.Empty;
					}
					var element = TopDocumentXRepresentation.With(d => d.Element("Документ")).With(e =>e.Element("СвПолуч"));
					if (element.With(e => e.Element("ПолучЮЛ")) != null)
					{
						string Inn = element.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("ИННЮЛ")).With(a => a.Value);
						return Inn ?? string.Empty;
					}
					else
					{
						string Inn = element.With(e => e.Element("ПолучФЛ")).With(e => e.Attribute("ИННФЛ")).With(a => a.Value);
						return Inn ?? string.Empty;
					}
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Only the legal-entity branch carries a name. A ПолучФЛ recipient, or any failure, yields
		/// an empty string.
		/// </summary>
		public string NameRecepient
		{
			get
			{
				try
				{
					if (TopDocumentXRepresentation == null)
					{
						return string.Empty;
					}
					var element = TopDocumentXRepresentation.With(d => d.Element("Документ")).With(e => e.Element("СвПолуч"));
					if (element.With(e => e.Element("ПолучЮЛ")) != null)
					{
						string Name = element.With(e => e.Element("ПолучЮЛ")).With(e => e.Attribute("НаимОрг")).With(a => a.Value);
						return Name ?? string.Empty;
					}

					return string.Empty;
				}
				catch (Exception)
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Virtual so a derived class can send the note to another builder. Create calls this once
		/// and uses the result for participants, the XML and the signature.
		/// </summary>
		protected virtual IPackageBuilder GetOutBuilder()
		{
			return _context.OutputBuilder;
		}

		/// <summary>
		/// This implementation ignores outBuilder and appends the stored note to the
		/// "OutDocumentsList" list held in the environment data.
		/// </summary>
		protected virtual void AddConfirmToEnvironment(IDocument cfm, IPackageBuilder outBuilder)
		{
			_context.Environment.GetData<List<IDocument>>("OutDocumentsList").Add(cfm);
		}

		/// <summary>
		/// Steps run in a fixed order. The certificate and representative are resolved first, then
		/// the file-name parts, then the output participants, then the note XML and signature.
		/// After that comes the database document, and zipping comes last.
		/// </summary>
		public void Create()
		{
			IPackageBuilder inputPackageBuilder = _context.InputBuilder;
			IPackageBuilder outputPackageBuilder = GetOutBuilder();
			var packageRule = _context.Environment.PackageRule;
			// Подписание сертификатом дополнительного подписанта сведений о производимом в ГНИУ, УФНС или ФНС России действии
			if (_connection.SysDocsSignerCertificate.IsNull())
			{
				throw new ArgumentNullException("SysDocsSignerCertificate", "Не выбран сертификат дополнительного подписанта");
			}
			// Reading Thumbprint here relies on the null check just above.
			var signerCertificateThumbpint = _connection.SysDocsSignerCertificate.Thumbprint;
			SignerRole signerRole = _connection.SysDocsSignBy;

			// For a "подтверждениеДатыОтправки" transaction with a nonzero "inf:PostServerWcfPort"
			// setting, the CEO certificate and role replace the system-documents signer.
			if (_context.Environment.TransactionRule.MainDocument == "подтверждениеДатыОтправки" && _settings.GetSetting<int>("inf:PostServerWcfPort") != 0)
			{
				signerCertificateThumbpint = _connection.CeoCertificate.Thumbprint;
				signerRole = SignerRole.Ceo;
			}
			// Takes the first certificate found in the "My" store by thumbprint; an empty result
			// makes the index throw.
			X509Certificate2 cert = new CertificateSearch().Add("My", signerCertificateThumbpint, signerRole.FriendlyName()).Certificates()[0];
			// MainDocument may list several type codes separated by '|'. For example, "a|b" gives
			// ["a","b"], and the first input document of any listed type is used.
			string[] codes = _context.Environment.TransactionRule.MainDocument.Split(new[] { '|' });
			DocumentInfoXml docInfoXml = _context.InputBuilder.PackageXml.FindAnyDocumentByType(codes);

			Representative rep = null;
			// A representative is needed only when the connection is not a CEO connection. Without
			// procuration on the top document, the connection is reloaded with procuration
			// includes, and later code uses that reloaded connection.
			if (!_connection.IsCeo)
			{
				if (_topDocument.HasProcuration)
				{
					rep = Representative.GetRepresentative(_topDocument.ProcurationContent.ReadAllBytes());
				}
				else
				{
					_connection = _db.Repositories.ConnectionRepository.Reload(_connection, _db.Includes.ConnectionIncludesSet.IncludeProcuration.With(_db.Includes.ConnectionIncludesSet.LoadRoutesProcurations));
					rep = Representative.GetRepresentative(_procurationService.GetProcurationContent(_connection, _topDocument.RelatedRoute));
				}
			}

			FileNameParts docFileNameParts;
			string knownPrefix;
			// The comparison is case-insensitive through ToLower, and it uses the first route's
			// KPP with the package sender as both tax codes.
			if (docInfoXml.OriginalFileName.ToLower() == "письмо.txt")
			{
				docFileNameParts = new FileNameParts(_connection.Company.InnString, _connection.Routes.First().KppString, inputPackageBuilder.PackageXml.Sender.ID, inputPackageBuilder.PackageXml.Sender.ID, "письмо");
			}
			else if (StartsWithKnownPrefix(docInfoXml.OriginalFileName, out knownPrefix))
			{
				docFileNameParts = new FileNameParts(rep == null ? _connection.Company.InnString : rep.Inn,
					rep == null ? _connection.Routes.First().KppString : rep.Kpp,
					inputPackageBuilder.PackageXml.Sender.ID, inputPackageBuilder.PackageXml.Sender.ID, knownPrefix);
			}
			else if (inputPackageBuilder.PackageXml.Sender.Role == ParticipantRole.Tax && inputPackageBuilder.PackageXml.ExchangeTypeCode == 5)
			{
				// If the regex finds no match, knownPrefix keeps the null assigned by
				// StartsWithKnownPrefix. For "NO_NDS_7701_…" it becomes "NONDS" once the
				// underscores are removed.
				var matches = reFilePrefix.Matches(docInfoXml.OriginalFileName);
				if (matches.Count == 1)
				{
					knownPrefix = matches[0].Groups["prefix"].Value.Replace("_", "");
				}
				// First throws if no route has the sender's tax code.
				var subsystemParticipant = _connection.Routes.First(r => r.TaxCode == inputPackageBuilder.PackageXml.Sender.ID);
				docFileNameParts = new FileNameParts(rep == null ? _connection.Company.InnString : rep.Inn,
					rep == null ? subsystemParticipant.KppString : rep.Kpp,
					inputPackageBuilder.PackageXml.Sender.ID, inputPackageBuilder.PackageXml.Sender.ID, knownPrefix);
			}
			// Хак для обработки квартальных протоколов о приеме, которые приходят как напрямую, так и через Контур.
			else if (inputPackageBuilder.PackageXml.ExchangeTypeCode == 99)
			{
				docFileNameParts = new FileNameParts(_connection.Company.InnString,
					_topDocument.RelatedRoute.KppString.EmptyIfNull(), _topDocument.RelatedRoute.TaxCode, _topDocument.RelatedRoute.TaxCode, "IZ");
			}
			else
			{
				// Разбираем оригинальное имя файла, так что бы получить имя файла ответа
				docFileNameParts = FileNameParts.Parse(docInfoXml.OriginalFileName);

				if (docFileNameParts.Prefix.StartsWith("KV") || docFileNameParts.Prefix.StartsWith("IV") ||
					 docFileNameParts.Prefix.StartsWith("UU"))
				{
					// For these prefixes, a name without a tax code gets the sender as its tax
					// code. The relay tax code is kept if present, or the sender is used in its
					// place.
					if (docFileNameParts.TaxCode.IsNullEmpty())
					{
						string recipientIfns = docFileNameParts.RelayTaxCode;
						if (recipientIfns.IsNullEmpty())
							recipientIfns = inputPackageBuilder.PackageXml.Sender.ID;

						docFileNameParts = new FileNameParts(docFileNameParts.Inn, docFileNameParts.Kpp, inputPackageBuilder.PackageXml.Sender.ID, recipientIfns, docFileNameParts.Prefix);
					}
				}

				// These two prefixes always answer the package sender in both tax-code positions,
				// replacing whatever the name held.
				if (docFileNameParts.Prefix == "PDIUOTVNO" || docFileNameParts.Prefix == "PROTNONDFL2")
				{
					docFileNameParts = new FileNameParts(docFileNameParts.Inn, docFileNameParts.Kpp, 
						inputPackageBuilder.PackageXml.Sender.ID, inputPackageBuilder.PackageXml.Sender.ID, docFileNameParts.Prefix);
				}
				else
				{
					if (docInfoXml.DocumentTypeCode == 7 /*3-прибыль*/ || docInfoXml.DocumentTypeCode == 16 /*2-НДФЛ*/)
					{
						// When the parsed name has a relay INN, the relay INN, KPP and tax code
						// move into the main positions.
						if (!string.IsNullOrEmpty(docFileNameParts.RelayInn))
						{
							docFileNameParts = new FileNameParts(docFileNameParts.RelayInn, docFileNameParts.RelayKpp, docFileNameParts.TaxCode, docFileNameParts.RelayTaxCode, docFileNameParts.Prefix);
						}
					}
				}
				// Only the parsed-name branch is validated; the branches above build their parts
				// directly.
				if (!docFileNameParts.Valid())
				{
					TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_AcceptNoteGeneration, string.Format(Text.ErrCantExtractFileParts, docInfoXml.OriginalFileName), null);
				}
			}

			// A package from a special operator is answered to that operator. Otherwise the answer
			// goes to the tax office in RelayTaxCode, with the operator id attached as specOpId
			// when SOS.IsSOS accepts it.
			if (IsFromSOS())
			{
				outputPackageBuilder.SetupParticipants(
					senderRole: ParticipantRole.Abonent,
					senderId: _connection.Order693Guid,
					recipientRole: ParticipantRole.SpecOp,
					recipientId: SOS.IsSOS(_connection.OperatorId) ? _connection.OperatorId : null);
			}
			else
			{
				outputPackageBuilder.SetupParticipants(
					senderRole: ParticipantRole.Abonent,
					senderId: _connection.Order693Guid,
					recipientRole: ParticipantRole.Tax,
					recipientId: docFileNameParts.RelayTaxCode,
					specOpId: SOS.IsSOS(_connection.OperatorId) ? _connection.OperatorId : null);
			}

			AcceptNotificationXml acceptNoteXml = CreateAcceptNote(docFileNameParts, rep);

			var fileDocXml = outputPackageBuilder.AddAcceptNoteXml(acceptNoteXml);
			// The file name is the note's FileId plus ".xml", so the stored name matches the
			// FileId built by CreateFileId.
			fileDocXml.Second.Setup(packageRule.DocumentType, packageRule.DocumentTypeCode, ContentType.Xml, acceptNoteXml.FileId + ".xml");
			// The package signature always carries the Abonent role from the repository enum,
			// while the database signature below records signerRole.
			var fileDocSig = outputPackageBuilder.AddSignature(fileDocXml.Second, fileDocXml.First.ContentAsStream, cert, LANBEREL.Tax.Repository.Enums.SignerRole.Abonent);

			// Сохраняем документ в БД
			var newAccepteNote = _db.Repositories.DocumentRepository.CreateNew()
				.CreationDate(DateTime.Now)
				.ForRoute(_topDocument.RelatedRoute)
				.Done();
			newAccepteNote.Name = fileDocXml.Second.File.Name;
			newAccepteNote.OriginalName = fileDocXml.Second.OriginalFileName ?? string.Empty;
			// The description follows the first input document's type; GetDescription returns an
			// empty string for unlisted types.
			newAccepteNote.Description = GetDescription(inputPackageBuilder.PackageXml.Documents.FirstOrDefault().DocumentType);
			newAccepteNote.ContentType = DocumentContentType.AcceptNote;
			newAccepteNote.Direction = Direction.Outgoing;
			newAccepteNote.TaxDepartmentCode = _topDocument.TaxDepartmentCode;
			newAccepteNote.RelayTaxDepartmentCode = _topDocument.RelayTaxDepartmentCode;
			newAccepteNote.TopDocument = _topDocument;
			newAccepteNote.Viewed = true;
			newAccepteNote.IsWaiting = false;
			var responsiblePerson = cert.Subject.GetFioFromNameComponent();

			IDocument newAccepteNoteDb = newAccepteNote;
			var streamSign = new MemoryStream();
			var strSertificateThumprint =
				(_connection.SysDocsSignerCertificate == null) ? null : _connection.SysDocsSignerCertificate.Thumbprint.EmptyIfNull();

			// The signature entity starts with an empty stream; File2Store below fills its content
			// from the package signature file.
			ISignature signatureEntity = newAccepteNoteDb.AddSignature(streamSign, strSertificateThumprint);
			signatureEntity.Name = fileDocSig.First.Name;
			signatureEntity.IsValid = true;
			signatureEntity.SignerRole = signerRole;

			TaxTransportHelper.File2Document(_db, fileDocXml.First, newAccepteNote);
			TaxTransportHelper.File2Store(fileDocSig.First, signatureEntity.Content);

			// Упаковка и добавление в контекст
			fileDocXml.First.Zip();
			fileDocXml.Second.IsZipped = true;
			AddConfirmToEnvironment(newAccepteNote, outputPackageBuilder);
		}

		/// <summary>
		/// Returns the first listed value the name starts with, using a case-sensitive StartsWith.
		/// None of the three values begins another, so the order does not change the result.
		/// </summary>
		private bool StartsWithKnownPrefix(string originalFileName, out string knownPrefix)
		{
			knownPrefix = null;
			var defValues = new[] {"PO_IURASS", "PD_IURASS", "PO_IUOTVNO"};
			foreach (var val in defValues)
			{
				if (originalFileName.StartsWith(val))
				{
					knownPrefix = val;
					return true;
				}
			}
			return false; 
		}

		private string GetDescription(string documentType)
		{
			// For example, "письмо" gives the AcceptNote friendly name, then " (", the Letter
			// friendly name and ")". An unknown type returns an empty string, not a half-built
			// text.
			string desc = DocumentContentType.AcceptNote.FriendlyName() + " (";
			switch (documentType)
			{
				case "подтверждениеДатыОтправки":
					desc += DocumentContentType.AssignRequest.FriendlyName(); break;
				case "подтверждениеДатыПолучения":
					desc += DocumentContentType.AcceptConf.FriendlyName(); break;
				case "уведомлениеОбОтказе":
					desc += DocumentContentType.Statement.FriendlyName(); break;
				case "квитанцияОПриеме":
					desc += DocumentContentType.Confirmation.FriendlyName(); break;
				case "письмо":
					desc += DocumentContentType.Letter.FriendlyName(); break;
				case "документ":
					desc += DocumentContentType.Document.FriendlyName(); break;
				case "рассылка":
					desc += DocumentContentType.Distribution.FriendlyName(); break;
				case "протоколПриема2НДФЛ":
					desc += DocumentContentType.Declaration2NduProtocol.FriendlyName(); break;
				case "реестрПринятыхДокументов":
					desc += DocumentContentType.Reestr.FriendlyName(); break;
				case "ответ":
					desc += DocumentContentType.ResponseOnRequest.FriendlyName(); break;
				case "уведомлениеОбУточнении":
					desc += DocumentContentType.Precisation.FriendlyName(); break;
				case "извещениеОВводе":
					desc += DocumentContentType.DataEnterComplete.FriendlyName(); break;
				case "сообщениеОПроверке":
					desc += DocumentContentType.InfSoob.FriendlyName(); break;
				case "сообщениеОНесоответствиях":
					desc += DocumentContentType.ProtokolInfSoobError.FriendlyName(); break;
				case "сообщениеОбОтзывеЗаявления":
					desc += DocumentContentType.RevokeStatement.FriendlyName(); break;
				case "рассылкаСОС":
					desc += DocumentContentType.LetterSOS.FriendlyName(); break;
				default:
					return String.Empty;
			}
			return desc + ")";
		}

		private string CreateFileId(FileNameParts fnParts, Representative rep, string prefix)
		{
			// The parts are joined by underscores: the note prefix, the source prefix, the relay
			// tax code twice, INN plus KPP, today as yyyyMMdd and an upper-case GUID. For example,
			// the result takes the form "IZ_NO_NDS_<code>_<code>_<innkpp>_<yyyyMMdd>_<GUID>".
			return string.Format(@"{0}_{1}_{2:0000}_{3:0000}_{4}_{5}_{6}", prefix, fnParts.Prefix, fnParts.RelayTaxCode, fnParts.RelayTaxCode,
										GetInn(fnParts, rep) + GetKpp(fnParts, rep), DateTime.Now.ToString("yyyyMMdd"), Guid.NewGuid().ToString().ToUpper());
		}

		/// <summary>
		/// Virtual hook for the INN fallback in CreateAcceptNote; this version only calls GetInn.
		/// </summary>
		protected virtual string GetInnFromCurrentConnection(FileNameParts fnParts, Representative rep)
		{
			return GetInn(fnParts, rep);
		}

		/// <summary>
		/// NeedChangeKNDAndVersion picks an "IZ" file id, setting a KND and form version, or an
		/// "IP" file id with neither set. Then each non-special input file is listed with its
		/// signatures as Base64. Recipient, accepter and sender are filled last.
		/// </summary>
		private AcceptNotificationXml CreateAcceptNote(FileNameParts fnParts, Representative rep)
		{
			var res = new AcceptNotificationXml();
			res.ProgramVersion = _variableResources.XTaxSystem;
			res.Document.Note.DateTime = DateTime.Now;
			if (NeedChangeKNDAndVersion())
			{
				res.Document.Knd = "1167004";
				res.FormVersion = "5.02";
				res.FileId = CreateFileId(fnParts, rep, "IZ");
			}
			else
				res.FileId = CreateFileId(fnParts, rep, "IP");

		 foreach (DocumentInfoXml fileInfoXml in _context.InputBuilder.PackageXml.Documents)
		 {
			 if (!Package.IsSpecialFile(Path.GetFileNameWithoutExtension(
				 fileInfoXml.OriginalFileName.EmptyIfNull()))) // не добавляем щит всякий в ответ
			 {
			 FileWithSignaturesXml file = new FileWithSignaturesXml();
			 file.FileName = Path.GetFileNameWithoutExtension(fileInfoXml.OriginalFileName.EmptyIfNull());
			 foreach (SignatureInfoXml sigInfoXml in fileInfoXml.Signatures)
					{
						// Each signature is looked up in the input package by the name recorded in
						// the package XML.
						PackageFile sigFile = _context.InputBuilder.Package[sigInfoXml.Name];
						file.Signatures.Add(FileConvert.ToBase64String(sigFile.ContentAsArray));
					}
			 res.Document.Note.Files.Add(file);
			 }
		 }

			// Accepter and recipient both take the connection's Order693Guid as their e-mail.
			res.Document.Accepter.Email = res.Document.Recipient.Email = _connection.Order693Guid;
			// GetInnFromCurrentConnection is evaluated as an argument even when an earlier source
			// already supplies the INN.
			string innRRO = RecipientParty.Inn.Or(InnRecepient).Or(GetInnFromCurrentConnection(fnParts, rep));
			// A 12-character INN takes the person branch. Its name comes from the recipient's FIO
			// when IsFioValid holds, and otherwise from the subject of the system-documents signer
			// certificate.
			if (innRRO.Length == 12)
			{
				string innRecepientName = RecipientParty.IsFioValid()
					? string.Format("{0} {1} {2}", RecipientParty.LastName, RecipientParty.FirstName, RecipientParty.MiddleName).Trim()
					: new CertificateSearch().Add("My", _connection.SysDocsSignerCertificate.Thumbprint, _connection.SysDocsSignBy.FriendlyName()).Certificates()[0]
						 .Subject.GetFioFromNameComponent();
				res.Document.Recipient.Person = CreatePersonParty(innRRO, innRecepientName);
				res.Document.Accepter.Person = CreatePersonParty(innRRO, innRecepientName);
			}
			else
			{
				string kpp = GetKpp(fnParts, rep);
				// The organisation name falls back in turn through the reply recipient, the top
				// document, the representative and the connection's legal name.
				string name = RecipientParty.OrgName.Or(NameRecepient).Or(rep == null ? null : rep.Name).Or(_connection.LegalName);
				res.Document.Recipient.Organization = CreateOrgParty(name, innRRO, kpp);
				res.Document.Accepter.Organization = CreateOrgParty(name, innRRO, kpp);
			}

			// For special-operator packages, the sender is that operator with its name from
			// GetSpecOpName. Otherwise the relay tax code fills both the sender e-mail and the tax
			// code.
			if (IsFromSOS())
			{
				res.Document.Sender.SpecOp = new SpecOpPaticipantXml();
				res.Document.Sender.Email = _connection.OperatorId;
				res.Document.Sender.SpecOp.ID = _connection.OperatorId;
				res.Document.Sender.SpecOp.Name = this.GetSpecOpName();
			}
			else
			{
				res.Document.Sender.Email = res.Document.Sender.TaxCode = fnParts.RelayTaxCode;
			}

			return res;
		}

		/// <summary>
		/// Falls back to the representative's INN, or the company INN, when the file name gives an
		/// INN made only of zeros or an empty one.
		/// </summary>
		private string GetInn(FileNameParts fnParts, Representative rep)
		{
			string ret = fnParts.Inn;
			if (IsInnNotExist(ret))
			{
				ret = rep != null ? rep.Inn : _connection.Company.InnString;
			}
		 return ret;
		}

		/// <summary>
		/// Strips every '0' and reports "not present" when nothing is left. For example,
		/// "0000000000" gives "" and true, and "7701000000" gives false.
		/// </summary>
		protected bool IsInnNotExist(string inn)
		{
		 string val = inn.Replace("0", "");
		 return val.IsNullEmpty() ? true : false;
		}

		/// <summary>
		/// The KPP comes from the reply recipient first, then the top document. After those it uses
		/// the file-name KPP, which is replaced only when the INN is 10 characters and that KPP is
		/// all zeros or empty. For example, "000000000" is replaced by the representative's KPP, or
		/// by the KPP of the route matching the tax code, or of the first route.
		/// </summary>
		private string GetKpp(FileNameParts fnParts, Representative rep)
		{
			if (!string.IsNullOrEmpty(RecipientParty.Kpp))
				return RecipientParty.Kpp;
			if (!string.IsNullOrEmpty(KppRecepient))
				return KppRecepient;
			string ret = fnParts.Kpp;
			if (GetInn(fnParts, rep).Length == 10 && ret.Replace("0", "").IsNullEmpty())
			{
				if (rep != null)
				{
					ret = rep.Kpp;
				}
				else
				{
					ITaxRoute route = _connection.Routes.FirstOrDefault(k => k.TaxCode == fnParts.TaxCode);
					if (route == null)
						route = _connection.Routes.FirstOrDefault();
					if (route != null)
					{
						ret = route.KppString;
					}
				}
			}
		 return ret;
		}

		private PersonParticipantXml CreatePersonParty(string inn, string fio)
		{
			// FioEntity splits the full name. The middle name goes through NullOnEmptyOrOneOf with
			// "-", so a placeholder dash is not written as a middle name.
			var fioE = new FioEntity(fio);
			return new PersonParticipantXml
				{
					Inn = inn,
					Fio = new FioXml
						{
							FirstName = fioE.Имя,
							LastName = fioE.Фамилия,
							MiddleName = fioE.Отчество.NullOnEmptyOrOneOf("-"),
						}
				};
		}

		private OrganizationParticipantXml CreateOrgParty(string name, string inn, string kpp)
		{
			return new OrganizationParticipantXml { Name = name, Inn = inn, Kpp = kpp }; ;
		}

		/// <summary>
		/// Checks only the sender role of the input package; a missing sender counts as not from a
		/// special operator.
		/// </summary>
		private bool IsFromSOS()
		{
			var packageXml = _context.InputBuilder.PackageXml;
			return packageXml.Sender != null && packageXml.Sender.Role == ParticipantRole.SpecOp;
		}

		/// <summary>
		/// Any one of the transport facade check or the top document's type flags is enough to
		/// switch CreateAcceptNote to the "IZ" file id with its KND and form version.
		/// </summary>
		private bool NeedChangeKNDAndVersion()
		{
			return _transportFacade.IsDocumentSendInProvisionOfCertainDocuments(_topDocument) || _topDocument.IsStatement || _topDocument.IsDocument || _topDocument.IsBankToGniNote ||
			       _topDocument.IsInfSoob || _topDocument.IsXmlQuery || _topDocument.IsInfoRequest || _topDocument.IsLetterOrDistribution || _topDocument.IsDeclaration || _topDocument.IsComplaint ||
			       _topDocument.Is2Ndfl;
		}
	}
}
