/*
 * Turns document XML into PDF through a print-form template chosen by compound key, or lays out
 * given HTML or XML text directly, and returns bytes or a temporary file path, or opens the file.
 * The XML path runs GetPdfContent, then Transform, which checks the template, compiles it with
 * DictionaryXmlResolver, may strip namespaces and fills parameters through CreateArguments and
 * ToXsltValue; the resulting HTML then goes to HtmlPdfWriter and last to the optional editor. File
 * methods add SaveTemp, and opening methods then call Open. The only shared state is the
 * dictionary repository, used both to find the template folder and to supply documents missing on
 * disk.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
using HtmlAgilityPack;
using LANBEREL.DictionaryRepository;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Common;
using LANBEREL.Utility.IO;

namespace LANBEREL.PrintDocuments.PDFService
{
    /// <summary>
    /// Makes PDFs. A print form is an XSLT template that turns the document XML into HTML; it lies
    /// in the PrintForms folder of the dictionary store as Prefix\Key.xslt of its compound key.
    /// The template's top-level xsl:param values are taken from the parameter catalog by name, and
    /// the files it reads with document() that lie not beside it are taken from the dictionaries.
    /// HTML is laid out as PDF by <see cref="HtmlPdfWriter"/>.
    /// </summary>
    public class PdfService : IPdfService
    {
        private const string PrintFormsFolder = "PrintForms";
        private const string TemplateExtension = ".xslt";
        /// <summary>
        /// Top-level parameters are found only as xsl:param elements in this namespace directly
        /// under the stylesheet root; params declared inside templates are not read.
        /// </summary>
        private static readonly XNamespace Xsl = "http://www.w3.org/1999/XSL/Transform";

        private readonly IDictionaryRepository _dictionaryRepository;

        public PdfService(IDictionaryRepository dictionaryRepository)
        {
            _dictionaryRepository = dictionaryRepository;
        }

        /// <summary>
        /// A null or empty Key gives false without touching the disk; otherwise the result is
        /// whether the template file exists at the moment of the call.
        /// </summary>
        public bool Containts(ICompoundKey<string> key)
        {
            return !string.IsNullOrEmpty(key.Key) && File.Exists(GetTemplatePath(key));
        }

        public bool ContainsAll(IEnumerable<ICompoundKey<string>> keys)
        {
            // Stops at the first missing template; an empty sequence gives true.
            return keys.All(Containts);
        }

        /// <summary>
        /// Throws FileNotFoundException before any layout when the template is missing. pdfEditor
        /// gets the finished PDF bytes, and whatever it returns replaces them; isPdfA is only
        /// passed on to the writer.
        /// </summary>
        public byte[] GetPdfContent(byte[] xmlStream, ICompoundKey<string> key, Func<byte[], byte[]> pdfEditor = null,
            bool ignoreNamespase = false, IParamsCatalog<object> catalog = null, bool isPdfA = false)
        {
            var html = new HtmlDocument();
            html.LoadHtml(Transform(xmlStream, key, ignoreNamespase, catalog));
            var writer = new HtmlPdfWriter(isPdfA);
            writer.AddHtml(html);
            var pdf = writer.Save();
            return pdfEditor != null ? pdfEditor(pdf) : pdf;
        }

        public string GetPdfFile(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null,
            Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false)
        {
            // Each call writes a new file under a fresh name; nothing here deletes it.
            return SaveTemp(GetPdfContent(xmlStream, key, pdfEditor, ignoreNamespase, catalog, isPdfA));
        }

        public string GetPdfFileFromHtml(Stream htmlStream)
        {
            return SaveTemp(HtmlToPdf(new[] { HtmlPdfWriter.Load(htmlStream) }));
        }

        public void GetPdfAndOpen(byte[] xmlStream, ICompoundKey<string> key, IParamsCatalog<object> catalog = null,
            Func<byte[], byte[]> pdfEditor = null, bool ignoreNamespase = false, bool isPdfA = false)
        {
            Open(GetPdfFile(xmlStream, key, catalog, pdfEditor, ignoreNamespase, isPdfA));
        }

        /// <summary>
        /// Prints the XML itself, indented, in a fixed-width font.
        /// </summary>
        public void GetPdfFromXmlAndOpen(string xmlStrig)
        {
            var writer = new HtmlPdfWriter(false);
            // XDocument.ToString re-indents the text; malformed XML throws XmlException before any
            // file is written.
            writer.AddPlainText(XDocument.Parse(xmlStrig).ToString());
            Open(SaveTemp(writer.Save()));
        }

        public void GetPdfFromHtmlAndOpen(Stream htmlStream)
        {
            Open(GetPdfFileFromHtml(htmlStream));
        }

        /// <summary>
        /// One PDF of all the HTMLs, each from a new page.
        /// </summary>
        public void GetPdfFromHtmlsAndOpen(IEnumerable<Stream> htmlsStreams)
        {
            // Select is lazy: each stream is read only when HtmlToPdf reaches it, in the order
            // given, so one stream that fails to load stops the whole PDF.
            Open(SaveTemp(HtmlToPdf(htmlsStreams.Select(HtmlPdfWriter.Load))));
        }

        public void GetPdfFromHtmlAndOpen(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            Open(SaveTemp(HtmlToPdf(new[] { document })));
        }

        private static byte[] HtmlToPdf(IEnumerable<HtmlDocument> htmls)
        {
            var writer = new HtmlPdfWriter(false);
            foreach (var html in htmls)
                writer.AddHtml(html);
            return writer.Save();
        }

        private string GetTemplatePath(ICompoundKey<string> key)
        {
            // Example: Prefix "Reports" and Key "Act" give <store>\PrintForms\Reports\Act.xslt; a
            // null Prefix makes Path.Combine throw.
            return Path.Combine(_dictionaryRepository.GetPathToDoctionaries(DictionaryStoreType.FileStoreFolder),
                PrintFormsFolder, key.Prefix, key.Key + TemplateExtension);
        }

        private string Transform(byte[] xmlStream, ICompoundKey<string> key, bool ignoreNamespase, IParamsCatalog<object> catalog)
        {
            var templatePath = GetTemplatePath(key);
            if (!Containts(key))
                throw new FileNotFoundException(string.Format("Не найдена печатная форма {0} {1}", key.Prefix, key.Key), templatePath);

            var resolver = new DictionaryXmlResolver(_dictionaryRepository);
            var transform = new XslCompiledTransform();
            // XsltSettings(true, false) allows document() and forbids embedded script; the same
            // resolver serves xsl:include and xsl:import here and document() calls during
            // Transform.
            transform.Load(templatePath, new XsltSettings(true, false), resolver);

            XDocument input;
            using (var stream = new MemoryStream(xmlStream))
                input = XDocument.Load(stream);
            // Every element is renamed to its local name, namespace declarations are dropped and
            // attributes are rebuilt with local names, so a template written without prefixes
            // still matches; e.g. <a:Файл xmlns:a="urn:x" a:Ид="1"> becomes <Файл Ид="1">. ToList
            // builds the new attributes before ReplaceAttributes removes the old ones they are
            // read from, and two attributes sharing a local name in different namespaces make it
            // throw.
            if (ignoreNamespase)
            {
                foreach (var element in input.Root.DescendantsAndSelf())
                {
                    element.Name = element.Name.LocalName;
                    element.ReplaceAttributes(element.Attributes().Where(a => !a.IsNamespaceDeclaration)
                        .Select(a => new XAttribute(a.Name.LocalName, a.Value)).ToList());
                }
            }

            // The template's own xsl:output settings drive the writer, so method, encoding and
            // indentation come from the print form.
            var output = new StringWriter();
            using (var reader = input.CreateReader())
            using (var writer = XmlWriter.Create(output, transform.OutputSettings))
                transform.Transform(reader, CreateArguments(XDocument.Load(templatePath), catalog), writer, resolver);
            return output.ToString();
        }

        private static XsltArgumentList CreateArguments(XDocument template, IParamsCatalog<object> catalog)
        {
            var arguments = new XsltArgumentList();
            if (catalog == null)
                return arguments;
            // Key objects are known only from a concrete ParamsCatalog<object>; any other catalog
            // gets the lookup by name alone.
            var keys = catalog is ParamsCatalog<object> ? ((ParamsCatalog<object>)catalog).Keys.ToList() : new List<object>();
            foreach (var name in template.Root.Elements(Xsl + "param").Select(p => (string)p.Attribute("name")))
            {
                var value = catalog.GetParameter(name);
                // When the lookup by the name string finds nothing, a catalog key whose ToString()
                // equals the name is tried, so a non-string key object printing as "Year" still
                // fills param Year.
                var key = keys.FirstOrDefault(k => k != null && k.ToString() == name);
                if (value == null && key != null)
                    value = catalog.GetParameter(key);
                // A parameter left without a value is not added, so the select default in the
                // template applies.
                if (value != null)
                    arguments.AddParam(name, string.Empty, ToXsltValue(value));
            }
            return arguments;
        }

        /// <summary>
        /// Booleans stay booleans, plain values become strings, other objects are serialized and
        /// given to the template as a node set.
        /// </summary>
        private static object ToXsltValue(object value)
        {
            // A bool is kept so the template sees a boolean rather than the strings True and
            // False.
            if (value is bool)
                return value;
            // Strings, numbers, DateTime and enums are formatted with the invariant culture, so
            // 1.5 reaches the template as 1.5 and not 1,5.
            if (value is IConvertible)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            // Anything else is written by XmlSerializer for its runtime type, which needs a public
            // type with a parameterless constructor, and the template gets the resulting document
            // as a node set.
            var document = new XDocument();
            using (var writer = document.CreateWriter())
                new XmlSerializer(value.GetType()).Serialize(writer, value);
            return document.CreateNavigator();
        }

        private static string SaveTemp(byte[] pdf)
        {
            // A GUID name keeps concurrent calls from writing the same file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(path, pdf);
            return path;
        }

        private static void Open(string path)
        {
            new ShellExecuteHelper().Open(path);
        }

        /// <summary>
        /// Reads the files a template names; one that is not on disk is looked up in the
        /// dictionaries by its file name.
        /// </summary>
        private class DictionaryXmlResolver : XmlUrlResolver
        {
            private readonly IDictionaryRepository _dictionaryRepository;

            public DictionaryXmlResolver(IDictionaryRepository dictionaryRepository)
            {
                _dictionaryRepository = dictionaryRepository;
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                // Only file URIs absent on disk go to the repository, keyed by the bare file name;
                // the folder is dropped, so two paths ending in Regions.xml ask for the same
                // dictionary. Existing files and other schemes use the normal XmlUrlResolver.
                if (absoluteUri.IsFile && !File.Exists(absoluteUri.LocalPath))
                    return _dictionaryRepository.GetDictionary(Path.GetFileName(absoluteUri.LocalPath));
                return base.GetEntity(absoluteUri, role, ofObjectToReturn);
            }
        }
    }
}
