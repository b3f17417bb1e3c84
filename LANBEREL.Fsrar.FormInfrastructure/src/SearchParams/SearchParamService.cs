/*
 * Reads one report parameter from an XML document in two passes. It first extracts the form code
 * and form version using every configured path for each, then asks the config for paths specific
 * to that form and version, falling back to the defaults when there are none. The chosen paths go
 * to an XMLSearcher, and the value it finds is returned. The stream position is restored after
 * each search and again in the finally block, so callers get the stream back where they passed it.
 * Any exception, including non-XML input, yields null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LANBEREL.Fsrar.FormInfrastructure.Enums;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Xml;

namespace LANBEREL.Fsrar.FormInfrastructure.SearchParams
{
    /// <summary>
    /// Сервис работы с параметрами запросов
    /// </summary>
    public class SearchParamService : ISearchParamService
    {
        /// <summary>
        /// Конфигурация параметров
        /// </summary>
        private ISearchParamConfig _config;

        /// <summary>
        /// Конструктор
        /// </summary>  
        public SearchParamService(ISearchParamConfig config)
        {
            _config = config;
        }
        #region ISearchParamService

        public object GetParamValue(string pathToFile, FsrarReportParams paramName)
        {
            // A missing file gives null rather than an exception, matching how every other failure
            // is reported.
            if (File.Exists(pathToFile) == false)
                return null;

            // FileShare.Read lets other readers keep the file open meanwhile; the using block
            // closes the stream once the search returns.
            using (Stream fs = new FileStream(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return GetParamValueBase(fs, paramName);
            }
        }

        public object GetParamValue(Stream stream, FsrarReportParams paramName)
        {
            if (stream == null)
                return null;

            return GetParamValueBase(stream, paramName);
        }

        private object GetParamValueBase(Stream fileStream, FsrarReportParams paramName)
        {
            // Saved so that each of the three searches starts from the same point and the caller's
            // position survives the call.
            long positionBefore = fileStream.Position;
            try
            {
                #region Сначала получаем код и версию формы (т.к. можно задать конкретные пути для определенных значений)

                if (fileStream.IsXml() == false)
                {
                    // This exception is caught below, so a non-XML document ends up as a null
                    // result.
                    throw new Exception("Поиск параметров может проводиться только в XML документах.");
                }

                IEnumerable<string> allFormCodeParams = _config.GetAllPathesXml(FsrarReportParams.FormCode);
                var formCodeSearcher = new XMLSearcher().AddPathesToParam(allFormCodeParams).GetSearcher();
                // The "as string" cast turns a missing or non-string value into a null form code,
                // which is still passed on to the path lookup.
                string formCode = formCodeSearcher.GetParamValue(fileStream)?.Value as string;
                // Rewound because the next searcher must read the document from the same starting
                // point.
                fileStream.Position = positionBefore;

                IEnumerable<string> allFormVersionParams = _config.GetAllPathesXml(FsrarReportParams.FormVersion);
                var formVersionSearcher = new XMLSearcher().AddPathesToParam(allFormVersionParams).GetSearcher();
                string formVersion = formVersionSearcher.GetParamValue(fileStream)?.Value as string;
                fileStream.Position = positionBefore;

                #endregion

                // Form code and version may be null here; the config decides what special paths,
                // if any, that yields.
                List<string> paramPathes = GetPathesToParam(paramName, formCode, formVersion);

                XmlValueModel paramNmValue = new XMLSearcher().AddPathesToParam(paramPathes).GetSearcher()
                    .GetParamValue(fileStream);
                return paramNmValue?.Value;
            }
            catch (Exception)
            {
                // Every failure, including a thrown config or searcher error, is reported as null.
                return null;
            }
            finally
            {
                fileStream.Position = positionBefore;
            }
        }

        private List<string> GetPathesToParam(FsrarReportParams paramName, string formCode, string formVersion)
        {
            List<string> pathes = new List<string>();
            List<string> innSpecialPathes =
                _config.GetSpecialPathesXml(formCode, formVersion, paramName).With(ps => ps.ToList());
            // Special paths replace the defaults rather than adding to them: if the config has two
            // paths for a given form and version, only those two are searched.
            if (innSpecialPathes != null && innSpecialPathes.Count > 0)
            {
                pathes.AddRange(innSpecialPathes);
            }
            else
            {
                pathes = _config.GetDefaultPathesXml(paramName).ToList();
            }

            return pathes;
        }

        #endregion
    }
}
