using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументПодписант
    {
        public ФайлДокументПодписант()
        {
            this.свПредField = new ФайлДокументПодписантСвПред();
            this.фИОField = new ФИОТип();
        }

        public ФИОТип ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }

        public ФайлДокументПодписантСвПред СвПред
        {
            get
            {
                return this.свПредField;
            }
            set
            {
                this.свПредField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПодписантПрПодп ПрПодп
        {
            get
            {
                return this.прПодпField;
            }
            set
            {
                this.прПодпField = value;
            }
        }

        private ФИОТип фИОField;

        private ФайлДокументПодписантСвПред свПредField;

        private ФайлДокументПодписантПрПодп прПодпField;
    }
}
