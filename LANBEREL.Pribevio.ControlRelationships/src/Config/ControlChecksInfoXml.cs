/*
 * Reads the control-check configuration from an XML resource embedded in this assembly and turns
 * matching entries into check objects. Load deserializes a ControlChecks root in the
 * urn:controlChecks namespace. Each ControlCheck element carries DocumentType and Version
 * attributes and any number of CheckInCode children that name a check class. Load then stores the
 * resolve function, because GetDeclarationChecks hands it to every InCodeCheck it builds.
 * HasCheckFor answers whether any entry matches a type and version.
 */
using LANBEREL.Pribevio.ControlRelationships.Checks;
using LANBEREL.Pribevio.ControlRelationships.Configuration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Pribevio.ControlRelationships.Config {

    /// <summary>
    /// One CheckInCode element; its CheckClassName is passed unchanged to the InCodeCheck
    /// constructor.
    /// </summary>
    public class CheckInCodeInfo
    {
        public CheckInCodeInfo() {}

        [XmlAttribute("CheckClassName")]
        public string CheckClassName { get; set; }
    }

    [Serializable()]
    [XmlRootAttribute("ControlChecks", Namespace = "urn:controlChecks")]
    public class ControlChecksInfoXml : IControlChecksConfiguration
    {
        private List<CheckInfo> _controlChecksField;
        private Func<Type, object> _resolveStrategy;

        /// <summary>
        /// The list starts empty and the deserializer fills it from the ControlCheck elements.
        /// </summary>
        protected ControlChecksInfoXml()
        {
            _controlChecksField = new List<CheckInfo>();
        }

        /// <summary>
        /// pathToXmlConfig is a manifest resource name in the assembly that declares this class,
        /// not a file-system path.
        /// </summary>
        public static ControlChecksInfoXml Load(string pathToXmlConfig, Func<Type, object> resolveStrategy)
        {
            Assembly asm = typeof(ControlChecksInfoXml).Assembly;
            XmlSerializer serializer = new XmlSerializer(typeof(ControlChecksInfoXml));
            using (Stream stream = asm.GetManifestResourceStream(pathToXmlConfig))
            {
                ControlChecksInfoXml config = (ControlChecksInfoXml)serializer.Deserialize(stream);
                // ResolveStrategy is marked XmlIgnore, so deserialization never sets it. Without
                // this assignment, checks built later would receive null.
                config.ResolveStrategy = resolveStrategy;
                return config;
            }
        }

        [XmlIgnore()]
        public Func<Type, object> ResolveStrategy
        {
            get { return _resolveStrategy; }
            set { _resolveStrategy = value; }
        }
        /// <summary>
        /// Namespace "" makes ControlCheck elements unqualified even though the root element is in
        /// urn:controlChecks.
        /// </summary>
        [XmlElement("ControlCheck", Namespace = "")]
        public List<CheckInfo> ControlChecks
        {
            get { return this._controlChecksField; }
            set { this._controlChecksField = value; }
        }

        /// <summary>
        /// Entries are matched by exact, case-sensitive equality on both strings. Each matching
        /// entry adds one InCodeCheck per CheckInCode, in document order, and duplicates are kept.
        /// For example, two matching entries with 2 and 1 CheckInCode children yield 3 checks. No
        /// match yields an empty list.
        /// </summary>
        public IEnumerable<IDocumentCheck> GetDeclarationChecks(string documentType, string version)
        {
            List<IDocumentCheck> result = new List<IDocumentCheck>();

            var checks = this.ControlChecks.Where(c => c.DocumentType == documentType && c.Version == version);

            foreach (var check in checks)
            {
                foreach (var inCode in check.InCodeChecks)
                {
                    result.Add(new InCodeCheck(inCode.CheckClassName, this._resolveStrategy));
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same predicate as GetDeclarationChecks. It is true even when the matching
        /// entries have no CheckInCode children, in which case no checks are built.
        /// </summary>
        public bool HasCheckFor(string documentType, string version)
        {
            return this.ControlChecks.Any(c => c.DocumentType == documentType && c.Version == version);
        }
    }

    /// <summary>
    /// One ControlCheck element, keyed by its DocumentType and Version attributes.
    /// </summary>
    public class CheckInfo {
        private List<CheckInCodeInfo> inCodeCheckField;
        private string documentTypeField;
        private string versionField;

        public CheckInfo() {
            this.inCodeCheckField = new List<CheckInCodeInfo>();
        }
        /// <summary>
        /// CheckInCode elements appear directly under ControlCheck, with no wrapping list element.
        /// </summary>
        [XmlElement("CheckInCode")]
        public List<CheckInCodeInfo> InCodeChecks {
            get {
                return this.inCodeCheckField;
            }
            set {
                this.inCodeCheckField = value;
            }
        }

        [XmlAttribute("DocumentType")]
        public string DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }

        [XmlAttribute("Version")]
        public string Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
}
