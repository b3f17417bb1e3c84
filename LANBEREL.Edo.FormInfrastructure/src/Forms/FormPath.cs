// Данный исходный код был создан при помощи xsd, Версия=4.6.1055.0.

namespace LANBEREL.Edo.FormInfrastructure.Forms
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.quavomex.ru/EDO/FormPath")]
    [System.Xml.Serialization.XmlRootAttribute("FormPath", Namespace="http://www.quavomex.ru/EDO/FormPath", IsNullable=false)]
    public class FormPath: IFormPath
    {
        
        private string pathField;
        
        private string formNameField;

        private string pDFPrintKeyField;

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
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PDFPrintKey
        {
            get
            {
                return this.pDFPrintKeyField;
            }
            set
            {
                this.pDFPrintKeyField = value;
            }
        }
    }
}
