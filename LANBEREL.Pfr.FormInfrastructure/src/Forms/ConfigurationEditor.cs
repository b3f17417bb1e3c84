namespace LANBEREL.Pfr.FormInfrastructure.Forms {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class EditorType {
        
        private string nameCreatorField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NameCreator {
            get {
                return this.nameCreatorField;
            }
            set {
                this.nameCreatorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class Restriction {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationReportingInfosReportingInfoCustomYear {
        
        private ConfigurationReportingInfosReportingInfoCustomYearCustomPeriod[] customPeriodField;
        
        private string yearField;
        
        [System.Xml.Serialization.XmlElementAttribute("CustomPeriod")]
        public ConfigurationReportingInfosReportingInfoCustomYearCustomPeriod[] CustomPeriod {
            get {
                return this.customPeriodField;
            }
            set {
                this.customPeriodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/Schema/pfr/configuration")]
    public class ConfigurationReportingInfosReportingInfoCustomYearCustomPeriod {
        
        private int codeField;
        
        private string nameField;
        
        private int periodTypeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int PeriodType {
            get {
                return this.periodTypeField;
            }
            set {
                this.periodTypeField = value;
            }
        }
    }
}
