/*
 * Reads the control-check map embedded in this assembly and turns it into objects. Load
 * deserializes a ControlChecks root in the urn:controlChecksInfoPfr namespace into a list of
 * DeclarationCheckInfo entries. Each entry names a document type and a version by attribute and
 * holds CheckInCode children, each naming a check class. All values come back as raw strings, so
 * callers match them by exact text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace LANBEREL.Pfr.LogicLayer.ControlChecks
{
    [XmlRoot(Namespace = "urn:controlChecksInfoPfr", ElementName = "ControlChecks")]
    [Serializable()]
    public class ControlChecksInfoXml
    {
        private List<DeclarationCheckInfo> controlChecksField;

        public ControlChecksInfoXml()
        {
            controlChecksField = new List<DeclarationCheckInfo>();
        }

        /// <summary>
        /// The child elements are read from the empty namespace, not from the root's namespace, so
        /// a ControlCheck element must be unqualified to be picked up.
        /// </summary>
        [XmlElement("ControlCheck", Namespace = "")]
        public List<DeclarationCheckInfo> ControlChecks
        {
            get { return this.controlChecksField; }
            set { this.controlChecksField = value; }
        }

        /// <summary>
        /// The resource name is the fixed prefix joined to the dotted file name, and every call
        /// builds a new XmlSerializer and parses the whole map again.
        /// </summary>
        public static ControlChecksInfoXml Load()
        {
            const string xmlFileName = @"WorkWithDocuments.ControlChecks.Service.Implementation.ControlCheckMap.ControlCheckMap.xml";
            var assembly = typeof(ControlChecksInfoXml).Assembly;
            XmlSerializer serializer = new XmlSerializer(typeof(ControlChecksInfoXml));
            using (Stream stream = assembly.GetManifestResourceStream("LANBEREL.Pfr.LogicLayer." + xmlFileName))
            {
                return (ControlChecksInfoXml)serializer.Deserialize(stream);
            }
        }
    }
    public class CheckInCodeInfo
    {
        public CheckInCodeInfo()
        {
        }

        [XmlAttribute("CheckClassName")]
        public string CheckClassName { get; set; }
    }

    public class DeclarationCheckInfo
    {
        private List<CheckInCodeInfo> inCodeCheckField;
        private string documentTypeField;
        private string versionField;

        /// <summary>
        /// Because the list is created here, an entry with no CheckInCode elements deserializes to
        /// an empty list rather than null, so callers can enumerate it without a null test.
        /// </summary>
        public DeclarationCheckInfo()
        {
            this.inCodeCheckField = new List<CheckInCodeInfo>();
        }

        [XmlElement("CheckInCode")]
        public List<CheckInCodeInfo> InCodeChecks
        {
            get
            {
                return this.inCodeCheckField;
            }
            set
            {
                this.inCodeCheckField = value;
            }
        }

        [XmlAttribute("DocumentType")]
        public string DocumentType
        {
            get
            {
                return this.documentTypeField;
            }
            set
            {
                this.documentTypeField = value;
            }
        }

        /// <summary>
        /// Matched by exact string equality against the document's version text after its comma is
        /// replaced by a dot, so the map must write versions with a dot.
        /// </summary>
        [XmlAttribute("Version")]
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }
}
