using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвНПНПЮЛСвРеоргЮЛ
    {

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг ФормРеорг
        {
            get
            {
                return this.формРеоргField;
            }
            set
            {
                this.формРеоргField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return this.иННЮЛField;
            }
            set
            {
                this.иННЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КПП
        {
            get
            {
                return this.кППField;
            }
            set
            {
                this.кППField = value;
            }
        }

        private ФайлДокументСвНПНПЮЛСвРеоргЮЛФормРеорг формРеоргField;

        private string иННЮЛField;

        private string кППField;
    }
}
