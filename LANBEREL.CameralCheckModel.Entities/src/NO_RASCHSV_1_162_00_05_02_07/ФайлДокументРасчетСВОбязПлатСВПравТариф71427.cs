namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф71427 {
        
        private string дохВсПредField;
        
        private string дохВсПерField;
        
        private string дохЦелПостПредField;
        
        private string дохЦелПостПерField;
        
        private string дохГрантПредField;
        
        private string дохГрантПерField;
        
        private string дохЭкДеятПредField;
        
        private string дохЭкДеятПерField;
        
        private decimal долДохПредField;
        
        private bool долДохПредFieldSpecified;
        
        private decimal долДохПерField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохВсПред {
            get {
                return this.дохВсПредField;
            }
            set {
                this.дохВсПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохВсПер {
            get {
                return this.дохВсПерField;
            }
            set {
                this.дохВсПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЦелПостПред {
            get {
                return this.дохЦелПостПредField;
            }
            set {
                this.дохЦелПостПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЦелПостПер {
            get {
                return this.дохЦелПостПерField;
            }
            set {
                this.дохЦелПостПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохГрантПред {
            get {
                return this.дохГрантПредField;
            }
            set {
                this.дохГрантПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохГрантПер {
            get {
                return this.дохГрантПерField;
            }
            set {
                this.дохГрантПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЭкДеятПред {
            get {
                return this.дохЭкДеятПредField;
            }
            set {
                this.дохЭкДеятПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохЭкДеятПер {
            get {
                return this.дохЭкДеятПерField;
            }
            set {
                this.дохЭкДеятПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДолДохПред {
            get {
                return this.долДохПредField;
            }
            set {
                this.долДохПредField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДолДохПредSpecified {
            get {
                return this.долДохПредFieldSpecified;
            }
            set {
                this.долДохПредFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ДолДохПер {
            get {
                return this.долДохПерField;
            }
            set {
                this.долДохПерField = value;
            }
        }
    }
}
