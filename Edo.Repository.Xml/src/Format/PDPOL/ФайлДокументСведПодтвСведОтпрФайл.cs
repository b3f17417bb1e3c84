namespace Edo.Repository.Xml.Format.PDPOL {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСведПодтвСведОтпрФайл {
        
        private string[] эЦППолФайлField;
        
        private string имяПостФайлаField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЭЦППолФайл")]
        public string[] ЭЦППолФайл {
            get {
                return this.эЦППолФайлField;
            }
            set {
                this.эЦППолФайлField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИмяПостФайла {
            get {
                return this.имяПостФайлаField;
            }
            set {
                this.имяПостФайлаField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПодписант {
        
        private ФИОТип фИОField;
        
        private string должностьField;

        /// <remarks/>
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Должность {
            get {
                return this.должностьField;
            }
            set {
                this.должностьField = value;
            }
        }
    }
}
