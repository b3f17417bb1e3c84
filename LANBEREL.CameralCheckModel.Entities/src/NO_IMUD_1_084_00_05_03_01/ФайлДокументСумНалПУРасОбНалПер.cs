using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОбНалПер
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string НалБаза
        {
            get
            {
                return this.налБазаField;
            }
            set
            {
                this.налБазаField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНалИсчисл
        {
            get
            {
                return this.сумНалИсчислField;
            }
            set
            {
                this.сумНалИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумАвИсчисл
        {
            get
            {
                return this.сумАвИсчислField;
            }
            set
            {
                this.сумАвИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгУмен
        {
            get
            {
                return this.кодЛгУменField;
            }
            set
            {
                this.кодЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумЛгУмен
        {
            get
            {
                return this.сумЛгУменField;
            }
            set
            {
                this.сумЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СумНалПред
        {
            get
            {
                return this.сумНалПредField;
            }
            set
            {
                this.сумНалПредField = value;
            }
        }

        private string налБазаField;

        private string сумНалИсчислField;

        private string сумАвИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        private string сумНалПредField;
    }
}
