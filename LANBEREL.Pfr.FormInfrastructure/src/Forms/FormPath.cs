using System;
using LANBEREL.Pfr.FormInfrastructure.Forms;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/PFR/FormPath")]
    [System.Xml.Serialization.XmlRootAttribute("FormPath", Namespace="http://www.vendor.example/PFR/FormPath")]
    public class FormPath : IFormPath
    {

        private string pathField;

        private string formNameField;

        private string _PDFPrintKey;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Path
        {
            get
            {
                return this.pathField;
            }
            set
            {
                this.pathField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FormName
        {
            get
            {
                return this.formNameField;
            }
            set
            {
                this.formNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PDFPrintKey
        {
            get
            {
                return this._PDFPrintKey;
            }
            set
            {
                this._PDFPrintKey = value;
            }
        }
    }
}
