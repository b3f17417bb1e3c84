using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокумент
    {
        public ФайлДокумент()
        {
            this.имущНДField = new System.Collections.Generic.List<ФайлДокументСумНалПУ>();
            this.подписантField = new ФайлДокументПодписант();
            this.свНПField = new ФайлДокументСвНП();
        }

        public ФайлДокументСвНП СвНП
        {
            get
            {
                return this.свНПField;
            }
            set
            {
                this.свНПField = value;
            }
        }

        public ФайлДокументПодписант Подписант
        {
            get
            {
                return this.подписантField;
            }
            set
            {
                this.подписантField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("СумНалПУ", IsNullable = false)]
        public System.Collections.Generic.List<ФайлДокументСумНалПУ> ИмущНД
        {
            get
            {
                return this.имущНДField;
            }
            set
            {
                this.имущНДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументКНД КНД
        {
            get
            {
                return this.кНДField;
            }
            set
            {
                this.кНДField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДок
        {
            get
            {
                return this.датаДокField;
            }
            set
            {
                this.датаДокField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период
        {
            get
            {
                return this.периодField;
            }
            set
            {
                this.периодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "gYear")]
        public string ОтчетГод
        {
            get
            {
                return this.отчетГодField;
            }
            set
            {
                this.отчетГодField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНО
        {
            get
            {
                return this.кодНОField;
            }
            set
            {
                this.кодНОField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКорр
        {
            get
            {
                return this.номКоррField;
            }
            set
            {
                this.номКоррField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПоМесту ПоМесту
        {
            get
            {
                return this.поМестуField;
            }
            set
            {
                this.поМестуField = value;
            }
        }

        private ФайлДокументСвНП свНПField;

        private ФайлДокументПодписант подписантField;

        private System.Collections.Generic.List<ФайлДокументСумНалПУ> имущНДField;

        private ФайлДокументКНД кНДField;

        private string датаДокField;

        private string периодField;

        private string отчетГодField;

        private string кодНОField;

        private string номКоррField;

        private ФайлДокументПоМесту поМестуField;
    }
}
