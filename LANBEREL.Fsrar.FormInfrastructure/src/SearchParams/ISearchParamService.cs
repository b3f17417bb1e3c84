/*
 * Reads a single request parameter value from an XML response, given either a file path or an open
 * stream.
 */
using System.IO;
using LANBEREL.Fsrar.FormInfrastructure.Enums;

namespace LANBEREL.Fsrar.FormInfrastructure.SearchParams
{
    /// <summary>
    /// Сервис работы с параметрами запросов
    /// </summary>
    public interface ISearchParamService
    {
        object GetParamValue(string pathToFile, FsrarReportParams paramName);

        object GetParamValue(Stream stream, FsrarReportParams paramName);
    }
}
