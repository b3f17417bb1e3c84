/*
 * Parses and validates each given file, checks that an available connection exists for the file's
 * registration number, and collects a document info for every file that passes. Each file has its
 * own try/catch, so a failing file is reported through progress and the loop moves on to the next
 * one.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.FormInfrastructure.Parsing;
using LANBEREL.Pfr.LogicLayer.Entities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Resources.Pfr;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Extensions;
using Activity = LANBEREL.Repository.Activities.Activity;

namespace LANBEREL.Pfr.LogicLayer.Activities
{
    public class ImportFileActivity : Activity, IImportFileActivity
    {
        protected string[] _files;
        protected IDocumentParsingService _docParsingSvc;
        protected IDocumentInfoFactory _documentInfoFactory;
        protected IPfrDalFacade _dalFacade;
        protected IPfrUoWService _uowService;

        public ImportFileActivity(string[] files, IDocumentParsingService parsingSvc, IDocumentInfoFactory documentInfoFactory
            , IPfrDalFacade dalFacade, IPfrUoWService uowService)
        {
            _docParsingSvc = parsingSvc;
            _documentInfoFactory = documentInfoFactory;
            _dalFacade = dalFacade;
            _uowService = uowService;
            _files = files;            
            ImportedDocuments = new List<IDocumentInfo>();
        }

        /// <summary>
        /// Filled in the order of _files, with successful files only. It is created once in the
        /// constructor and never cleared, so a second run appends to it.
        /// </summary>
        public List<IDocumentInfo> ImportedDocuments { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            foreach (string file in _files)
            {
                try
                {
                    progress.ReportProgress(Text.InfoImportFile_Start.SetParams(file));
                    //парсинг
                    progress.ReportProgress(Text.InfoImportFile_DocParse);
                    // A parse or validation failure throws here and skips the rest of this file,
                    // including the company check.
                    IPFRDocParsingData parsingResult = _docParsingSvc.ParseAndValidateResult(file);
                    progress.ReportProgress(Text.InfoImportFile_DocParseEnd);
                    //проверка наличия компании для импортируемого документа по регномеру
                    using (_uowService.GetReadonlyScope())
                    {
                        // A count of zero means no available connection has this registration
                        // number, and the file is rejected with the number in the message. Any
                        // match, even several, lets the file pass.
                        var getCompany = _dalFacade.Repositories.ConnectionRepository.QueryCount(new PfrConnectionQueryParam { RegNumber = parsingResult.RegNumber, IsAvailable = true });
                        if (getCompany == 0)
                        {
                            throw new Exception(string.Format("Не найдена компания для импортируемого документа по рег. номеру {0}", parsingResult.RegNumber));
                        }
                    }
                    
                    // The document type, year, registration number, correction data, format
                    // version and period code all come from the parsed file; the third argument is
                    // passed as null.
                    IDocumentInfo docInfo = _documentInfoFactory.CreateDocumentInfo(file, parsingResult.Type, null, 
                                parsingResult.Year, parsingResult.RegNumber, parsingResult.Correction, parsingResult.CorrectionNumber, parsingResult.FormatVersion, parsingResult.PeriodCode);
                    ImportedDocuments.Add(docInfo);
                    progress.ReportProgress(Text.InfoImportFile_Success);
                }
                catch (Exception exc)
                {
                    progress.ReportError(exc);
                }
            }
        }
    }
}
