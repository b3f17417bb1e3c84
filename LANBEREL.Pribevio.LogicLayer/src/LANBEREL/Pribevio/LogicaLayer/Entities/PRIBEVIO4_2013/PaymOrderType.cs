using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013
{
    [SerializableAttribute()]
    [GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    public class PaymOrderType
    {

        private string nUMField;

        private System.DateTime dtField;

        private decimal sUMField;

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string NUM
        {
            get
            {
                return this.nUMField;
            }
            set
            {
                this.nUMField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute(DataType = "date")]
        public System.DateTime DT
        {
            get
            {
                return this.dtField;
            }
            set
            {
                this.dtField = value;
            }
        }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public decimal SUM
        {
            get
            {
                return this.sUMField;
            }
            set
            {
                this.sUMField = value;
            }
        }
    }
}
