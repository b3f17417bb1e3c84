/*
 * Locates XAML, schema, dictionary and evaluator-config resources and turns them into streams or
 * XML trees. XAML is looked up among this assembly's embedded manifest resources by
 * case-insensitive name suffix. The other kinds are built into WPF pack URIs and opened with
 * Application.GetResourceStream. The Get...Document methods pass those streams to GetXml, which
 * rewinds the stream before loading and again afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml;
using System.Xml.Linq;

using LANBEREL.Utility.Extensions;
using LANBEREL.WpfFormEngine.Resources;

namespace LANBEREL.WpfFormEngine.Services
{
    public static class LoadResourcesService
    {
        public static readonly string PATH_REPOSITORY_PACK = @"pack://application:,,,/TORDALOR.Repository;component/";

        public static readonly string PATH_XAML = @"XAML/";
        public static readonly string PATH_XSD = @"XSD/";
        public static readonly string PATH_DICTIONARIES = @"VOC/";
        public static readonly string PATH_EVOLUTOR = @"FormControllers/FormFunction/Evaluator/Config/";

        public static readonly string XML_EXTENSION = ".xml";
        public static readonly string SCHEMA_EXTENSION = ".XSD";
        public static readonly string XAML_EXTENSION = ".xaml";

        public static Assembly asm = typeof(LoadResourcesService).Assembly;

        public static Stream GetXaml(string fileName)
        {
			
			//проверка на расширение .xaml
            string extension = Path.GetExtension(fileName);

            string finalPath;

            if (extension != XAML_EXTENSION)
            {
                // A different or missing extension is replaced. For example, "Forms/Main.xml"
                // becomes "forms/main.xaml", and a name with no extension simply gains ".xaml".
                // Because the comparison is case-sensitive, ".XAML" also lands here. The
                // lowercasing is harmless because the suffix match below ignores case.
                finalPath = fileName.ToLower().Substring(0, fileName.Length - extension.Length) + XAML_EXTENSION;
            }
            else
                finalPath = fileName;

            return GetStreamFromAssembly(finalPath);
        }

        public static Stream GetXsd(string strShemaName)
        {
            return GetStream(@"pack://application:,,,/TaxFormWpfEditor;component/" + PATH_XSD + strShemaName);
        }

        public static Stream GetDictionary(string strDicName)
        {
            return GetStream(PATH_REPOSITORY_PACK + PATH_DICTIONARIES + strDicName + XML_EXTENSION);
        }

        public static Stream GetEvolutorConfig(string strConfig)
        {
            return GetStream(FormResources.PATH_PACK + PATH_EVOLUTOR + strConfig + XML_EXTENSION);
        }

        public static Stream GetStream(string path)
        {
            // The returned stream belongs to the caller.
            return Application.GetResourceStream(new Uri(path)).Stream;
        }

        public static Stream GetStreamFromAssembly(string name)
        {
            // The suffix match passes ignoreCase true with a null culture, so "main.xaml" matches
            // a resource named "Some.Namespace.Forms.Main.xaml". Exactly one hit is required; zero
            // hits or several both raise an exception.
            var query = asm.GetManifestResourceNames().Where(e => e.EndsWith(name, true, null));
            if (query.Count() == 0)
            {
                throw new Exception("Ресурс не обнаружен " + name);
            }
            if (query.Count() > 1)
            {
                throw new Exception("Найдено несколько ресурсов " + name);
            }

            return asm.GetManifestResourceStream(query.First());
        }

        public static XDocument GetXSDDocument(string name)
        {
            return GetDocumentFromStream(GetXsd(name));
        }

        public static XDocument GetXAMLDocument(string name)
        {
            return GetDocumentFromStream(GetXaml(name));
        }

        public static XDocument GetDictionaryDocument(string name)
        {
            return GetDocumentFromStream(GetDictionary(name));
        }

        public static XDocument GetEvolutorConfigDocument(string name)
        {
            return GetDocumentFromStream(GetEvolutorConfig(name));
        }

        public static XDocument GetDocumentFromStream(Stream docStream)
        {
            return GetXml(docStream);
        }

        public static XElement GetXElementFromStream(Stream elemStream)
        {
            // Rewinding first means a stream that has already been read is still loaded from its
            // start. This requires a seekable stream.
            elemStream.Position = 0;
            using (XmlReader xr = XmlReader.Create(elemStream))
            {
                return XElement.Load(xr);
            }
        }

        private static XDocument GetXml(Stream docStream)
        {
            // Same rewind as in GetXElementFromStream; the XDocument is parsed from position zero
            // whatever the caller read before.
            docStream.Position = 0;
            using (StreamReader sr = new StreamReader(docStream, docStream.GetEncoding()))
            using (XmlReader xr = XmlReader.Create(sr))
            {
                var xDoc = XDocument.Load(xr);
                docStream.Position = 0;

                return xDoc;
            }
        }
    }
}
