using System.Xml.Serialization;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументДвижениеДенНПФДвижФинДеятРасход
    {
        private ДанПок4_56 срНапрField;

        private ДанПок4_56 погашКредField;

        private System.Collections.Generic.List<ДанПокДоп4П> допНаимField;

        public ФайлДокументДвижениеДенНПФДвижФинДеятРасход()
        {
            this.допНаимField = new System.Collections.Generic.List<ДанПокДоп4П>();
            this.погашКредField = new ДанПок4_56();
            this.срНапрField = new ДанПок4_56();
        }

        public ДанПок4_56 СрНапр
        {
            get
            {
                return this.срНапрField;
            }
            set
            {
                this.срНапрField = value;
            }
        }

        public ДанПок4_56 ПогашКред
        {
            get
            {
                return this.погашКредField;
            }
            set
            {
                this.погашКредField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public System.Collections.Generic.List<ДанПокДоп4П> ДопНаим
        {
            get
            {
                return this.допНаимField;
            }
            set
            {
                this.допНаимField = value;
            }
        }
    }
}
