using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСвНП
    {
        public ФайлДокументСвНП()
        {
            this.нПЮЛField = new ФайлДокументСвНПНПЮЛ();
        }

        public ФайлДокументСвНПНПЮЛ НПЮЛ
        {
            get
            {
                return this.нПЮЛField;
            }
            set
            {
                this.нПЮЛField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВЭД
        {
            get
            {
                return this.оКВЭДField;
            }
            set
            {
                this.оКВЭДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тлф
        {
            get
            {
                return this.тлфField;
            }
            set
            {
                this.тлфField = value;
            }
        }

        private ФайлДокументСвНПНПЮЛ нПЮЛField;

        private string оКВЭДField;

        private string тлфField;
    }
}
