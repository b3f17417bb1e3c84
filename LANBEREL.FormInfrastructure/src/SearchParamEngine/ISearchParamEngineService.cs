using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Utility;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
    /// <summary>
    /// Null is returned both for a missing file or stream and for any read or parse failure.
    /// </summary>
    public interface ISearchParamEngineService
    {

        /// <summary>
        /// Возвращает значение параметра
        /// </summary>
        /// <param name="pathToFile">Путь к файлу</param>
        /// <param name="paramName">Type of parameter for search</param>
        /// <returns></returns>
        object GetParamValue(string pathToFile, TaxParamNames paramName);

        /// <summary>
        /// Возвращает значение параметра
        /// </summary>
        /// <param name="stream">Поток данных</param>
        /// <param name="paramName">Тип параметра</param>
        /// <returns></returns>
        object GetParamValue(Stream stream, TaxParamNames paramName);

        /// <summary>
        /// Возвращает значение параметра
        /// </summary>
        /// <param name="stream">Поток данных</param>
        /// <param name="paramName">Тип параметра</param>
        /// <param name="knownEncoding">It is preferred if we are sure about correct encoding</param>
        /// <returns></returns>
        object GetParamValue(Stream stream, TaxParamNames paramName, Encoding knownEncoding);

        /// <summary>
        /// Возвращает все пути к указанному типу параметра
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        IEnumerable<string> GetParamPathes(Stream stream, TaxParamNames paramName);
    }
}
