using System.Xml.Serialization;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументДвижениеДенНПФДвижФинДеятПриход
    {
        private ДанПок4_56 срПостField;

        private ДанПок4_56 получКредField;

        private System.Collections.Generic.List<ДанПокДоп4П> допНаимField;

        public ФайлДокументДвижениеДенНПФДвижФинДеятПриход()
        {
            this.допНаимField = new System.Collections.Generic.List<ДанПокДоп4П>();
            this.получКредField = new ДанПок4_56();
            this.срПостField = new ДанПок4_56();
        }

        public ДанПок4_56 СрПост
        {
            get
            {
                return this.срПостField;
            }
            set
            {
                this.срПостField = value;
            }
        }

        public ДанПок4_56 ПолучКред
        {
            get
            {
                return this.получКредField;
            }
            set
            {
                this.получКредField = value;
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
