/*
 * Reads an XML configuration of reporting documents and looks up per-document settings by Knd code
 * and form version. LoadFrom, run directly or through the stream constructor, parses the XML and
 * keeps the root's default namespace, which every later element lookup is prefixed with. Version
 * and GetDocumentConfig throw until that has happened. ContainsDocument is the same lookup reduced
 * to a yes/no answer.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using LANBEREL.Tax.LogicLayer.Services;

namespace LANBEREL.Tax.LogicLayer.Services
{
    sealed class ReportingDataManageServiceConfig : IReportingDataManageServiceConfig
    {
        public ReportingDataManageServiceConfig()
        {
        }

        public ReportingDataManageServiceConfig(Stream configStream)
            : this()
        {
            LoadFrom(configStream);
        }

        private XDocument _config;

        private XNamespace _ns;

        /// <summary>
        /// Filled on the first read of Version and kept after that; a later LoadFrom call does not
        /// clear it.
        /// </summary>
        private Version _version = null;

        public Version Version
        {
            get
            {
                if (_version == null)
                {
                    _version = GetVersion();
                }

                return _version;
            }
        }

        private Version GetVersion()
        {
            if (_config == null)
            {
                throw new NullReferenceException("Configuration is not defined");
            }

            return new Version(_config.Root.Attribute("Version").Value);
        }

        public void LoadFrom(Stream configStream)
        {
            if (configStream == null)
            {
                throw new NullReferenceException();
            }

            // Text is decoded with code page 1251, and disposing the reader also closes
            // configStream.
            using (StreamReader sr = new StreamReader(configStream, Encoding.GetEncoding(1251)))
            {
                _config = XDocument.Load(sr);

                _ns = _config.Root.GetDefaultNamespace();
            }
        }

        public IReportingDocumentConfig GetDocumentConfig(string knd, Version formVersion)
        {
            if (_config == null)
            {
                throw new NullReferenceException("Configuration is not defined");
            }

            var doc = _config.Root.Element(_ns + "Documents").Elements(_ns + "Document")
                .Where(e => e.Attribute("Knd").Value == knd)
                .FirstOrDefault();

            if (doc != null)
            {
                // Versions are compared numerically, so a listed "5.01" matches formVersion 5.1,
                // but "5.1.0" does not, because its build part is 0 rather than unset.
                var param = doc.Elements(_ns + "Param").Where(x => x.Element(_ns + "Versions").Elements(_ns + "Value")
                    .Any(v => formVersion.CompareTo(new Version(v.Value)) == 0)).FirstOrDefault();

                if (param != null)
                {
                    return new ReportingDocumentConfig(param, _ns, knd, formVersion.ToString());
                }
            }

            // Returns null when no Document has this Knd, or when none of its Params lists the
            // version.
            return null;
        }

        public bool ContainsDocument(string knd, Version formVersion)
        {
            return GetDocumentConfig(knd, formVersion) != null;
        }
    }
}
