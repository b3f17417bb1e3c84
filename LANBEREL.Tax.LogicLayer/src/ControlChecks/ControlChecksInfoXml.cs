using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LANBEREL.Tax.LogicLayer.ControlChecks
{
    /// <summary>
    /// Карта проверок контрольных соотношений из встроенного файла ControlChecksInfo.xml: для
    /// формата декларации - классы проверок, написанных в коде.
    /// </summary>
    [XmlRoot(Namespace = "urn:controlChecksInfoTax", ElementName = "ControlChecks")]
    [Serializable]
    public class ControlChecksInfoXml
    {
        private const string ResourceName = "LANBEREL.Tax.LogicLayer.ControlChecks.ControlChecksInfo.xml";

        public ControlChecksInfoXml()
        {
            ControlChecks = new List<DeclarationCheckInfo>();
        }

        [XmlElement("ControlCheck", Namespace = "")]
        public List<DeclarationCheckInfo> ControlChecks { get; set; }

        public static ControlChecksInfoXml Load()
        {
            var serializer = new XmlSerializer(typeof(ControlChecksInfoXml));
            using (Stream stream = typeof(ControlChecksInfoXml).Assembly.GetManifestResourceStream(ResourceName))
            {
                return (ControlChecksInfoXml)serializer.Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// Проверки одного формата декларации.
    /// </summary>
    public class DeclarationCheckInfo
    {
        public DeclarationCheckInfo()
        {
            InCodeChecks = new List<CheckInCodeInfo>();
        }

        /// <summary>
        /// Имя формата - имя файла схемы без расширения, например "NO_NDS_1_003_00_05_08_01".
        /// </summary>
        [XmlAttribute("Format")]
        public string Format { get; set; }

        [XmlElement("CheckInCode")]
        public List<CheckInCodeInfo> InCodeChecks { get; set; }
    }

    public class CheckInCodeInfo
    {
        [XmlAttribute("CheckClassName")]
        public string CheckClassName { get; set; }
    }
}
