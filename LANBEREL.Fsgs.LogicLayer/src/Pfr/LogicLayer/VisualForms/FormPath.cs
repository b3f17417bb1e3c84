using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ComponentModel;


namespace LANBEREL.Pfr.LogicLayer.VisualForms {

    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/PFR/FormPath")]
    [System.Xml.Serialization.XmlRootAttribute("FormPath", Namespace="http://www.vendor.example/PFR/FormPath")]
    [Serializable]
    [GeneratedCode("xsd", "4.0.30319.33440")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    public class FormPath {
        private string pathField;

        private string formNameField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path {
            get {
                return this.pathField;
            }
            set {
                this.pathField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormName {
            get {
                return this.formNameField;
            }
            set {
                this.formNameField = value;
            }
        }
    }

}
