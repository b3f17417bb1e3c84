/*
 * Holds template-wide XML settings whose constructor defaults (Sign and NotEmpty true, Validation
 * Always) stay in force for any element the XML omits.
 */
using System;

using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    public class WsrtSettings
    {
        public WsrtSettings()
        {
            Sign = true;
            Validation = WsrtValidation.Always;
            NotEmpty = true;
        }

        [XmlIgnore]
        public WsrtTemplate OwnerTemplate { get; set; }

        [XmlElement("sign")]
        public bool Sign { get; set; }

        [XmlIgnore]
        public WsrtValidation Validation { get; set; }

        /// <summary>
        /// Carries Validation as its enum name. Parsing ignores case, an empty element keeps the
        /// current value, and an unknown name makes Enum.Parse throw ArgumentException.
        /// </summary>
        [XmlElement("validation")]
        public string ValidationSurrogate
        {
            get { return Validation.ToString(); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    return;

                Validation = (WsrtValidation) Enum.Parse(typeof (WsrtValidation), value, true);
            }
        }

        [XmlElement("notEmpty")]
        public bool NotEmpty { get; set; }
    }
}
