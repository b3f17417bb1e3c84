/*
 * Chooses the document info implementation by the kind of source: file paths become PFRFile
 * objects, stored documents become DocumentInfoAdapter objects that copy the stored file to a
 * temporary folder, and raw bytes become InMemoryInfoAdapter objects. Report metadata such as
 * year, registration number and correction data is set by object initializers after construction,
 * so the constructors never see those values.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities
{
	using LANBEREL.Pfr.DAL.Entities;
	using LANBEREL.Pfr.LogicLayer.Services;
	using LANBEREL.Pfr.Repository.Enums;

	public class DocumentInfoFactory : IDocumentInfoFactory
	{
		/// <summary>
		/// This service is passed to every DocumentInfoAdapter; the PFRFile and byte-array
		/// overloads do not use it.
		/// </summary>
		private readonly IFileService<IDocument> _documentFileService;
		public DocumentInfoFactory(IFileService<IDocument> documentFileService)
		{
			_documentFileService = documentFileService;
		}
		public IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType, bool? rsvZeroCalculated, string year,
			string regNumber, bool correction, string correctionNumber, decimal formatVersion, string periodCode)
		{
			return new PFRFile(filePath, pfrType, rsvZeroCalculated, periodCode)
			{
				Year = year,
				RegNumber = regNumber,
				Correction = correction,
				CorrectionNumber = correctionNumber,
				FormatVersion = formatVersion
			};
		}
		public IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType)
		{
			return new PFRFile(filePath, pfrType);
		}

		/// <summary>
		/// Stored document without report metadata (attachments, protocols).
		/// </summary>
		public IDocumentInfo CreateDocumentInfo(IDocument document, PFRDocumentType pfrType)
		{
			// This passes null for rsvZeroCalculated and periodCode but still goes through the
			// five-argument constructor, so the document file is saved to a temporary folder.
			return new DocumentInfoAdapter(document, pfrType, null, _documentFileService, null);
		}

		public IDocumentInfo CreateDocumentInfo(string filePath, PFRDocumentType pfrType, string originalFileName, ContentType contentType)
		{
			return new PFRFile(filePath, pfrType, originalFileName, contentType);
		}

		public IDocumentInfo CreateDocumentInfo(IDocument document, PFRDocumentType pfrType, bool? rsvZeroCalculated, string year,
			string regNumber, bool correction, string correctionNumber, string periodCode)
		{
			return new DocumentInfoAdapter(document, pfrType, rsvZeroCalculated, _documentFileService, periodCode)
			{
				Year = year,
				RegNumber = regNumber,
				Correction = correction,
				CorrectionNumber = correctionNumber
			};
		}

		/// <summary>
		/// Writes the bytes to a temporary file named after originalFileName, in a folder of its
		/// own, so two documents with the same name do not share the path.
		/// </summary>
		public IDocumentInfo CreateDocumentInfo(byte[] documentContent, PFRDocumentType pfrType, bool? rsvZeroCalculated, string Year,
			string RegNumber, string originalFileName, bool Correction, string correctionNumber, string periodCode)
		{
			// Correction, year and registration number go through the constructor, and only
			// CorrectionNumber is set afterwards.
			return new InMemoryInfoAdapter(documentContent, pfrType, rsvZeroCalculated, Year, RegNumber, Correction, originalFileName, periodCode)
			{
				CorrectionNumber = correctionNumber
			};
		}
	}
}
