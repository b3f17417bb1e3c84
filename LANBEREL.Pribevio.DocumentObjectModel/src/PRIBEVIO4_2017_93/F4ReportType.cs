namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93 {
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Расчетная ведомость страхователя
    /// </summary>
    [XmlRootAttribute("F4REPORT", Namespace="http://fz122.pribevio.ru", IsNullable=false)]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public class F4ReportType {
        
        private TitleType tITLEField;
        
        private F4infoType f4INFOField;
        
        private F4decodeType[] f4DECODEField;
        
        private F4DogovType[] f4DOGOVField;
        
        /// <remarks/>
        public TitleType TITLE {
            get {
                return this.tITLEField;
            }
            set {
                this.tITLEField = value;
            }
        }
        
        /// <remarks/>
        public F4infoType F4INFO {
            get {
                return this.f4INFOField;
            }
            set {
                this.f4INFOField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("F4DECODE")]
        public F4decodeType[] F4DECODE {
            get {
                return this.f4DECODEField;
            }
            set {
                this.f4DECODEField = value;
            }
        }
        
        /// <remarks/>
        [XmlElementAttribute("F4DOGOV")]
        public F4DogovType[] F4DOGOV {
            get {
                return this.f4DOGOVField;
            }
            set {
                this.f4DOGOVField = value;
            }
        }
    }
}
