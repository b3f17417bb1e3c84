#pragma warning disable 1591

namespace LANBEREL.CameralCheckModel.Entities.NO_IMUD_1_084_00_05_06_01 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСумНалПУРасОбРасчНал {
        
        private string стИмущField;
        
        private string кодНалЛьгField;
        
        private string стИмущНеоблField;
        
        private string долСтField;
        
        private string налБазаField;
        
        private string кодЛгПНСField;
        
        private decimal налСтавField;
        
        private decimal кждField;
        private bool кждFieldSpecified;

        private string сумНалИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        private string сумНалПредField;

        private string налИсчислПерField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтИмущ {
            get {
                return this.стИмущField;
            }
            set {
                this.стИмущField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНалЛьг {
            get {
                return this.кодНалЛьгField;
            }
            set {
                this.кодНалЛьгField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтИмущНеобл {
            get {
                return this.стИмущНеоблField;
            }
            set {
                this.стИмущНеоблField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСт {
            get {
                return this.долСтField;
            }
            set {
                this.долСтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгПНС {
            get {
                return this.кодЛгПНСField;
            }
            set {
                this.кодЛгПНСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалСтав {
            get {
                return this.налСтавField;
            }
            set {
                this.налСтавField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal Кжд {
            get {
                return this.кждField;
            }
            set {
                this.кждField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КждSpecified {
            get {
                return this.кждFieldSpecified;
            }
            set {
                this.кждFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсчисл {
            get {
                return this.сумНалИсчислField;
            }
            set {
                this.сумНалИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгУмен {
            get {
                return this.кодЛгУменField;
            }
            set {
                this.кодЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумЛгУмен {
            get {
                return this.сумЛгУменField;
            }
            set {
                this.сумЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалПред {
            get {
                return this.сумНалПредField;
            }
            set {
                this.сумНалПредField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислПер {
            get {
                return this.налИсчислПерField;
            }
            set {
                this.налИсчислПерField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСумНалПУИнфОбъект {
        
        private АдрФИАСТип адрОбъектРФField;
        
        private ФайлДокументСумНалПУИнфОбъектКодНомОбъект кодНомОбъектField;
        
        private string номОбъектField;
        
        private string оКОФField;
        
        private string стОст3112Field;
        
        public АдрФИАСТип АдрОбъектРФ {
            get {
                return this.адрОбъектРФField;
            }
            set {
                this.адрОбъектРФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСумНалПУИнфОбъектКодНомОбъект КодНомОбъект {
            get {
                return this.кодНомОбъектField;
            }
            set {
                this.кодНомОбъектField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомОбъект {
            get {
                return this.номОбъектField;
            }
            set {
                this.номОбъектField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКОФ {
            get {
                return this.оКОФField;
            }
            set {
                this.оКОФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтОст3112 {
            get {
                return this.стОст3112Field;
            }
            set {
                this.стОст3112Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументСумНалПУРасОб1 {
        
        private ФайлДокументСумНалПУРасОбВидИмущ1 видИмущField;
        
        private ФайлДокументСумНалПУРасОбВидСвед видСведField;
        
        private string номКадField;
        
        private string стКадастрField;
        
        private string стКадастрНеоблField;
        
        private string доляПравСобField;
        
        private string доля_63782Field;
        
        private string кодНалЛьгField;
        
        private string долСтField;
        
        private string налБазаField;
        
        private string кодЛгПНСField;
        
        private decimal налСтавField;
        
        private decimal коэфКвField;
        
        private decimal коэфКиField;
        private bool коэфКиFieldSpecified;

        private string сумНалИсчислField;

        private string кодЛгУменField;

        private string сумЛгУменField;

        private string налИсчислПерField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСумНалПУРасОбВидИмущ1 ВидИмущ {
            get {
                return this.видИмущField;
            }
            set {
                this.видИмущField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументСумНалПУРасОбВидСвед ВидСвед {
            get {
                return this.видСведField;
            }
            set {
                this.видСведField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКад {
            get {
                return this.номКадField;
            }
            set {
                this.номКадField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтКадастр {
            get {
                return this.стКадастрField;
            }
            set {
                this.стКадастрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтКадастрНеобл {
            get {
                return this.стКадастрНеоблField;
            }
            set {
                this.стКадастрНеоблField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДоляПравСоб {
            get {
                return this.доляПравСобField;
            }
            set {
                this.доляПравСобField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Доля_6.378.2")]
        public string Доля_63782 {
            get {
                return this.доля_63782Field;
            }
            set {
                this.доля_63782Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодНалЛьг {
            get {
                return this.кодНалЛьгField;
            }
            set {
                this.кодНалЛьгField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДолСт {
            get {
                return this.долСтField;
            }
            set {
                this.долСтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгПНС {
            get {
                return this.кодЛгПНСField;
            }
            set {
                this.кодЛгПНСField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалСтав {
            get {
                return this.налСтавField;
            }
            set {
                this.налСтавField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКв {
            get {
                return this.коэфКвField;
            }
            set {
                this.коэфКвField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal КоэфКи {
            get {
                return this.коэфКиField;
            }
            set {
                this.коэфКиField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КоэфКиSpecified {
            get {
                return this.коэфКиFieldSpecified;
            }
            set {
                this.коэфКиFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсчисл {
            get {
                return this.сумНалИсчислField;
            }
            set {
                this.сумНалИсчислField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодЛгУмен {
            get {
                return this.кодЛгУменField;
            }
            set {
                this.кодЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумЛгУмен {
            get {
                return this.сумЛгУменField;
            }
            set {
                this.сумЛгУменField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчислПер {
            get {
                return this.налИсчислПерField;
            }
            set {
                this.налИсчислПерField = value;
            }
        }
    }
}
#pragma warning restore 1591
