using System.Collections.Generic;
using System.IO;

namespace LANBEREL.Utility.Xml
{
    /// <summary>
    /// Finds parameter values in a document by the configured paths. The stream is read from its
    /// current position and left open.
    /// </summary>
    public interface ISearcher
    {
        /// <summary>
        /// The value at the first configured path (in the order given) that the document has;
        /// null when none is found.
        /// </summary>
        XmlValueModel GetParamValue(Stream stream);

        /// <summary>
        /// The first value found for each configured path that the document has, in the order of the paths.
        /// </summary>
        IEnumerable<XmlValueModel> GetAllParamsValues(Stream stream);
    }

    /// <summary>
    /// Sets up a searcher.
    /// </summary>
    public interface ISearcherConfigurator
    {
        ISearcherConfigurator AddPathesToParam(IEnumerable<string> pathes);

        /// <summary>
        /// Encoding of the documents; null lets the searcher find it out.
        /// </summary>
        ISearcherConfigurator SetKnownEncoding(System.Text.Encoding encoding);

        ISearcher GetSearcher();
    }
}
