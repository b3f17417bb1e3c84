/*
 * Holds a document that exists only as bytes until it is stored. The constructor writes the bytes
 * to a temporary file in a new GUID-named folder, and the inherited content stream reads that
 * file. CreateDocument builds a new repository document and fills it from these properties. The
 * finalizer removes the file and its folder. Both check counters start at -1, meaning not checked.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities
{
	using System;
	using System.IO;
	using LANBEREL.Pfr.DAL;
	using LANBEREL.Pfr.DAL.Entities;
	using LANBEREL.Pfr.Repository.Enums;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.Extensions.EnumExtensions;
	using LANBEREL.Resources.Pfr;
	using LANBEREL.Pfr.FormInfrastructure.Talmetra;
	using LANBEREL.Pfr.DAL.Enums;
	using LANBEREL.Pfr.LogicLayer.Entities.Documentinfo;

	internal class InMemoryInfoAdapter : ContentDocumentInfo, IDocumentInfo
	{
		public string OriginalFileName { get; set; }
		public SignerRole[] Signatures { get; set; }
		public string Year { get; set; }
		public DocumentType? Type { get; set; }
		public string RegNumber { get; set; }
		public PFRDocumentType PFRDocumentType { get; private set; }
		public bool Correction { get; set; }
		public string CorrectionNumber { get; set; }
		public bool? RsvZeroCalculated { get; private set; }
		public ISignature PFRSignature { get; set; }
		public ContentType? ContentType { get; set; }
		public RetroConvertionState? RetroConvertionState { get; set; }
		public string PeriodCode { get; }

		#region Constructor

		public InMemoryInfoAdapter(byte[] content, PFRDocumentType pfrType, bool? rsvZeroCalculated, string year,
			string regNumber, bool correction, string originalFileName, string periodCode)
		{
			this.RsvZeroCalculated = rsvZeroCalculated;
			this.OriginalFileName = originalFileName;
			this.Year = year;
			this.RegNumber = regNumber;
			this.Correction = correction;
			this.PFRDocumentType = pfrType;
			this.ContentType = Repository.Enums.ContentType.InMemory;
			this.Signatures = new SignerRole[0];
			this.CheckErrorNumber = -1;
			this.PFRErrorNumber = -1;
			this.PeriodCode = periodCode;
			// Path.GetFileName keeps only the name part of originalFileName, so the file is always
			// written directly in its own folder under the temp folder.
			string tempDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(tempDir);
			// Example: an originalFileName of reports\a.xml is written as a.xml inside the new
			// GUID folder.
			_filePath = Path.Combine(tempDir, Path.GetFileName(originalFileName));


			using (FileStream fileStream = File.Create(_filePath))
			using (MemoryStream memoryStream = new MemoryStream(content))
			{
				// The using blocks close both streams, so the file is complete before
				// DocumentContent reads it.
				memoryStream.StreamCopyTo(fileStream);
			}
		}

		~InMemoryInfoAdapter()
		{
			if (File.Exists(_filePath))
				File.Delete(_filePath);
			// The folder is deleted recursively, which also removes any other files placed in it.
			string tempDir = Path.GetDirectoryName(_filePath);
			if (Directory.Exists(tempDir))
				Directory.Delete(tempDir, true);
		}

		#endregion

		public string CheckXMLResultUI =>
			CheckErrorNumber == -1
				? String.Format(Text.TxtNotChecked)
				: String.Format(Text.TxtErrorWarning, CheckErrorNumber, CheckWarningNumber);

		public string CheckXMLPfrResultUI =>
			PFRErrorNumber == -1
				? String.Format(Text.TxtNotChecked)
				: String.Format(Text.TxtErrorWarning, PFRErrorNumber, PFRWarningNumber);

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

		public bool IsDocumentInStore
		{
			get { return false; }
		}

		public IDocument CreateDocument(IPfrDalFacade db, ITransaction transaction, IConnection connection)
		{
			// A new document of the report type, with version 0 and the current UTC time, is
			// created for the given connection. db is dereferenced here, so it must not be null,
			// unlike in DocumentInfoAdapter where it is ignored.
			IDocument doc = db.Repositories.DocumentRepository.CreateNew().ForConnection(connection)
				.SetTypeAndVersion(this.PFRDocumentType, 0).CreationDate(DateTime.UtcNow).Done();

			if (transaction != null)
			{
				transaction.AddDocument(doc);
			}
			doc.FileName = OriginalFileName;
			// The constructor always sets InMemory, so the default branch runs only if ContentType
			// was later set to null.
			if (this.ContentType.HasValue)
				doc.ContentType = this.ContentType.Value;
			else
				doc.ContentType = default(Repository.Enums.ContentType);
			// An unset Type stores the document as Primary.
			doc.ExchangeDocType = this.Type ?? DocumentType.Primary;
			// Only PFRSignature is attached; the Signatures role array is not copied to the
			// document.
			if (PFRSignature != null)
				doc.AddSignature(PFRSignature);
			return doc;
		}

		public string FilePath
		{
			get { return _filePath; }
		}

		public long CheckErrorNumber { get; set; }

		public long CheckWarningNumber { get; set; }

		public string CheckLogPath { get; set; }


		public long PFRErrorNumber { get; set; }

		public long PFRWarningNumber { get; set; }

		public string PFRLogPath { get; set; }

		public POPDTalmetraResult POPDResult { get; set; }

		/// <summary>
		/// Only the POPD result is released; the temporary file and folder are left for the
		/// finalizer.
		/// </summary>
		public void Dispose()
		{
			POPDResult?.Dispose();
		}

		public ScanResultEnum ScanResult { get; set; }
	}
}
