using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_03_01
{
    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319.18408")]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ФайлДокументСумНалПУРасОбДанРасСтоимМес
    {
        public ФайлДокументСумНалПУРасОбДанРасСтоимМес()
        {
            this.втчНедИмField = new ОстСтоимМес();
            this.остСтом3112Field = new ОстСтоимМес();
            this.остСтом0112Field = new ОстСтоимМес();
            this.остСтом0111Field = new ОстСтоимМес();
            this.остСтом0110Field = new ОстСтоимМес();
            this.остСтом0109Field = new ОстСтоимМес();
            this.остСтом0108Field = new ОстСтоимМес();
            this.остСтом0107Field = new ОстСтоимМес();
            this.остСтом0106Field = new ОстСтоимМес();
            this.остСтом0105Field = new ОстСтоимМес();
            this.остСтом0104Field = new ОстСтоимМес();
            this.остСтом0103Field = new ОстСтоимМес();
            this.остСтом0102Field = new ОстСтоимМес();
            this.остСтом0101Field = new ОстСтоимМес();
        }

        public ОстСтоимМес ОстСтом0101
        {
            get
            {
                return this.остСтом0101Field;
            }
            set
            {
                this.остСтом0101Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0102
        {
            get
            {
                return this.остСтом0102Field;
            }
            set
            {
                this.остСтом0102Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0103
        {
            get
            {
                return this.остСтом0103Field;
            }
            set
            {
                this.остСтом0103Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0104
        {
            get
            {
                return this.остСтом0104Field;
            }
            set
            {
                this.остСтом0104Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0105
        {
            get
            {
                return this.остСтом0105Field;
            }
            set
            {
                this.остСтом0105Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0106
        {
            get
            {
                return this.остСтом0106Field;
            }
            set
            {
                this.остСтом0106Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0107
        {
            get
            {
                return this.остСтом0107Field;
            }
            set
            {
                this.остСтом0107Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0108
        {
            get
            {
                return this.остСтом0108Field;
            }
            set
            {
                this.остСтом0108Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0109
        {
            get
            {
                return this.остСтом0109Field;
            }
            set
            {
                this.остСтом0109Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0110
        {
            get
            {
                return this.остСтом0110Field;
            }
            set
            {
                this.остСтом0110Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0111
        {
            get
            {
                return this.остСтом0111Field;
            }
            set
            {
                this.остСтом0111Field = value;
            }
        }

        public ОстСтоимМес ОстСтом0112
        {
            get
            {
                return this.остСтом0112Field;
            }
            set
            {
                this.остСтом0112Field = value;
            }
        }

        public ОстСтоимМес ОстСтом3112
        {
            get
            {
                return this.остСтом3112Field;
            }
            set
            {
                this.остСтом3112Field = value;
            }
        }

        public ОстСтоимМес ВтчНедИм
        {
            get
            {
                return this.втчНедИмField;
            }
            set
            {
                this.втчНедИмField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
        public string СтОстВс
        {
            get
            {
                return this.стОстВсField;
            }
            set
            {
                this.стОстВсField = value;
            }
        }

        private ОстСтоимМес остСтом0101Field;

        private ОстСтоимМес остСтом0102Field;

        private ОстСтоимМес остСтом0103Field;

        private ОстСтоимМес остСтом0104Field;

        private ОстСтоимМес остСтом0105Field;

        private ОстСтоимМес остСтом0106Field;

        private ОстСтоимМес остСтом0107Field;

        private ОстСтоимМес остСтом0108Field;

        private ОстСтоимМес остСтом0109Field;

        private ОстСтоимМес остСтом0110Field;

        private ОстСтоимМес остСтом0111Field;

        private ОстСтоимМес остСтом0112Field;

        private ОстСтоимМес остСтом3112Field;

        private ОстСтоимМес втчНедИмField;

        private string стОстВсField;
    }
}
