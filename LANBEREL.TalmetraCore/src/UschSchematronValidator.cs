/*
 * Runs schematron rules embedded in an XSD against an XML document and turns each failed assertion
 * into an ITalmetraError. Validate chains five XSLT passes through fresh MemoryStreams: the first
 * four turn the XSD into a checking stylesheet, and the fifth applies that stylesheet to the XML
 * to produce an SVRL report, which is then scanned for failed-assert elements. Every stylesheet,
 * and every file the stylesheets pull in, is read from manifest resources under one base path
 * through UschSchematronValidatorResolver. That resolver also writes the document's file id into
 * uschFunctions.xsl.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.IO;
using System.Xml;
using LANBEREL.TalmetraCore.Entities;
using System;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.TalmetraCore
{
    public class UschSchematronValidator : IUschSchematronValidator
    {
        /// <summary>
        /// Prefix of manifest resource names. Nothing is inserted between it and a file name, so it
        /// must already end with the resource-name separator.
        /// </summary>
        private string _resourcesBasePath;
        private ITalmetraEntitiesFactory _talmetraEntitiesFactory;

        public UschSchematronValidator(string resourcesBasePath, ITalmetraEntitiesFactory talmetraEntitiesFactory)
        {
            _resourcesBasePath = resourcesBasePath;
            _talmetraEntitiesFactory = talmetraEntitiesFactory;
        }

        public List<ITalmetraError> Validate(Stream xmlStream, Stream xsdStream)
        {
            // The resolver is built first because its constructor loads the XML to read the file
            // id, which leaves the stream at its end; both streams are rewound right after.
            var resolver = new UschSchematronValidatorResolver(xmlStream, _resourcesBasePath);

            xmlStream.Position = 0;
            xsdStream.Position = 0;

            var step1StyleSheet = new XslCompiledTransform();
            // XsltSettings(true, true) enables the document() function and embedded script blocks,
            // and the resolver supplies any file the stylesheet imports or includes.
            step1StyleSheet.Load(XmlReader.Create(GetResource("ExtractSchFromXSD.xsl")), new XsltSettings(true, true), resolver);
            var stepOutput = new MemoryStream();
            step1StyleSheet.Transform(XmlReader.Create(xsdStream), null, XmlWriter.Create(stepOutput), resolver);
            stepOutput.Position = 0;

            var step2StyleSheet = new XslCompiledTransform();
            step2StyleSheet.Load(XmlReader.Create(GetResource("uschReady.xsl")), new XsltSettings(true, true), resolver);
            // Arguments are evaluated left to right, so the reader wraps the previous step's
            // output before the assignment swaps in a new stream for this step's result; the later
            // steps repeat this pattern.
            step2StyleSheet.Transform(XmlReader.Create(stepOutput), null, XmlWriter.Create(stepOutput = new MemoryStream()), resolver);
            stepOutput.Position = 0;

            var step3StyleSheet = new XslCompiledTransform();
            step3StyleSheet.Load(XmlReader.Create(GetResource("iso_dsdl_include.xsl")), new XsltSettings(true, true), resolver);
            step3StyleSheet.Transform(XmlReader.Create(stepOutput), null, XmlWriter.Create(stepOutput = new MemoryStream()), resolver);
            stepOutput.Position = 0;
            
            var step4StyleSheet = new XslCompiledTransform();
            step4StyleSheet.Load(XmlReader.Create(GetResource("iso_svrl_for_xslt1.xsl")), new XsltSettings(true, true), resolver);
            var args = new XsltArgumentList();
            args.AddParam("allow-foreign", "", "true");
            step4StyleSheet.Transform(XmlReader.Create(stepOutput), args, XmlWriter.Create(stepOutput = new MemoryStream()), resolver);
            stepOutput.Position = 0;
            
            var step5StyleSheet = new XslCompiledTransform();
            // The fourth step's output is itself a stylesheet, so it is loaded rather than
            // transformed, and the XML is rewound again because it was read once already.
            step5StyleSheet.Load(XmlReader.Create(stepOutput), new XsltSettings(true, true), resolver);
            xmlStream.Position = 0;
            step5StyleSheet.Transform(XmlReader.Create(xmlStream), null, XmlWriter.Create(stepOutput = new MemoryStream()), resolver);
            stepOutput.Position = 0;

            var report = XDocument.Load(XmlReader.Create(stepOutput));
            List<ITalmetraError> errors = new List<ITalmetraError>();
            // Failed-assert elements are matched by local name, so any prefix or namespace in the
            // report works; other report entries produce no error.
            foreach (var error in report.Descendants().Where(e => e.Name.LocalName == "failed-assert"))
            {
                string context = error.Attributes().FirstOrDefault(a => a.Name.LocalName == "location").With(at => at.Value);
                // The assertion text is split on '|': for "Tag | Message" the trimmed first piece
                // gives target tag "Tag" and the last gives description "Message"; with no '|'
                // both get the same text, and the middle pieces of "A|B|C" are dropped.
                string[] descriptionFromTarget = error.Elements().FirstOrDefault(e => e.Name.LocalName == "text").With(el => el.Value).With(t => t.Split('|'));
                string targetTag = descriptionFromTarget.FirstOrDefault().With(d => d.Trim());
                string description = descriptionFromTarget.LastOrDefault().With(e => e.Trim());
                ITalmetraError talmetraError = _talmetraEntitiesFactory.GetSchematronTalmetraError(description, context, targetTag);
                errors.Add(talmetraError);
            }

            return errors;
        }

        Stream GetResource(string name)
        {
            // A missing resource raises ApplicationException naming the resource instead of
            // returning null, so a wrong base path fails on the first stylesheet load.
            var path = _resourcesBasePath + name;
            Stream stream = typeof(UschSchematronValidator).Assembly.GetManifestResourceStream(path);
            if (stream == null) throw new ApplicationException("Не найден ресурс " + name);
            return stream;
        }
    }

    /// <summary>
    /// Serves every file URI from manifest resources by file name alone, so directory parts of the
    /// URI are ignored; URIs of any other scheme resolve to null.
    /// </summary>
    public class UschSchematronValidatorResolver : XmlResolver
    {
        private string _resourcesBasePath;
        /// <summary>
        /// Value of the ИдФайл attribute on the root Файл element, or "unknown" when it cannot be
        /// read.
        /// </summary>
        readonly string _fileName;
        
        public UschSchematronValidatorResolver(Stream xmlStream, string resourcesBasePath)
        {
            _resourcesBasePath = resourcesBasePath;

            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the load from fetching a DTD or any external entity.
                doc.XmlResolver = null;
                doc.Load(xmlStream);
                // SelectNodes on the document matches only a root element named Файл. When there
                // is none, the indexer returns null and the attribute access throws; that case, a
                // missing ИдФайл and unparsable XML all end in the catch below.
                _fileName = doc.SelectNodes("Файл")[0].Attributes["ИдФайл"].Value;
            }
            catch
            {
                _fileName = "unknown";
            }
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            if (absoluteUri.IsFile)
            {
                string name = Path.GetFileName(absoluteUri.AbsolutePath);
                if (name != "uschFunctions.xsl")
                    return GetResource(_resourcesBasePath, name);
                // uschFunctions.xsl is the one resource rewritten on the fly. It is read as UTF-8
                // text, every {{FILE_NAME}} placeholder is replaced by the file id with XML
                // special characters escaped, and the result is served as a new stream.
                var result = new MemoryStream();
                GetResource(_resourcesBasePath, name).StreamCopyTo(result);
                return new MemoryStream(
                    System.Text.Encoding.UTF8.GetBytes(
                        System.Text.Encoding.UTF8.GetString(result.ToArray())
                            .Replace("{{FILE_NAME}}", System.Security.SecurityElement.Escape(_fileName))
                        ));
            }
            return null;
        }

        static Stream GetResource(string path, string name)
        {
            Stream stream = typeof(UschSchematronValidator).Assembly.GetManifestResourceStream(path + name);
            if (stream == null) throw new ApplicationException("Не найден ресурс " + name);
            return stream;
        }

        public override System.Net.ICredentials Credentials
        {
            set { throw new NotSupportedException(); }
        }
    }
}
