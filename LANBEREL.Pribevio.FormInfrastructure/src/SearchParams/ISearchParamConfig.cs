/*
 * Declares lookups that return, for one report parameter, the path strings locating it inside the
 * report XML, in three sets: default paths, special paths and all paths.
 */
using System.Collections.Generic;
using LANBEREL.Pribevio.FormInfrastructure.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.SearchParams
{
    /// <summary>
    /// Конфигурация путей к параметрам в файле отчета
    /// </summary>
    public interface ISearchParamConfig
    {
        IEnumerable<string> GetDefaultPathesXml(PribevioReportParams paramName);
        IEnumerable<string> GetAllPathesXml(PribevioReportParams paramName);
        IEnumerable<string> GetSpecialPathesXml(PribevioReportParams paramName);
    }
}
