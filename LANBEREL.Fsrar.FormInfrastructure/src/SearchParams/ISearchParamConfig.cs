/*
 * Supplies the XML paths where each request parameter may be found in a response file, either as
 * defaults, as every known path, or as paths tied to one form number and version.
 */
using System.Collections.Generic;
using LANBEREL.Fsrar.FormInfrastructure.Enums;

namespace LANBEREL.Fsrar.FormInfrastructure.SearchParams
{
    /// <summary>
    /// Конфигурация получения параметров из файла с ответом
    /// </summary>
    public interface ISearchParamConfig
    {
        IEnumerable<string> GetDefaultPathesXml(FsrarReportParams paramName);

        IEnumerable<string> GetAllPathesXml(FsrarReportParams paramName);

        IEnumerable<string> GetSpecialPathesXml(string formUniqueNumber, string formVersion, FsrarReportParams paramName);

    }
}
