using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУ
    {
        public ФайлДокументСумНалПУ()
        {
            this.расОБНедИОField = new System.Collections.Generic.List<ФайлДокументСумНалПУРасОб1>();
            this.расОбДеятРФField = new System.Collections.Generic.List<ФайлДокументСумНалПУРасОб>();
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("РасОб", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУРасОб> РасОбДеятРФ
        {
            get
            {
                return this.расОбДеятРФField;
            }
            set
            {
                this.расОбДеятРФField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("РасОб", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУРасОб1> РасОБНедИО
        {
            get
            {
                return this.расОБНедИОField;
            }
            set
            {
                this.расОБНедИОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКТМО
        {
            get
            {
                return this.оКТМОField;
            }
            set
            {
                this.оКТМОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалПУ
        {
            get
            {
                return this.налПУField;
            }
            set
            {
                this.налПУField = value;
            }
        }

        private System.Collections.Generic.List<ФайлДокументСумНалПУРасОб> расОбДеятРФField;

        private System.Collections.Generic.List<ФайлДокументСумНалПУРасОб1> расОБНедИОField;

        private string кБКField;

        private string оКТМОField;

        private string налПУField;
    }
}
