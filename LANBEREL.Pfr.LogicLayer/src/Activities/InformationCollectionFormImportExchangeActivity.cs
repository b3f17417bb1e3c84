/*
 * Builds and saves a PFR document exchange for an information collection form. CreateExchanges
 * finds the first known form whose document type occurs among the supplied documents and picks the
 * first document of that type. It writes the form's theme into a temporary Windows-1251 file
 * registered as a FormIVSPRM document. It then parses the picked document and recreates its info
 * with the parsed metadata. Both documents go into one exchange whose subject and letter kind come
 * from the form, and the exchange is saved and committed in a single unit-of-work scope.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Infrastructure.Interface;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Service;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.LogicLayer.WorkWithDocuments;
using System.IO;
using LANBEREL.Pfr.DAL.DocFlow.Enums;
using LANBEREL.Utility.Common;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources;
using Microsoft.Practices.Prism.Events;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.ReportingStatistic;
using Microsoft.Practices.Prism.Logging;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Infrastructure.Interface.Services;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
#endregion

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    /// <summary>
    /// Активность формирования документооборота по форме сбора информации
    /// </summary>
    public class InformationCollectionFormImportExchangeActivity : ImportExchangeActivity
    {

        /// <summary>
        /// Creates the document info objects for the generated theme file and for the re-described
        /// source document.
        /// </summary>
        private IDocumentInfoFactory _documentInfoFactory;
        /// <summary>
        /// Reads metadata such as year, correction and period code from the source document file.
        /// </summary>
        private IDocumentParsingService _documentParsingService;

        public InformationCollectionFormImportExchangeActivity(IConnection connection,
            IEnumerable<IDocumentInfo> documents,
            IPfrActivitiesSet mailActivities,
            IExchangeBuilderFactory exchangeBuilderFactory,
            IPackValidationService packValidationService,
            IPfrUoWService uoWService,
            IPfrDalFacade dalFacade,
            IEventAggregator eventAggregator,
            IDocumentCheckService documentCheckService,
            Action<IPFRCheckable> showCheckResults,
            IPfrReportingStatisticRepository reportingStatistic,
            ICheckNeedUpdateCsp checkNeedUpdateCsp,
            ILoggerFacade logger,
            IUserHistoryService userHistoryService,
            IDocumentInfoFactory documentInfoFactory,
            IDocumentParsingService documentParsingService
            )
            : base(connection, documents, mailActivities, exchangeBuilderFactory, packValidationService, uoWService,
             dalFacade, eventAggregator, documentCheckService, showCheckResults, reportingStatistic, checkNeedUpdateCsp,
             logger, userHistoryService)
        {
            _documentInfoFactory = documentInfoFactory;
            _documentParsingService = documentParsingService;
        }


        /// <summary>
        /// Replaces the base exchange creation; everything from file writing to the save happens
        /// before the one commit at the end.
        /// </summary>
        protected override void CreateExchanges()
        {
            // First throws if no form in Items matches any supplied document type; when several
            // match, the order of Items decides which form is used.
            InformationCollectionForm form = InformationCollectionForm.Items
               .First(f => _documents.Any(d => d.PFRDocumentType == f.DocumentType));
            // Only the first document of the matched type goes into the exchange; any other
            // supplied documents are ignored here.
            IDocumentInfo document = _documents.First(t => t.PFRDocumentType == form.DocumentType);
            using (var scope = _uoWService.GetScope())
            {
                List<IDocumentInfo> list = new List<IDocumentInfo>();
                // A fresh GUID in "N" format gives a 32-hex-digit name, so concurrent runs do not
                // share a temporary file.
                string fileName = Guid.NewGuid().ToString("N").ToLower() + ".bin";
                string filepath = Path.Combine(Path.GetTempPath(), fileName);
                // The file is overwritten rather than appended and is closed before its path is
                // handed to the factory.
                using (StreamWriter writer = new StreamWriter(filepath, false, Encodings.Windows1251))
                {
                    writer.Write(form.Theme);
                }
                list.Add(_documentInfoFactory.CreateDocumentInfo(filepath,
                    PFRDocumentType.FormIVSPRM));
                // The parse result supplies every extra argument below except the registration
                // number, which comes from the connection.
                var data = _documentParsingService.Parse(document.FilePath);
                // The same file path gets a new info object carrying the parsed metadata; the
                // original info object itself is not put into the exchange.
                var newDocument = _documentInfoFactory.CreateDocumentInfo(document.FilePath, document.PFRDocumentType,
                      data.RsvZeroCalculated, data.Year, _connection.RegistrationNumber, data.Correction, data.CorrectionNumber, data.FormatVersion, data.PeriodCode);
                list.Add(newDocument);

                // The builder is chosen by connection, exchange type and the package version of
                // the connection's main PFR department.
                IDocumentExchangeBuilder builder = _exchangeBuilderFactory.GetBuilder(_connection, Repository.Enums.ExchangeType.PFRInformationCollectionForm,
                    _connection.MainPfrDepartment.PackageVersion);

                builder.Subject = form.Theme;
                builder.AdditionalInfo.Add(AdditionalDocFlowParams.PFRLetterKind, form.LetterKind);

                if (list.Count == 1)
                {
                    DocumentExchange = builder.CreateExchange(list[0]);
                }
                else
                {
                    DocumentExchange = builder.CreateExchange(list.ToArray());
                }
                // The main document's theme is set after creation, so it matches the subject set
                // on the builder.
                DocumentExchange.MainDocument.Theme = form.Theme;
                _dalFacade.Repositories.ExchangeRepository.Save(DocumentExchange);
                // Anything that throws earlier leaves the scope disposed without this commit.
                scope.Commit();
            }
        }
    }
}
