using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОб1
    {
        public ФайлДокументСумНалПУРасОб1()
        {
            this.налПерField = new ФайлДокументСумНалПУРасОбНалПер1();
            this.данРасField = new ФайлДокументСумНалПУРасОбДанРас1();
        }

        public ФайлДокументСумНалПУРасОбДанРас1 ДанРас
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

        public ФайлДокументСумНалПУРасОбНалПер1 НалПер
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

        private ФайлДокументСумНалПУРасОбДанРас1 данРасField;

        private ФайлДокументСумНалПУРасОбНалПер1 налПерField;
    }
}
