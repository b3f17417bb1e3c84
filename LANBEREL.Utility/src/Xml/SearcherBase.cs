using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LANBEREL.Utility.Xml
{
    /// <summary>
    /// Common part of the searchers: the configured paths and encoding, and picking the results.
    /// </summary>
    public abstract class SearcherBase : ISearcherConfigurator, ISearcher
    {
        protected readonly List<string> Pathes = new List<string>();

        protected Encoding KnownEncoding { get; private set; }

        public ISearcherConfigurator AddPathesToParam(IEnumerable<string> pathes)
        {
            if (pathes != null)
                Pathes.AddRange(pathes.Where(p => !string.IsNullOrEmpty(p) && !Pathes.Contains(p)));
            return this;
        }

        public ISearcherConfigurator SetKnownEncoding(Encoding encoding)
        {
            KnownEncoding = encoding;
            return this;
        }

        public ISearcher GetSearcher()
        {
            return this;
        }

        public XmlValueModel GetParamValue(Stream stream)
        {
            return GetAllParamsValues(stream).FirstOrDefault();
        }

        public IEnumerable<XmlValueModel> GetAllParamsValues(Stream stream)
        {
            var found = new Dictionary<string, string>();
            if (Pathes.Count > 0)
                Search(stream, found);
            return Pathes.Where(found.ContainsKey).Select(p => new XmlValueModel(p, found[p])).ToList();
        }

        /// <summary>
        /// Reads the document and puts the first value of every configured path into <paramref name="found"/>.
        /// </summary>
        protected abstract void Search(Stream stream, Dictionary<string, string> found);

        /// <summary>
        /// Path segments without empty ones, so "/A/B" and "A/B" are the same path.
        /// </summary>
        protected static string[] Split(string path)
        {
            return path.Split(new[] { '/' }, System.StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
