/*
 * Validates one incoming report, given as a file path or a stream, and exposes the extracted
 * header values through its own properties. The constructors first run a StreamHandler, which
 * fills DocType and Year and, only if it succeeded, the XDocument. Validate then dispatches on
 * DocType to a type-specific document handler. That handler writes errors into the shared
 * ListErrors and, on success, sets the year, quarter, registration number, version and form type.
 * A signed stream, or any error recorded earlier, stops this second stage, so callers get the same
 * object back holding only the stream-level results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANBEREL.Pribevio.DAL;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.LogicLayer.Services;
using LANBEREL.Pribevio.Repository.Enums;
using System.Xml.Linq;
using LANBEREL.UnitOfWork;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
	internal sealed class InternalValidationController : IValidationDocumentResult, IValidationInfo
	{
		#region Fields

		private bool _isStreamSigned;
		private IPribevioFormInfoFacade _infoFacade;
		private IFormSchemasFacade _schemaFacade;
		private IDocumentFormDetector _documentFormDetector;
		private readonly IPribevioUoWService _uowService;
		private readonly IPribevioDalFacade _dalFacade;
		private string _fileName;
		private Func<IEnumerable<IConnection>, IConnection> _chooseConnectionFunc;
		#endregion

		#region Properties

		public XDocument Document { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Init(bool) runs first, so ListErrors exists before any StreamHandler receives it, and
		/// Year and Quart start as empty strings rather than null.
		/// </summary>
		private InternalValidationController(IPribevioFormInfoFacade infoFacade, bool isStreamSigned, IFormSchemasFacade schemaFacade, IDocumentFormDetector documentFormDetector,
			IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
		{
			Init(isStreamSigned);
			_infoFacade = infoFacade;
			_schemaFacade = schemaFacade;
			_documentFormDetector = documentFormDetector;
			_uowService = uowService;
			_dalFacade = dalFacade;
		}

		public InternalValidationController(string filePath, IPribevioFormInfoFacade infoFacade, IFormSchemasFacade schemaFacade, IDocumentFormDetector documentFormDetector,
			IPribevioUoWService uowService, IPribevioDalFacade dalFacade, Func<IEnumerable<IConnection>, IConnection> chooseConnectionFunc)
			: this(infoFacade: infoFacade, isStreamSigned: false, schemaFacade: schemaFacade, documentFormDetector: documentFormDetector,
					uowService: uowService, dalFacade: dalFacade)
		{
			// The file is opened read-only and closed when the constructor ends, so the XDocument
			// has to be loaded by then; only this constructor sets the connection chooser used for
			// proactive forms.
			using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
			{
				var streamHandler = new StreamHandler(ListErrors, fileStream, false, Path.GetFileName(filePath), documentFormDetector);
				bool validationSucceded = streamHandler.Validate();
				Init(streamHandler: streamHandler, haveDoc: validationSucceded);
				_chooseConnectionFunc = chooseConnectionFunc;
			}
		}

		public InternalValidationController(Stream dataStream, bool isStreamSigned, string originalFileName, IPribevioFormInfoFacade infoFacade, IFormSchemasFacade schemaFacade,
			IDocumentFormDetector documentFormDetector, IPribevioUoWService uowService, IPribevioDalFacade dalFacade)
			: this(infoFacade: infoFacade, isStreamSigned: isStreamSigned, schemaFacade: schemaFacade, documentFormDetector: documentFormDetector,
					uowService: uowService, dalFacade: dalFacade)
		{
			var streamHandler = new StreamHandler(ListErrors, dataStream, isStreamSigned, originalFileName, documentFormDetector);
			bool validationSucceded = streamHandler.Validate();
			// A signed stream never gets a Document, even when StreamHandler accepted it, which
			// matches NeedContinueValidation skipping signed input.
			Init(streamHandler: streamHandler, haveDoc: validationSucceded && !isStreamSigned);
		}

		#endregion

		#region Public methods

		private void Init(bool isStreamSigned)
		{
			_isStreamSigned = isStreamSigned;
			ListErrors = new List<Exception>();
			Year = Quart = string.Empty;
		}

		private void Init(StreamHandler streamHandler, bool haveDoc)
		{
			DocType = streamHandler.DocType;
			// Overwrites the empty Year from Init(bool) with the stream-level year; the
			// type-specific handlers may replace it again.
			Year = streamHandler.Year.ToString();
			_fileName = streamHandler.FileName;
			if (haveDoc)
			{
				Document = streamHandler.GetXDocument();
			}
		}

		/// <summary>
		/// Always returns this object; callers read the outcome from ListErrors and the header
		/// properties, not from an exception.
		/// </summary>
		public IValidationDocumentResult Validate()
		{
			if (NeedContinueValidation())
			{
				ContinueValidation();
			}
			return this;
		}

		private void ContinueValidation()
		{
			ValidateRequirementsForDocument();
		}

		private void ValidateRequirementsForDocument()
		{
			// Only the types accepted by NeedContinueValidation arrive here, and the five
			// proactive form types share one path that reads nothing from the XML.
			switch (DocType)
			{
				case DocumentType.Pribevio4:
					Validate4Pribevio();
					break;
				case DocumentType.RegistryInfo:
					ValidateRegistryInfo();
					break;
				case DocumentType.POVED:
					ValidatePoved();
					break;
				case DocumentType.IncentivePayments:
					ValidateIncentivePayments();
					break;
				case DocumentType.FormClarificationRequest:
				case DocumentType.FormProactivePayout:
				case DocumentType.FormProactiveRejectedPaymentOrder:
				case DocumentType.FormProactiveCancellation:
				case DocumentType.FormClarificationExplanation:
					ValidateProactivePayments();
					break;
			}
		}

		private void Validate4Pribevio()
		{
			var documentHandler = new Pribevio4DocumentHandler(ListErrors, Document, _infoFacade, _schemaFacade);
			bool isDocumentCorrect = documentHandler.Validate();
			// On a failed check the handler has already added its errors to ListErrors, and the
			// header properties keep their earlier values.
			if (!isDocumentCorrect)
				return;
			Quart = documentHandler.GetQuart();
			Year = documentHandler.GetYear();
			CorrectionNumber = documentHandler.GetCorrectionNumber();
			RegNum = documentHandler.GetRegNum();
			Version = documentHandler.GetDocVersion();
			RegDate = documentHandler.GetRegDate();
			FormType = Repository.Enums.FormType.Pribevio4;
		}

		private void ValidateRegistryInfo()
		{
			var documentHandler = new RegistryInfoDocumentHandler(ListErrors, Document);
			bool isDocumentCorrect = documentHandler.Validate();
			if (!isDocumentCorrect)
				return;
			Year = documentHandler.GetYear();
			RegNum = documentHandler.GetRegNum();
			Version = documentHandler.GetDocVersion();
			RegDate = documentHandler.GetRegDate();
			// Unlike the other handlers, the form type here is read from the document itself.
			FormType = documentHandler.GetFormType();
		}

		private void ValidatePoved()
		{
			var documentHandler = new PovedDocumentHandler(ListErrors, Document);
			bool isDocumentCorrect = documentHandler.Validate();
			if (!isDocumentCorrect)
				return;
			Year = documentHandler.GetYear();
			RegNum = documentHandler.GetRegNum();
			Version = documentHandler.GetDocVersion();
			FormType = Repository.Enums.FormType.POVED;
			Quart = documentHandler.GetQuart();
		}

		private void ValidateIncentivePayments()
		{
			var documentHandler = new IncentivePaymentsDocumentHandler(ListErrors, Document);
			bool isDocumentCorrect = documentHandler.Validate();
			if (!isDocumentCorrect)
				return;
			Year = documentHandler.GetYear();
			RegNum = documentHandler.GetRegNum();
			Version = documentHandler.GetDocVersion();
			FormType = Repository.Enums.FormType.IncentivePayments;
			Quart = documentHandler.GetQuart();
		}

		private void ValidateProactivePayments()
		{
			// The connection query runs inside a unit-of-work scope, which is disposed once the
			// registration number has been read.
			using (_uowService.GetScope())
			{
				var connections = _dalFacade.Repositories.ConnectionRepository.Query(
					new PribevioConnectionQueryParam { IsAvailable = true, ForArchiveCompany = false });
				// Only available connections not belonging to archived companies are offered to
				// the chooser; when no chooser was given, as with the stream constructor, the
				// null-conditional leaves RegNum null.
				RegNum = _chooseConnectionFunc?.Invoke(connections).RegNumber;
				Version = "1.00";
			}
			// Maps each proactive DocType to the FormType of the same name.
			switch (DocType)
			{
				case DocumentType.FormProactivePayoutWithClarification:
				case DocumentType.FormProactiveRejectedPaymentOrderWithClarification:
				case DocumentType.FormProactiveCancellationWithClarification:
					break;
				case DocumentType.FormClarificationRequest:
					FormType = Repository.Enums.FormType.FormClarificationRequest;
					break;
				case DocumentType.FormProactivePayout:
					FormType = Repository.Enums.FormType.FormProactivePayout;
					break;
				case DocumentType.FormProactiveRejectedPaymentOrder:
					FormType = Repository.Enums.FormType.FormProactiveRejectedPaymentOrder;
					break;
				case DocumentType.FormProactiveCancellation:
					FormType = Repository.Enums.FormType.FormProactiveCancellation;
					break;
				case DocumentType.FormClarificationExplanation:
					FormType = Repository.Enums.FormType.FormClarificationExplanation;
					break;
			}
		}

		private bool NeedContinueValidation()
		{
			// Continues only for unsigned input with no errors so far and a DocType that has a
			// handler; a null DocType fails every comparison, so an unrecognised document stops
			// here.
			return (!_isStreamSigned && ListErrors.Count == 0
				&& (DocType == DocumentType.Pribevio4 || DocType == DocumentType.RegistryInfo || DocType == DocumentType.POVED
						|| DocType == DocumentType.FormClarificationRequest || DocType == DocumentType.FormProactivePayout
						|| DocType == DocumentType.FormProactiveRejectedPaymentOrder || DocType == DocumentType.FormProactiveCancellation
						|| DocType == DocumentType.FormClarificationExplanation || DocType == DocumentType.IncentivePayments));
		}

		#endregion

		#region Implementation IValidationDocumentResult

		public IList<Exception> ListErrors { get; set; }

		public string Year { get; set; }

		public string Quart { get; set; }

		public string RegNum { get; set; }

		public string Version { get; set; }

		public string RegDate { get; set; }

		public string CorrectionNumber { get; set; }

		public DocumentType? DocType { get; set; }

		public FormType? FormType { get; set; }

		#endregion
	}
}
