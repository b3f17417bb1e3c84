using System.IO;
using LANBEREL.Pribevio.FormInfrastructure.Enums;

namespace LANBEREL.Pribevio.FormInfrastructure.SearchParams
{
    /// <summary>
    /// Сервис поиска значений параметров в файле отчета
    /// </summary>
    public interface ISearchParamService
    {
        object GetParamValue(string pathToFile, PribevioReportParams paramName);
        object GetParamValue(Stream stream, PribevioReportParams paramName);
    }
}
