/*
 * Builds a new document entity from an imported file for a given connection. It creates the
 * document through the repository builder with the current time, copies the file stream into its
 * content, and marks it as created and not viewed. It then reads the reporting period, year, form
 * code and form version from the content through the search service. Finally it fills in the
 * report info, using the label of a known form as the name and the file name otherwise, and
 * returns the document to the caller.
 */
using System;
using System.Linq;
using System.IO;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Fsrar.DAL;
using LANBEREL.Fsrar.DAL.Builders;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.DAL.Enums;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Extensions.EnumExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;

namespace LANBEREL.Fsrar.LogicLayer.WorkWithDocuments.Import
{
    public class DefaultFileImporter : IFileImporter
    {
        #region Fields

        private IFsrarDalFacade _dalFacade;
        private ISearchParamService _searchService;
        private IFsrarFormInfoRepository _formInfoRepository;
        #endregion

        #region Ctor

        public DefaultFileImporter(IFsrarDalFacade dalFacade, ISearchParamService searchService, IFsrarFormInfoRepository formInfoRepository)
        {
            _dalFacade = dalFacade;
            _searchService = searchService;
            _formInfoRepository = formInfoRepository;
        }

        #endregion

        #region Implementation of IFileImporter

        public IDocument Import(string fileName, Stream fileContent, IConnection targetConnection)
        {
            var document = _dalFacade.Repositories.DocumentRepository.CreateNew()
            .CreationDate(DateTime.Now)
            .ForConnection(targetConnection)
            .Done();

            // Rewinds the input so the whole file is copied even if the caller has already read
            // from it; this needs a seekable stream.
            fileContent.Position = 0;

            document.Content.WriteData(fileContent);

            // Rewinds the copied content so that the parameter lookups below start reading at its
            // beginning.
            document.Content.Position = 0;


            document.FileName = fileName;
            document.State = DocumentState.Created;
            document.Viewed = false;

            // The period type, period number, form code and form version are read from
            // the file; int.Parse throws when the period number is missing or not numeric.
            var periodType = (_searchService.GetParamValue(document.Content, FsrarReportParams.ReportingPeriod) as string)
                .FromStringValue<PeriodType>();

            // The ReportingYear parameter becomes the period number.
            var periodNum = int.Parse(_searchService.GetParamValue(document.Content, FsrarReportParams.ReportingYear) as string);

            var formCode = _searchService.GetParamValue(document.Content, FsrarReportParams.FormCode) as string;

            var version = _searchService.GetParamValue(document.Content, FsrarReportParams.FormVersion) as string;

            // Matches the form code against the known reporting infos. If there is no match, the
            // document name falls back to the imported file name.
            var reporingInfo = _formInfoRepository.GetAllReportingInfos().FirstOrDefault(i => i.Identifier == formCode);

            var docName = reporingInfo != null ? reporingInfo.Label : fileName;

            document.SetReportInfo(docName, periodNum, periodType, formCode, version);

            return document;
        }

        #endregion
    }
}
