using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОбДанРас
    {
        public ФайлДокументСумНалПУРасОбДанРас()
        {
            this.стоимМесField = new ФайлДокументСумНалПУРасОбДанРасСтоимМес();
        }

        public ФайлДокументСумНалПУРасОбДанРасСтоимМес СтоимМес
        {
            get
            {
                return this.стоимМесField;
            }
            set
            {
                this.стоимМесField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущ
        {
            get
            {
                return this.стИмущField;
            }
            set
            {
                this.стИмущField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНалЛьг
        {
            get
            {
                return this.кодНалЛьгField;
            }
            set
            {
                this.кодНалЛьгField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтИмущНеобл
        {
            get
            {
                return this.стИмущНеоблField;
            }
            set
            {
                this.стИмущНеоблField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСт
        {
            get
            {
                return this.долСтField;
            }
            set
            {
                this.долСтField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгПНС
        {
            get
            {
                return this.кодЛгПНСField;
            }
            set
            {
                this.кодЛгПНСField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НалСтав
        {
            get
            {
                return this.налСтавField;
            }
            set
            {
                this.налСтавField = value;
            }
        }

        private ФайлДокументСумНалПУРасОбДанРасСтоимМес стоимМесField;

        private string стИмущField;

        private string кодНалЛьгField;

        private string стИмущНеоблField;

        private string долСтField;

        private string кодЛгПНСField;

        private string налСтавField;
    }
}
