using System.Xml.Serialization;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументДвижениеДенНПФДвижИнвДеятПриход
    {
        private ДанПок4_356 срПостField;

        private ДанПок4_356 вырПродАктивField;

        private ДанПок4_356 вырПродЦБField;

        private ДанПок4_356 получДивField;

        private ДанПок4_356 получПроцField;

        private ДанПок4_56 погашЗаймField;

        private System.Collections.Generic.List<ДанПокДоп4П> допНаимField;

        public ФайлДокументДвижениеДенНПФДвижИнвДеятПриход()
        {
            this.допНаимField = new System.Collections.Generic.List<ДанПокДоп4П>();
            this.погашЗаймField = new ДанПок4_56();
            this.получПроцField = new ДанПок4_356();
            this.получДивField = new ДанПок4_356();
            this.вырПродЦБField = new ДанПок4_356();
            this.вырПродАктивField = new ДанПок4_356();
            this.срПостField = new ДанПок4_356();
        }

        public ДанПок4_356 СрПост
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

        public ДанПок4_356 ВырПродАктив
        {
            get
            {
                return this.вырПродАктивField;
            }
            set
            {
                this.вырПродАктивField = value;
            }
        }

        public ДанПок4_356 ВырПродЦБ
        {
            get
            {
                return this.вырПродЦБField;
            }
            set
            {
                this.вырПродЦБField = value;
            }
        }

        public ДанПок4_356 ПолучДив
        {
            get
            {
                return this.получДивField;
            }
            set
            {
                this.получДивField = value;
            }
        }

        public ДанПок4_356 ПолучПроц
        {
            get
            {
                return this.получПроцField;
            }
            set
            {
                this.получПроцField = value;
            }
        }

        public ДанПок4_56 ПогашЗайм
        {
            get
            {
                return this.погашЗаймField;
            }
            set
            {
                this.погашЗаймField = value;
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
