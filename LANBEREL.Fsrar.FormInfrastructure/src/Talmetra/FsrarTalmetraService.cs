/*
 * Runs the format and logic check on an FSRAR document. It reads the form code and version through
 * the search service and takes the first repository entry whose reporting identifier and version
 * match. It then loads that form's XSD schema and runs an XSD check strategy over the document. If
 * no entry matches, the result holds a single custom "schema not found" error. The stream must be
 * seekable, since its Position is reset several times.
 */
using LANBEREL.TalmetraCheck;
using LANBEREL.Fsrar.FormInfrastructure;
using LANBEREL.Fsrar.FormInfrastructure.SearchParams;
using LANBEREL.FormInfrastructure.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.TalmetraCore;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Fsrar.FormInfrastructure.Talmetra
{
    /// <summary>
    /// Сервис форматно-логического контроля для ФСРАР
    /// </summary>
    public class FsrarTalmetraService : IFsrarTalmetraService
    {
        private ISearchParamService _searchParamService;
        private IFsrarFormInfoRepository _formRep;
        private IXsdRepository _xsdRepository;
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;
        private ICheckStrategyFactory _checkStrategyFactory;

        public FsrarTalmetraService(ISearchParamService searchParamService, IFsrarFormInfoRepository formRep, IXsdRepository xsdRepository,
            ICheckStrategyFactory checkStrategyFactory, ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            _searchParamService = searchParamService;
            _formRep = formRep;
            _xsdRepository = xsdRepository;
            _checkStrategyFactory = checkStrategyFactory;
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
        }


        public ITalmetraResult Check(Stream documentStream)
        {
            // Both lookups start from the beginning; the search service restores the position
            // itself after each read.
            documentStream.Position = 0;
            string formCode = _searchParamService.GetParamValue(documentStream, FsrarReportParams.FormCode) as string;
            string formVersion = _searchParamService.GetParamValue(documentStream, FsrarReportParams.FormVersion) as string;

            // Matching uses only identifier and version; the Start and End dates are not
            // considered, and null values are compared as they are.
            var info = _formRep.GetAll().FirstOrDefault(
                f => f.ReportingInfo != null
                && f.ReportingInfo.Identifier == formCode
                && f.Version == formVersion);

            if (info == null)
            {
                return new TalmetraResult(new ITalmetraError[] {
                _talmetraEntitiesFactory.GetCustomTalmetraError("Схема документа не найдена!")
                });
            }

            Stream schemaStream = _xsdRepository.GetSchemaStream(info.SchemaResource);

            ICheckStrategy xsdCheckStrategy = _checkStrategyFactory.CreateXsdCheckStrategy(schemaStream);

            // Rewound so the XSD check reads the whole document, and rewound again afterwards so
            // the caller gets it back at the start.
            documentStream.Position = 0;
            IEnumerable<ITalmetraError> errors = xsdCheckStrategy.Check(documentStream);
            documentStream.Position = 0;

            return new TalmetraResult(errors);
        }
    }
}
