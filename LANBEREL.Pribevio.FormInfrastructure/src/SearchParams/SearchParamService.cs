/*
 * Looks up one report parameter's value in an XML form, given as a file path or a stream. It asks
 * the configuration for that parameter's paths, special ones first and default ones otherwise. It
 * then builds an XMLSearcher over those paths and returns the value found. Any failure along the
 * way, including non-XML input, gives null, and the stream position is put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Xml;

namespace LANBEREL.Pribevio.FormInfrastructure.SearchParams
{
    public class SearchParamService : ISearchParamService
    {
        ISearchParamConfig _config;

        public SearchParamService(ISearchParamConfig config)
        {
            _config = config;
        }


        #region Реализация интерфейса ISearchParamService
        /// <summary>
        /// Получить значение параметра формы.
        /// </summary>
        /// <param name="pathToFile">Путь до формы.</param>
        /// <param name="paramName">Имя параметра.</param>
        /// <returns>Значение параметра.</returns>
        public object GetParamValue(string pathToFile, Enums.PribevioReportParams paramName)
        {
            // A missing file gives null without opening anything. Otherwise the file is opened
            // with FileMode.Open and closed by the using block once the lookup returns.
            if (!File.Exists(pathToFile))
                return null;

            using (Stream stream = new FileStream(pathToFile, FileMode.Open))
            {
                return this.GetParamValueBase(stream, paramName);
            }
        }

        public object GetParamValue(Stream stream, Enums.PribevioReportParams paramName)
        {
            // A null or zero-length stream gives null. On a stream that cannot seek, Length throws
            // NotSupportedException before the protected lookup is reached.
            if (stream == null || stream.Length == 0)
                return null;

            return this.GetParamValueBase(stream, paramName);
        }

        /// <summary>
        /// Получить значение параметра формы.
        /// </summary>
        /// <param name="fileStream">Поток для поиска.</param>
        /// <param name="paramName">Имя параметра.</param>
        /// <returns>Значение параметра.</returns>
        private object GetParamValueBase(Stream fileStream, Enums.PribevioReportParams paramName)
        {
            // The position is saved first so the finally block can restore it whether the lookup
            // succeeds, returns null or throws.
            long fileStreamPosition = fileStream.Position;

            try
            {
                if (!fileStream.IsXml())
                    throw new Exception("Поиск параметров может проводиться только в XML документах.");

                List<string> pathesToParam = GetPathesToParam(paramName);

                var searcher = new XMLSearcher().AddPathesToParam(pathesToParam)
                                                .GetSearcher();

                var paramInfo = searcher.GetParamValue(fileStream);

                // A null paramInfo also gives null.
                return paramInfo?.Value;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                fileStream.Position = fileStreamPosition;
            }
        }

        private List<string> GetPathesToParam(Enums.PribevioReportParams paramName)
        {
            //1-й приоритет - специальный путь к параметру, 2-й - стандартный(Default)
            List<string> pathesToParam = new List<string>();

            // Special paths win outright: when any exist, no default paths are added.
            List<string> specPathesToParam = _config.GetSpecialPathesXml(paramName)
                .With(ps => ps.ToList());

            if(specPathesToParam != null && specPathesToParam.Count > 0)
            {
                pathesToParam.AddRange(specPathesToParam);
            }
            else
            {
                // The empty list is replaced rather than appended to, so the result holds only one
                // kind of path.
                pathesToParam = _config.GetDefaultPathesXml(paramName).ToList();
            }

            return pathesToParam;
        }

        #endregion


    }
}
