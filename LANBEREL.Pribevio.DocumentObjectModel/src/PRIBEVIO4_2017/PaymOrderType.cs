#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
    public class PaymOrderType {
        
        private string nUMField;
        
        private System.DateTime dtField;
        
        private decimal sUMField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NUM {
            get {
                return this.nUMField;
            }
            set {
                this.nUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime DT {
            get {
                return this.dtField;
            }
            set {
                this.dtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SUM {
            get {
                return this.sUMField;
            }
            set {
                this.sUMField = value;
            }
        }
    }
}

#pragma warning restore 1591
