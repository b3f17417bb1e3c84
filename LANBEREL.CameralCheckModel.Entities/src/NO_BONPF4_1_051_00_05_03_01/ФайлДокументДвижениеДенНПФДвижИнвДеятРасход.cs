using System.Xml.Serialization;
using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлДокументДвижениеДенНПФДвижИнвДеятРасход
    {
        private ДанПок4_356 срНапрField;

        private ДанПок4_356 приобрАктивField;

        private ДанПок4_356 приобрЦБField;

        private ДанПок4_56 предЗаймField;

        private ДанПок4_356 вознагрУКField;

        private ДанПок4_356 вознагрСпДепозField;

        private ДанПок4_356 налогиField;

        private System.Collections.Generic.List<ДанПокДоп4П> допНаимField;

        public ФайлДокументДвижениеДенНПФДвижИнвДеятРасход()
        {
            this.допНаимField = new System.Collections.Generic.List<ДанПокДоп4П>();
            this.налогиField = new ДанПок4_356();
            this.вознагрСпДепозField = new ДанПок4_356();
            this.вознагрУКField = new ДанПок4_356();
            this.предЗаймField = new ДанПок4_56();
            this.приобрЦБField = new ДанПок4_356();
            this.приобрАктивField = new ДанПок4_356();
            this.срНапрField = new ДанПок4_356();
        }

        public ДанПок4_356 СрНапр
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

        public ДанПок4_356 ПриобрАктив
        {
            get
            {
                return this.приобрАктивField;
            }
            set
            {
                this.приобрАктивField = value;
            }
        }

        public ДанПок4_356 ПриобрЦБ
        {
            get
            {
                return this.приобрЦБField;
            }
            set
            {
                this.приобрЦБField = value;
            }
        }

        public ДанПок4_56 ПредЗайм
        {
            get
            {
                return this.предЗаймField;
            }
            set
            {
                this.предЗаймField = value;
            }
        }

        public ДанПок4_356 ВознагрУК
        {
            get
            {
                return this.вознагрУКField;
            }
            set
            {
                this.вознагрУКField = value;
            }
        }

        public ДанПок4_356 ВознагрСпДепоз
        {
            get
            {
                return this.вознагрСпДепозField;
            }
            set
            {
                this.вознагрСпДепозField = value;
            }
        }

        public ДанПок4_356 Налоги
        {
            get
            {
                return this.налогиField;
            }
            set
            {
                this.налогиField = value;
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
