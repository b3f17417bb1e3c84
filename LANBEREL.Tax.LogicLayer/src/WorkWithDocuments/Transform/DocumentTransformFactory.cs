/*
 * Provides two transforms through a factory. One renames a document that carries procuration
 * content and rewrites the ИдФайл attribute of its XML to match. The other sets a chosen tax
 * parameter to a new value at every XML location the search engine finds for it. Both return their
 * input unchanged when there is nothing to do, so callers can apply them unconditionally.
 */
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.LogicLayer.WorkWithDocuments.Import.Utility;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.Transform
{
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.XPath;

    using LANBEREL.Repository.DAL.Entities;
    using LANBEREL.Tax.DAL.Entities;
    using LANBEREL.Utility;
    using LANBEREL.Utility.Extensions;
    using LANBEREL.Utility.Streams;
    using LANBEREL.Utility.Transforms;

    /// <summary>
    /// Реализация фабрики трансформаций документов
    /// </summary>
    public class DocumentTransformFactory : IDocumentTransformFactory
    {
        private readonly IFileNameTransformsFactory _fileNameTransforms;
        private readonly ISearchParamEngineService _searchParam;

        public DocumentTransformFactory(IFileNameTransformsFactory fileNameTransforms, ISearchParamEngineService searchParam)
        {
            _fileNameTransforms = fileNameTransforms;
            _searchParam = searchParam;
        }

        /// <summary>
        /// Получить трансформацию документа из его доверенности
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public ITransform<IDocument> GetFromProcurationTransform(IConnection connection)
        {
            return new DocumentFromProcurationTransform(_fileNameTransforms, connection);
        }
        /// <summary>
        /// Returns a transform that writes newValue into each location of param found in an XML
        /// byte array.
        /// </summary>
        public ITransform<byte[]> GetParamInXmlTransform(string newValue, TaxParamNames param)
        {
            return new ParamInXmlTransform(newValue, param, _searchParam);
        }
    }

    /// <summary>
    /// Трансформация из доверенности в документ
    /// </summary>
    internal class DocumentFromProcurationTransform : CompositeTransform<IDocument>
    {
        private readonly IConnection _connection;
        private readonly IFileNameTransformsFactory _fileNameTransforms;

        public DocumentFromProcurationTransform(IFileNameTransformsFactory fileNameTransforms, IConnection connection)
        {
            _fileNameTransforms = fileNameTransforms;
            _connection = connection;
        }

        public override IDocument Transform(IDocument document)
        {
            // Documents without procuration content keep their name and content unchanged.
            if (document.ProcurationContent.Length > 0)
            {
                string xmlExt = ".xml";
                // Case-insensitive check: for example "report" becomes "report.xml", while
                // "REPORT.XML" stays as it is.
                string docName = !document.Name.ToLower().EndsWith(xmlExt.ToLower())
                    ? string.Format("{0}{1}", document.Name, xmlExt)
                    : document.Name;

                // The naming service gets the procuration bytes along with the connection and the
                // route.
                docName = _fileNameTransforms.GetTransformXmlFileName(docName, _connection, document.RelatedRoute, document.ProcurationContent.ReadAllBytes()).ToString();

                // Обновление имени файла в пакете
                if (docName.ToLower() != document.Name.ToLower())
                {
                    // The position is saved because the XML is read from the current position and
                    // the stream is then rewritten in place.
                    var pos = document.Content.Position;

                    // XmlReader and XmlWriter created with default settings leave the underlying
                    // stream open when disposed, so document.Content can still be used afterwards.
                    using (XmlReader reader = XmlReader.Create(document.Content))
                    {
                        XElement docNode = XElement.Load(reader);

                        // The whole root element is already in memory, so the stream can be
                        // truncated and rewritten from zero.
                        document.Content.SetLength(0);
                        document.Content.Position = 0;
                        Stream stream = document.Content;
                        // Output is written in code page 1251.
                        XmlWriterSettings settings = new XmlWriterSettings
                        {
                            Encoding = Encoding.GetEncoding(1251)
                        };

                        using (XmlWriter writer = XmlWriter.Create(stream, settings))
                        {
                            var idFile = docNode.Attribute("ИдФайл");

                            // Only the ИдФайл attribute of the root element is updated, to the new
                            // name without extension; if it is absent, the XML is only written out
                            // again.
                            if (idFile.IsNotNull())
                            {
                                idFile.Value = Path.GetFileNameWithoutExtension(docName);
                            }

                            docNode.Save(writer);
                        }
                    }

                    document.Content.Position = pos;
                }

                // Both names are set, including when the name is unchanged apart from letter case.
                document.Name = document.OriginalName = docName;
            }
            return document;
        }
    }

    /// <summary>
    /// Трансформация значения параметра в XML
    /// </summary>
    internal class ParamInXmlTransform : CompositeTransform<byte[]>
    {
        private readonly string _newValue;
        private readonly TaxParamNames _param;
        private readonly ISearchParamEngineService _searchParam;

        public ParamInXmlTransform(string newValue, TaxParamNames param, ISearchParamEngineService searchParam)
        {
            _newValue = newValue;
            _param = param;
            _searchParam = searchParam;
        }

        public override byte[] Transform(byte[] xmlContent)
        {
            // Null or empty input is returned as it is.
            if (xmlContent != null && xmlContent.Length > 0)
            {
                using (Stream xmlContentStream = StreamLocator.GetTempStream(xmlContent))
                {
                    var pathes = _searchParam.GetParamPathes(xmlContentStream, _param);
                    if (pathes.Any())
                    {
                        // XmlResolver = null stops the document from resolving external resources
                        // while it loads.
                        XmlDocument xmlDoc = new XmlDocument { XmlResolver = null };
                        xmlDoc.Load(xmlContentStream);

                        XPathNavigator xmlDocNavigator = xmlDoc.CreateNavigator();
                        foreach (var path in pathes)
                        {
                            // Only the first node matching each path is changed; paths that match
                            // nothing are skipped.
                            XPathNavigator node = xmlDocNavigator.SelectSingleNode(path);
                            if (node.IsNotNull())
                            {
                                node.SetValue(_newValue);
                            }
                        }

                        using (Stream stream = StreamLocator.GetTempStream())
                        {
                            // The output uses the encoding that GetEncoding reports for the input
                            // bytes, and Formatting.None adds no indentation.
                            using (XmlTextWriter xmlWriter = new XmlTextWriter(stream, xmlContent.GetEncoding()))
                            {
                                xmlWriter.Formatting = Formatting.None;
                                xmlDoc.Save(xmlWriter);
                                return stream.ReadAllBytes();
                            }
                        }
                    }
                }
            }

            // Reached for empty input or when no parameter paths are found, and returns the
            // original array.
            return xmlContent;
        }
    }
}
