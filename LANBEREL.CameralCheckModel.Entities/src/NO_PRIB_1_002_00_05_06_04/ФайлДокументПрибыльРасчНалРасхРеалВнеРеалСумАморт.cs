namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльРасчНалРасхРеалВнеРеалСумАморт {
        
        private string сумАмортПерЛField;
        
        private string сумАмортПерНмАЛField;
        
        private string сумАмортПерНField;
        
        private string сумАмортПерНмАНField;
        
        private string методНачАмортField;
        
        private bool методНачАмортFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумАмортПерЛ {
            get {
                return this.сумАмортПерЛField;
            }
            set {
                this.сумАмортПерЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумАмортПерНмАЛ {
            get {
                return this.сумАмортПерНмАЛField;
            }
            set {
                this.сумАмортПерНмАЛField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумАмортПерН {
            get {
                return this.сумАмортПерНField;
            }
            set {
                this.сумАмортПерНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумАмортПерНмАН {
            get {
                return this.сумАмортПерНмАНField;
            }
            set {
                this.сумАмортПерНмАНField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string МетодНачАморт {
            get {
                return this.методНачАмортField;
            }
            set {
                this.методНачАмортField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool МетодНачАмортSpecified {
            get {
                return this.методНачАмортFieldSpecified;
            }
            set {
                this.методНачАмортFieldSpecified = value;
            }
        }
    }
}
