using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlRoot(Namespace = "", IsNullable = true)]
    public class ОстСтоимМес
    {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтОстОН
        {
            get
            {
                return this.стОстОНField;
            }
            set
            {
                this.стОстОНField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string СтЛьгИмущ
        {
            get
            {
                return this.стЛьгИмущField;
            }
            set
            {
                this.стЛьгИмущField = value;
            }
        }

        private string стОстОНField;

        private string стЛьгИмущField;
    }
}
