/*
 * Abstract ISearchParamEngineService that forwards every call to the SearchParamEngine held in
 * SearchEngine. Derived classes supply that engine in Activate, which the base constructor calls
 * before the derived constructor body runs, so Activate cannot rely on state set in that body.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using LANBEREL.Utility;

namespace LANBEREL.FormInfrastructure.SearchParamEngine
{
    public abstract class SearchParamEngineService : ISearchParamEngineService
    {
        public SearchParamEngineService()
        {
            this.Activate();
        }

        /// <summary>
        /// Must assign SearchEngine; every forwarding method dereferences it and throws
        /// NullReferenceException if it is still null.
        /// </summary>
        public abstract void Activate();

        public SearchParamEngine SearchEngine { get; protected set; }

        public object GetParamValue(string pathToFile, TaxParamNames paramName)
        {
            return SearchEngine.GetParamValue(pathToFile, paramName);
        }

        public object GetParamValue(Stream stream, TaxParamNames paramName)
        {
            return SearchEngine.GetParamValue(stream, paramName);
        }

        public object GetParamValue(Stream stream, TaxParamNames paramName, Encoding knownEncoding)
        {
            return SearchEngine.GetParamValue(stream, paramName, knownEncoding);
        }

        public IEnumerable<string> GetParamPathes(Stream stream, TaxParamNames paramName)
        {
            return this.SearchEngine.GetParamPathes(stream, paramName);
        }
    }
}
