/*
 * Wraps a document that is already in the store as document info. The fullest constructor saves
 * the document's file through the file service into a new temporary folder, which gives the
 * inherited content stream a path to read; the shorter constructors leave the path unset.
 * CreateDocument hands back the wrapped document rather than building one, and registers it with
 * the transaction when one is given. The finalizer deletes the temporary file, while Dispose
 * releases only the POPD result.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities
{
	using System;
	using System.IO;
	using System.Linq;
	using LANBEREL.Pfr.DAL;
	using LANBEREL.Pfr.DAL.Entities;
	using LANBEREL.Pfr.LogicLayer.Services;
	using LANBEREL.Pfr.Repository.Enums;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using LANBEREL.Resources.Pfr;
	using LANBEREL.Pfr.FormInfrastructure.Talmetra;
	using LANBEREL.Pfr.DAL.Enums;
	using LANBEREL.Pfr.LogicLayer.Entities.Documentinfo;

	internal class DocumentInfoAdapter : ContentDocumentInfo, IDocumentInfo
	{
		private IDocument _document;

		public IFileService<IDocument> DocumentFileService { get; set; }
		public DocumentInfoAdapter(IFileService<IDocument> docFileService)
		{
			this.DocumentFileService = docFileService;
		}

		public DocumentInfoAdapter(IDocument doc, PFRDocumentType pfrType, IFileService<IDocument> docFileService)
			: this(docFileService)
		{
			this._document = doc;
			this.PFRDocumentType = pfrType;
			this.OriginalFileName = Path.GetFileName(doc.FileName);
			this.ContentType = Repository.Enums.ContentType.File;
			this.Signatures = new SignerRole[0];
			// -1 means not checked: both ResultUI properties test for exactly -1, and
			// HasCheckXMLWarningsOrErrors counts only positive values.
			this.CheckErrorNumber = -1;
			this.PFRErrorNumber = -1;
			// This is null when the document has no signatures.
			this.PFRSignature = doc.Signatures.FirstOrDefault();
		}

		public DocumentInfoAdapter(IDocument doc, PFRDocumentType pfrType, bool? rsvZeroCalculated, IFileService<IDocument> docFileService, string periodCode)
			: this(doc, pfrType, docFileService)
		{
			this.RsvZeroCalculated = rsvZeroCalculated;
			this.PeriodCode = periodCode;
			// The temporary file is placed in its own new folder and named after the document file
			// name; SaveToFile may return a different path, which is then kept.
			this._filePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), Path.GetFileName(doc.FileName));
			// The GUID folder does not exist yet, so it must be created before SaveToFile writes
			// into it.
			Directory.CreateDirectory(Path.GetDirectoryName(this._filePath));
			this._filePath = this.DocumentFileService.SaveToFile(this._document, Path.GetDirectoryName(this._filePath), Path.GetFileName(this._filePath));
		}

		~DocumentInfoAdapter()
		{
			// If _filePath was never set, File.Exists returns false and nothing is deleted.
			if (File.Exists(_filePath))
				File.Delete(_filePath);
		}

		#region Implementation of IDocumentSource

		public string OriginalFileName { get; set; }
		public SignerRole[] Signatures { get; set; }
		public string Year { get; set; }
		public DocumentType? Type { get; set; }
		public string RegNumber { get; set; }
		public PFRDocumentType PFRDocumentType { get; private set; }
		public bool Correction { get; set; }
		public string CorrectionNumber { get; set; }
		public bool? RsvZeroCalculated { get; private set; }
		public string PeriodCode { get; }

		public bool IsDocumentInStore
		{
			// This is always true, in contrast to InMemoryInfoAdapter, because the document
			// already exists in the store.
			get { return true; }
		}

		public IDocument CreateDocument(IPfrDalFacade db, ITransaction transaction, IConnection conection)
		{
			// db and connection are ignored here; with a null transaction the document is returned
			// without being registered.
			if (transaction != null)
			{
				transaction.AddDocument(_document);
			}
			return _document;
		}

		public ISignature PFRSignature { get; set; }

		public string DocumentTypeDescription
		{
			get
			{
				return this.PFRDocumentType.FriendlyName();
			}
		}

		public bool HasCheckXMLWarningsOrErrors
		{
			get
			{
				return this.CheckErrorNumber > 0 || this.CheckWarningNumber > 0;
			}
		}

		#endregion

		public string FilePath
		{
			get { return this._filePath; }
		}

		public ScanResultEnum ScanResult { get; set; }

		public long CheckErrorNumber { get; set; }

		public long CheckWarningNumber { get; set; }

		public string CheckLogPath { get; set; }

		/// <summary>
		/// Example: 2 errors and 5 warnings format TxtErrorWarning with 2 and 5, while -1 selects
		/// the not-checked text.
		/// </summary>
		public string CheckXMLResultUI =>
			CheckErrorNumber == -1
				? String.Format(Text.TxtNotChecked)
				: String.Format(Text.TxtErrorWarning, CheckErrorNumber, CheckWarningNumber);

		public long PFRErrorNumber { get; set; }

		public long PFRWarningNumber { get; set; }

		public string PFRLogPath { get; set; }

		public string CheckXMLPfrResultUI =>
			PFRErrorNumber == -1
				? String.Format(Text.TxtNotChecked)
				: String.Format(Text.TxtErrorWarning, PFRErrorNumber, PFRWarningNumber);

		public ContentType? ContentType { get; set; }

		public POPDTalmetraResult POPDResult{ get; set; }

		public RetroConvertionState? RetroConvertionState{get;set;}

		/// <summary>
		/// The temporary file is left for the finalizer to delete.
		/// </summary>
		public void Dispose()
		{
			POPDResult?.Dispose();
		}
	}
}
