/*
 * Exports stored tax documents into the folder at _filePath, either through the document exporter
 * when _isXml is set or as PDF printouts otherwise. InnerRun first collects document identifiers
 * inside one unit-of-work scope: top-level, non-waiting documents filtered by the optional
 * connection, routes, KND and date range, then, if content types were given, the related documents
 * of those types, plus the top-level ones themselves when _needMain is set. It then exports the
 * identifiers one by one, and ExportPrint opens a separate scope for each PDF.
 */
namespace LANBEREL.Tax.Module.Activities
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using LANBEREL.Infrastructure.Interface.DocumentExport;
	using Microsoft.Practices.Prism.Events;
	using LANBEREL.PrintDocuments;
	using LANBEREL.PrintDocuments.PDFService;
	using LANBEREL.Repository.Activities;
	using LANBEREL.Repository.DAL.Entities;
	using LANBEREL.Repository.Enums;
	using LANBEREL.Repository.ProgressReport;
	using LANBEREL.Tax.DAL;
	using LANBEREL.Tax.DAL.Entities;
	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.Tax.DAL.Services;
	using LANBEREL.Tax.FormInfrastructure.Forms;
	using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
	using LANBEREL.Tax.LogicLayer;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments;
	using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Utility;
	using LANBEREL.Tax.Module.Events;
	using LANBEREL.Utility.Collections;
	using LANBEREL.Utility.Common;
	using LANBEREL.Utility.Extensions;
	using LANBEREL.Utility.IO;
	using LANBEREL.UnitOfWork;

	/// <summary>
	/// An instance keeps one export's settings; _exportedPdfNames lives as long as the instance, so
	/// running the same instance again still treats names from the earlier run as taken.
	/// </summary>
	public sealed class UnloadDocumentsActivity : Activity
	{
		/// <summary>The knd.</summary>
		private readonly string _knd;

		/// <summary>The connection.</summary>
		private readonly IConnection _connection;

		/// <summary>The routes.</summary>
		private readonly IEnumerable<ITaxRoute> _routes;

		/// <summary>The start.</summary>
		private readonly DateTime? _start;

		/// <summary>The end.</summary>
		private readonly DateTime? _end;

		/// <summary>The doc type.</summary>
		private readonly List<DocumentContentType> _docType;

		/// <summary>The need main.</summary>
		private readonly bool _needMain;

		/// <summary>The dal facade.</summary>
		private readonly ITaxDalFacade _dalFacade;

		/// <summary>The uow service.</summary>
		private readonly ITaxUoWService _uowService;

		/// <summary>The tax document exporter.</summary>
		private readonly ITaxDocumentExporter _taxDocumentExporter;

		/// <summary>The file path.</summary>
		private readonly string _filePath;

		/// <summary>The is xml.</summary>
		private readonly bool _isXml;

		/// <summary>The schemas facade.</summary>
		private readonly IFormSchemasFacade _schemasFacade;

		/// <summary>The print facade.</summary>
		private readonly ITaxPrintFacade _printFacade;

		/// <summary>
		/// The _params factory.
		/// </summary>
		private readonly IDocumentParamsCatalogFactory _paramsFactory;

		/// <summary>The file service.</summary>
		private readonly IFileService _fileService;

		/// <summary>The progress.</summary>
		private IProgressReport _progress;

		/// <summary>The PDF file names already written by this export.</summary>
		private readonly HashSet<string> _exportedPdfNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		/// <summary>Initializes a new instance of the <see cref="UnloadDocumentsActivity"/> class.</summary>
		/// <param name="connection">The connection.</param>
		/// <param name="routes">The routes.</param>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <param name="docType">The doc type.</param>
		/// <param name="needMain">The need main.</param>
		/// <param name="knd">The knd.</param>
		/// <param name="dalFacade">The dal facade.</param>
		/// <param name="uowService">The uow service.</param>
		/// <param name="taxDocumentExporter">The tax document exporter.</param>
		/// <param name="filePath">The file path.</param>
		/// <param name="isXml">The is xml.</param>
		/// <param name="schemasFacade">The schemas Facade.</param>
		/// <param name="printFacade">The print facade.</param>
		/// <param name="paramsFactory"></param>
		/// <param name="fileService">The file service.</param>
		public UnloadDocumentsActivity(IConnection connection, IEnumerable<ITaxRoute> routes, DateTime? start, DateTime? end, List<DocumentContentType> docType, bool needMain, string knd, ITaxDalFacade dalFacade, ITaxUoWService uowService, ITaxDocumentExporter taxDocumentExporter, string filePath, bool isXml, IFormSchemasFacade schemasFacade, ITaxPrintFacade printFacade, IDocumentParamsCatalogFactory paramsFactory, IFileService fileService)
		{
			this._start = start;
			this._end = end;
			this._docType = docType;
			this._needMain = needMain;
			this._dalFacade = dalFacade;
			this._uowService = uowService;
			this._taxDocumentExporter = taxDocumentExporter;
			this._filePath = filePath;
			this._isXml = isXml;
			this._schemasFacade = schemasFacade;
			this._printFacade = printFacade;
			_paramsFactory = paramsFactory;
			this._fileService = fileService;
			this._connection = connection;
			this._routes = routes;
			this._knd = knd;
		}

		/// <summary>Inner run.</summary>
		/// <param name="progress">The progress.</param>
		protected override void InnerRun(IProgressReport progress)
		{
			this._progress = progress;
			this._progress.ReportProgress("Экспорт документов");

			try
			{
				var documents = new List<string>();

				progress.ReportProgress("Поиск документов в базе");

				int documentCount;
				using (this._uowService.GetScope())
				{
					var repo = this._dalFacade.Repositories.DocumentRepository;
					var requestForAggregation = new TaxDocumentQueryParam()
					{
						IsTopDocument = true,
						IsWaiting = false
					};

					// A null connection, route list, KND or date leaves that criterion unset, so
					// the query is not narrowed by it.
					if (this._connection != null)
					{
						requestForAggregation.RelatedConnectionsIdentifiers = new List<string> { this._connection.Identifier.ToString() };
					}

					if (this._routes != null)
					{
						requestForAggregation.ByTaxRoutesIdentifiers = this._routes.Select(t => t.Identifier).ToArray();
					}

					if (this._knd != null)
					{
						requestForAggregation.KndCollection = new[] { this._knd };
					}

					// Both date bounds are strict, so a document dated exactly at _start or _end
					// is left out.
					if (this._start != null)
					{
						requestForAggregation.SentReceiveDateDateRestrictions.Add(Relation.StrongGreaterThan, this._start.Value);
					}

					if (this._end != null)
					{
						requestForAggregation.SentReceiveDateDateRestrictions.Add(Relation.StrongLessThan, this._end.Value);
					}

					// These top-level identifiers serve as the parent list for the
					// related-document queries below and, with _needMain, are exported themselves.
					var docs = repo.GetDocumentsIdentifiers(requestForAggregation).ToArray();
					// With an empty _docType list no related documents are queried, so only the
					// parents can be exported, and only when _needMain is set.
					if (this._docType.Any())
					{
						// Parents are sent in batches of this size; for 4500 parents the loop runs
						// with skipCount 0, 2000 and 4000, giving batches of 2000, 2000 and 500,
						// and stops once skipCount reaches 6000.
						const int maxSkipTakeValue = 2000;
						if (docs.Count() > maxSkipTakeValue)
						{
							var skipCount = 0;

							do
							{
								// Each batch uses a fresh query, so the connection, route, KND and
								// date filters are not repeated; the parent identifiers carry that
								// restriction.
								requestForAggregation = new TaxDocumentQueryParam();
								requestForAggregation.IsWaiting = false;
								requestForAggregation.DocumentContentTypes = this._docType.ToArray();
								requestForAggregation.RelatedForDocumentsIdentifiers =
									docs.Skip(skipCount).Take(maxSkipTakeValue).ToArray();
								documents.AddRange(repo.GetDocumentsIdentifiers(requestForAggregation).ToArray());
								skipCount += maxSkipTakeValue;
							}
							while (skipCount < docs.Count());
						}
						else
						{
							requestForAggregation = new TaxDocumentQueryParam();
							requestForAggregation.DocumentContentTypes = this._docType.ToArray();
							requestForAggregation.RelatedForDocumentsIdentifiers = docs;
							requestForAggregation.IsWaiting = false;
							// This assignment replaces the list instead of appending to it; the
							// list is still empty at this point, so nothing is lost.
							documents = repo.GetDocumentsIdentifiers(requestForAggregation).ToList();
						}
					}

					// The parents are added after the related documents, so the main documents are
					// exported after them.
					if (this._needMain)
					{
						documents.AddRange(docs);
					}
				}

				documentCount = documents.Count;
				// Each document is exported inside its own try block, so a failure is reported and
				// the loop moves on to the next identifier.
				for (var i = 0; i < documentCount; i++)
				{
					try
					{
						progress.ReportProgress(string.Format("{0} из {1}", i + 1, documentCount));
						if (this._isXml)
						{
							// The identifier is parsed as a Guid; a malformed string throws here
							// and is reported by the per-document handler.
							this._taxDocumentExporter.Export(new Guid(documents[i]), this._filePath);
						}
						else
						{
							this.ExportPrint(documents[i]);
						}
					}
					catch (Exception ex)
					{
						this._progress.ReportError(ex);
					}
				}
			}
			catch (Exception ex)
			{
				// This outer handler catches failures in the identifier queries; the completion
				// message below is still reported afterwards.
				this._progress.ReportError(ex);
			}

			this._progress.ReportProgress("Экспорт документов выполнен");
		}

		/// <summary>Export print.</summary>
		/// <param name="docIdentifier">The doc identifier.</param>
		private void ExportPrint(string docIdentifier)
		{
			using (this._uowService.GetScope())
			{
				// Single throws when the identifier matches no document or more than one; the
				// caller's per-document handler reports that.
				var doc =
					this._dalFacade.Repositories.DocumentRepository.Query(new TaxDocumentQueryParam()
					{
						Identifiers = new[] { docIdentifier }
					}).Single();

				// Form detection is tried first; if it yields no key, the stream is rewound and
				// the form name is mapped to a PDF print key. If both come back empty, the
				// document is skipped and no file is written.
				var knd = this._schemasFacade.DetectForm(doc.Content)?.Key;

				if (string.IsNullOrEmpty(knd))
				{
					doc.Content.Position = 0L;
					var formName = this._schemasFacade.GetFormName(doc.Content);
					if (!string.IsNullOrEmpty(formName))
					{
						knd = this._schemasFacade.GetPDFPrintKeyByFormName(formName);
					}
				}

				if (!string.IsNullOrEmpty(knd))
				{
					// Only keys that the print facade reports as printable produce a PDF; any
					// other document is skipped without a message.
					var key = new CompoundKey<string>("ZENDATRA", knd);
					if (this._printFacade.CanPrintPdf(key))
					{
						doc.Content.Position = 0L;
						// Signed documents pass their signatures into the parameter catalog. In
						// both branches the content is handed over as a delegate that reads the
						// stream, not as ready-made bytes.
						var parameters = doc.Signatures.Any() ? this._paramsFactory.CreateCatalog(
							this._connection,
							doc,
							doc.Signatures,
							() => doc.Content.ReadAllBytes())
							: this._paramsFactory.CreateCatalog(
								this._connection,
								doc,
								() => doc.Content.ReadAllBytes());

						// The stream is rewound again so the PDF is built from the full content,
						// whatever reads happened while the catalog was being created.
						doc.Content.Position = 0L;
						var result =
						this._printFacade.GetPdfContent(doc.Content.ReadAllBytes(), key, catalog: parameters);
						// The file is named after the document's original name; a name already
						// used in this export gets the document identifier appended.
						var fileName = doc.OriginalName;
						// The name set ignores case: if two documents are both named Report, the
						// first is written as Report.pdf and the second as Report_ followed by its
						// identifier and .pdf.
						if (!this._exportedPdfNames.Add(fileName))
						{
							fileName = $"{doc.OriginalName}_{docIdentifier}";
							this._exportedPdfNames.Add(fileName);
						}

						// The file is created directly in _filePath with a .pdf extension added to
						// the chosen name.
						using (var outStream = this._fileService.CreateFile(Path.Combine(this._filePath, $"{fileName}.pdf")))
						{
							outStream.WriteData(result);
						}
					}
				}
			}
		}
	}
}
