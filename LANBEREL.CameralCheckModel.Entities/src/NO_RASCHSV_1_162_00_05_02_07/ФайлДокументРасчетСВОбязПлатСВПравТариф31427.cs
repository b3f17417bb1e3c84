namespace LANBEREL.CameralCheckModel.Entities.NO_RASCHSV_1_162_00_05_02_07 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументРасчетСВОбязПлатСВПравТариф31427 {
        
        private object itemField;
        
        private string срЧисл_9МПрField;
        
        private string срЧисл_ПерField;
        
        private string дох248_9МПрField;
        
        private string дох248_ПерField;
        
        private string дохКр5427_9МПрField;
        
        private string дохКр5427_ПерField;
        
        private decimal долДох5427_9МПрField;
        
        private bool долДох5427_9МПрFieldSpecified;
        
        private decimal долДох5427_ПерField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СвРеестрОрг", typeof(ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвРеестрОрг))]
        [System.Xml.Serialization.XmlElementAttribute("СвСвидУдРег", typeof(ФайлДокументРасчетСВОбязПлатСВПравТариф31427СвСвидУдРег))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_9МПр {
            get {
                return this.срЧисл_9МПрField;
            }
            set {
                this.срЧисл_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СрЧисл_Пер {
            get {
                return this.срЧисл_ПерField;
            }
            set {
                this.срЧисл_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_9МПр {
            get {
                return this.дох248_9МПрField;
            }
            set {
                this.дох248_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Дох248_Пер {
            get {
                return this.дох248_ПерField;
            }
            set {
                this.дох248_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_9МПр", DataType="integer")]
        public string ДохКр5427_9МПр {
            get {
                return this.дохКр5427_9МПрField;
            }
            set {
                this.дохКр5427_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДохКр5.427_Пер", DataType="integer")]
        public string ДохКр5427_Пер {
            get {
                return this.дохКр5427_ПерField;
            }
            set {
                this.дохКр5427_ПерField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох5.427_9МПр")]
        public decimal ДолДох5427_9МПр {
            get {
                return this.долДох5427_9МПрField;
            }
            set {
                this.долДох5427_9МПрField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ДолДох5427_9МПрSpecified {
            get {
                return this.долДох5427_9МПрFieldSpecified;
            }
            set {
                this.долДох5427_9МПрFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute("ДолДох5.427_Пер")]
        public decimal ДолДох5427_Пер {
            get {
                return this.долДох5427_ПерField;
            }
            set {
                this.долДох5427_ПерField = value;
            }
        }
    }
}
