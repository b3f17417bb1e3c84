/*
 * Reads one tax parameter from a TXT or XML document using search paths from an
 * ISearchParamEngineConfig; IsTxt on the stream picks both the searcher and the path group. KND
 * and form version are read straight from all their configured paths. Any other parameter needs
 * two passes: the first finds KND and form version, GetPathesToParam turns them into form-specific
 * or default paths, and the second reads the value. Methods taking a caller's stream restore its
 * position on return and turn any exception into null.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Xml;
using System.IO;
using System.Linq;
using System.Text;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
    public class SearchParamEngine
    {
        #region Keys

        private const string VerForm = "ВерсФорм";

        private const string KND1 = "КНД";

        private const string KND2 = "ОписПерСвед/sps:КНД";

        #endregion

        /// <summary>
        /// Config is used on every lookup; if it is null, each lookup fails inside its try block
        /// and returns null.
        /// </summary>
        public SearchParamEngine(ISearchParamEngineConfig config)
        {
            Config = config;
        }

        #region Properties

        public ISearchParamEngineConfig Config { get; private set; }

        #endregion

        #region Public methods
        /// <summary>
        /// Query first param of specified type.
        /// </summary>
        /// <param name="pathToFile"></param>
        /// <param name="paramName">Param type.</param>
        /// <returns>Query result</returns>
        public object GetParamValue(string pathToFile, TaxParamNames paramName)
        {
            // A missing file gives null rather than an exception.
            if (!File.Exists(pathToFile))
            {
                return null;
            }

            // Opened read-only and shared for reading, so other readers may hold the file
            // meanwhile; the using block closes it once the search ends.
            using (Stream stream = new FileStream(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                return GetParamValueBase(stream, paramName, null);
            }
        }

        /// <summary>
        /// Query first param of specified type.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="paramName">Param type.</param>
        /// <returns>Query result</returns>
        public object GetParamValue(Stream stream, TaxParamNames paramName)
        {
            // Same as the three-argument overload with a null encoding, including its null-stream
            // check.
            return GetParamValue(stream, paramName, null);
        }

        /// <summary>
        /// Query first param of specified type.
        /// </summary>
        /// <param name="stream">Stream.</param>
        /// <param name="paramName">Param type.</param>
        /// <param name="knownEncoding">It is preferred if we are sure about correct encoding.</param>
        /// <returns>Query result</returns>
        public object GetParamValue(Stream stream, TaxParamNames paramName, Encoding knownEncoding)
        {
            // A null stream yields null without consulting Config.
            if (stream == null)
            {
                return null;
            }

            return GetParamValueBase(stream, paramName, knownEncoding);
        }
        #endregion

        /// <summary>
        /// Возвращает все пути к указанному типу параметра
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="paramName"></param>
        /// <returns></returns>
        public IEnumerable<string> GetParamPathes(Stream stream, TaxParamNames paramName)
        {
            // Saved so the finally block can leave the caller's stream where it was, even on
            // failure.
            var position = stream.Position;

            try
            {
                var isTxtStream = stream.IsTxt();
                var groupType = isTxtStream ? TaxGroupNames.TXT : TaxGroupNames.XML;

                // All configured KND and version paths, since the form is not known yet.
                IEnumerable<string> kndPath = Config.GetAllPathes(groupType, TaxParamNames.KND);
                IEnumerable<string> versionPath = Config.GetAllPathes(groupType, TaxParamNames.FormVersion);

                stream.Position = 0;

                // One search over the union of both path sets returns every match, each carrying
                // the path it matched.
                var firstSearchResult = GetTypedSearcher(isTxtStream, kndPath.Union(versionPath), null).GetAllParamsValues(stream);

                stream.Position = 0;

                // Takes the first result on any KND path and the first on any version path; either
                // stays null when absent and reaches GetSpecialPathes as null.
                object knd = firstSearchResult.FirstOrDefault(r => kndPath.Contains(r.Path))?.Value;
                object verForm = firstSearchResult.FirstOrDefault(r => versionPath.Contains(r.Path))?.Value;

                // The form-specific paths for paramName, or the defaults when the config has none
                // for this KND and version.
                return GetPathesToParam(groupType, paramName, knd, verForm);
            }
            catch (Exception)
            {
                // Any failure, whether from type detection, the config or the search, gives null
                // instead of an exception.
                return null;
            }
            finally
            {
                stream.Position = position;
            }
        }

        private object GetParamValueBase(Stream fileStream, TaxParamNames paramName, Encoding knownEncoding)
        {
            var position = fileStream.Position;

            try
            {
                // Rewound so type detection and the search both read from the start.
                fileStream.Position = 0;

                var isTxtStream = fileStream.IsTxt();

                var groupType = isTxtStream ? TaxGroupNames.TXT : TaxGroupNames.XML;

                // Needed both by the direct KND lookup and by the first pass of the two-pass
                // lookup.
                IEnumerable<string> kndPath = Config.GetAllPathes(groupType, TaxParamNames.KND);

                // KND and form version need no form-specific paths: the first match among all
                // their configured paths is returned, or null when the search finds none.
                if (paramName == TaxParamNames.KND)
                {
                    return GetTypedSearcher(isTxtStream, kndPath, knownEncoding).GetParamValue(fileStream)?.Value;
                }

                IEnumerable<string> versionPath = Config.GetAllPathes(groupType, TaxParamNames.FormVersion);

                if (paramName == TaxParamNames.FormVersion)
                {
                    return GetTypedSearcher(isTxtStream, versionPath, knownEncoding).GetParamValue(fileStream)?.Value;
                }

                // Pass one reads KND and version together in a single read of the stream.
                var firstSearchResult = GetTypedSearcher(isTxtStream, kndPath.Union(versionPath), knownEncoding).GetAllParamsValues(fileStream);

                // Rewound because pass two reads the stream again from the start.
                fileStream.Position = 0;

                // For example, if only a KND path matched, knd holds its value, verForm stays
                // null, and GetSpecialPathes receives null for the version.
                object knd = firstSearchResult.FirstOrDefault(r => kndPath.Contains(r.Path))?.Value;
                object verForm = firstSearchResult.FirstOrDefault(r => versionPath.Contains(r.Path))?.Value;

                var pathesToParams = GetPathesToParam(groupType, paramName, knd, verForm);

                // Pass two: the first match among the resolved paths; a null search result becomes
                // a null value through the ?. operator.
                return GetTypedSearcher(isTxtStream, pathesToParams, knownEncoding).GetParamValue(fileStream)?.Value;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs after the return value is computed, so the caller's position is restored on
                // every path, including the early KND and version returns.
                fileStream.Position = position;
            }
        }

        /// <summary>
        /// The cast gives both branches of the conditional one type; the chosen configurator
        /// receives the paths and the encoding, then builds a new ISearcher on each call.
        /// </summary>
        private ISearcher GetTypedSearcher(bool isTxtStream, IEnumerable<string> pathesToParams,
            Encoding knownEncoding)
        {
            return (isTxtStream ? (ISearcherConfigurator) new TXTSearcher() : new XMLSearcher())
                .With(
                    s =>
                        s.AddPathesToParam(pathesToParams)
                            .SetKnownEncoding(knownEncoding)
                            .GetSearcher());
        }

        /// <summary>
        /// Получить пути к параметру: сначала для типа формы, а если их нет, то пути по умолчанию
        /// </summary>
        /// <param name="groupType"></param>
        /// <param name="paramName"></param>
        /// <param name="knd"></param>
        /// <param name="verForm"></param>
        /// <returns></returns>
        private List<string> GetPathesToParam(TaxGroupNames groupType, TaxParamNames paramName, object knd, object verForm)
        {
            // Special paths replace the defaults rather than being merged with them, and an empty
            // special list counts as none.
            var pathesToParams = new List<string>();

            //получаем пути к запрашиваемому параметру для типа формы
            var specialPathesToParams = Config.GetSpecialPathes(knd, verForm, groupType, paramName)
                .With(ps => ps.ToList());

            //если были найдены параметры для типа документа
            if (specialPathesToParams != null && specialPathesToParams.Count > 0)
            {
                pathesToParams.AddRange(specialPathesToParams);
            }
            else
            {
                //ищем параметры по умолчанию
                pathesToParams = Config.GetDefaultPathes(groupType, paramName)
                    .With(l => l.ToList()) ?? new List<string>();
            }

            // Never null: when neither special nor default paths exist, the list is empty.
            return pathesToParams;
        }
    }
}
