using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОб
    {
        public ФайлДокументСумНалПУРасОб()
        {
            this.налПерField = new ФайлДокументСумНалПУРасОбНалПер();
            this.данРасField = new ФайлДокументСумНалПУРасОбДанРас();
        }

        public ФайлДокументСумНалПУРасОбДанРас ДанРас
        {
            get
            {
                return this.данРасField;
            }
            set
            {
                this.данРасField = value;
            }
        }

        public ФайлДокументСумНалПУРасОбНалПер НалПер
        {
            get
            {
                return this.налПерField;
            }
            set
            {
                this.налПерField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВидИмущ
        {
            get
            {
                return this.видИмущField;
            }
            set
            {
                this.видИмущField = value;
            }
        }

        private ФайлДокументСумНалПУРасОбДанРас данРасField;

        private ФайлДокументСумНалПУРасОбНалПер налПерField;

        private string видИмущField;
    }
}
