using System.Collections.Generic;
using System.IO;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Entities;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
    /// <summary>
    /// Фасад получения описаний форм налоговой отчетности
    /// </summary>
    public interface IFormSchemasFacade : IGetFormsInfo, IFormDetectService
    {
        Stream GetXSD(IFormInfo info);
        IEnumerable<IXsdSchema> ResolveXsdSchemas(string schemaRersourceName);

        /// <summary>
        /// Null when the document has no form code or version, or no single form matches.
        /// </summary>
        IFormInfo DetectForm(Stream file);

        IFormInfo GetFormInfo(string knd);
        IFormInfo GetFormInfo(string knd, decimal version);
        IFormInfo GetFormInfo(string knd, decimal version, string periodCode, int year);
        IFormInfo GetActualFormInfo(string knd, decimal version);
        IFormInfo GetFormByPeriod(IReportingInfo info, IReportingPeriod period, int year, bool onlyWithVisualForm = false);
        /// <summary>
        /// Without a year no form is dropped for its validity years.
        /// </summary>
        IEnumerable<IReportingInfo> GetAllInfosForCreating(int? year = null);
        IEnumerable<IReportingPeriod> GetPeriodsFor(IReportingInfo reportingInfo);
        IEnumerable<IReportingPeriod> GetPeriodsFor(IReportingInfo reportingInfo, int year);

        /// <summary>
        /// Empty string when nothing is configured for the form.
        /// </summary>
        string GetPDFPrintKeyByFormName(string xamlFormName);
    }
}
