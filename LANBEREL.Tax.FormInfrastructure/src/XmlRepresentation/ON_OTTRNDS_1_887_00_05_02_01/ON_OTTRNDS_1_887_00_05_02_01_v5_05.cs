namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class НеКнПрСтрТип {
        
        private СвУчСдТип свПокупField;
        
        private СвУчСдТип свПосредField;
        
        private НеКнПрСтрТипКодВидОпер[] кодВидОперField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private decimal стоимПродСФВField;

        private bool стоимПродСФВFieldSpecified;
        
        private decimal стоимПродСФField;

        private bool стоимПродСФFieldSpecified;
        
        private НеКнПрСтрТипРаздел разделField;

        private bool разделFieldSpecified;
        
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        public СвУчСдТип СвПосред {
            get {
                return this.свПосредField;
            }
            set {
                this.свПосредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public НеКнПрСтрТипКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФВ {
            get {
                return this.стоимПродСФВField;
            }
            set {
                this.стоимПродСФВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФВSpecified {
            get {
                return this.стоимПродСФВFieldSpecified;
            }
            set {
                this.стоимПродСФВFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ {
            get {
                return this.стоимПродСФField;
            }
            set {
                this.стоимПродСФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФSpecified {
            get {
                return this.стоимПродСФFieldSpecified;
            }
            set {
                this.стоимПродСФFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public НеКнПрСтрТипРаздел Раздел {
            get {
                return this.разделField;
            }
            set {
                this.разделField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool РазделSpecified {
            get {
                return this.разделFieldSpecified;
            }
            set {
                this.разделFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class СвУчСдТип {
        
        private object itemField;
        
        [System.Xml.Serialization.XmlElementAttribute("СведИП", typeof(СвУчСдТипСведИП))]
        [System.Xml.Serialization.XmlElementAttribute("СведЮЛ", typeof(СвУчСдТипСведЮЛ))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute("ВСчФ_173.5Тип")]
    public partial class ВСчФ_1735Тип {
        
        private СвУчСдТип свПокупField;
        
        private string номСчФField;
        
        private string датаСчФField;
        
        private string оКВField;
        
        private decimal стоимТовБНалВсField;

        private bool стоимТовБНалВсFieldSpecified;
        
        private decimal стоимТовСНалВсField;

        private bool стоимТовСНалВсFieldSpecified;
        
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФ {
            get {
                return this.номСчФField;
            }
            set {
                this.номСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФ {
            get {
                return this.датаСчФField;
            }
            set {
                this.датаСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовБНалВс {
            get {
                return this.стоимТовБНалВсField;
            }
            set {
                this.стоимТовБНалВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимТовБНалВсSpecified {
            get {
                return this.стоимТовБНалВсFieldSpecified;
            }
            set {
                this.стоимТовБНалВсFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСНалВс {
            get {
                return this.стоимТовСНалВсField;
            }
            set {
                this.стоимТовСНалВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимТовСНалВсSpecified {
            get {
                return this.стоимТовСНалВсFieldSpecified;
            }
            set {
                this.стоимТовСНалВсFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ЖУчПСтрТип {
        
        private ЖУчПСтрТипКодВидОпер[] кодВидОперField;
        
        private СвУчСдТип свПродField;
        
        private СвУчСдТип свКомисField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private ЖУчПСтрТипКодВидСд кодВидСдField;

        private bool кодВидСдFieldSpecified;
        
        private string оКВField;
        
        private decimal стоимТовСчФВсField;

        private bool стоимТовСчФВсFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ЖУчПСтрТипКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        public СвУчСдТип СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        public СвУчСдТип СвКомис {
            get {
                return this.свКомисField;
            }
            set {
                this.свКомисField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ЖУчПСтрТипКодВидСд КодВидСд {
            get {
                return this.кодВидСдField;
            }
            set {
                this.кодВидСдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool КодВидСдSpecified {
            get {
                return this.кодВидСдFieldSpecified;
            }
            set {
                this.кодВидСдFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСчФВс {
            get {
                return this.стоимТовСчФВсField;
            }
            set {
                this.стоимТовСчФВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимТовСчФВсSpecified {
            get {
                return this.стоимТовСчФВсFieldSpecified;
            }
            set {
                this.стоимТовСчФВсFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ЖУчВСтрТип {
        
        private ЖУчВСтрТипКодВидОпер[] кодВидОперField;
        
        private СвУчСдТип свПокупField;
        
        private ЖУчВСтрТипСвПосрДеят[] свПосрДеятField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public ЖУчВСтрТипКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        public СвУчСдТип СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПосрДеят")]
        public ЖУчВСтрТипСвПосрДеят[] СвПосрДеят {
            get {
                return this.свПосрДеятField;
            }
            set {
                this.свПосрДеятField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ЖУчВСтрТипСвПосрДеят {
        
        private СвУчСдТип свПродField;
        
        private string номСчФОтПродField;
        
        private string датаСчФОтПродField;
        
        private string оКВField;
        
        private decimal стоимТовСчФВсField;

        private bool стоимТовСчФВсFieldSpecified;
        
        public СвУчСдТип СвПрод {
            get {
                return this.свПродField;
            }
            set {
                this.свПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФОтПрод {
            get {
                return this.номСчФОтПродField;
            }
            set {
                this.номСчФОтПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФОтПрод {
            get {
                return this.датаСчФОтПродField;
            }
            set {
                this.датаСчФОтПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимТовСчФВс {
            get {
                return this.стоимТовСчФВсField;
            }
            set {
                this.стоимТовСчФВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимТовСчФВсSpecified {
            get {
                return this.стоимТовСчФВсFieldSpecified;
            }
            set {
                this.стоимТовСчФВсFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class КнПродСтрТип {
        
        private КнПродСтрТипКодВидОпер[] кодВидОперField;
        
        private ДокПдтвОплТип[] докПдтвОплField;
        
        private СвУчСдТип[] свПокупField;
        
        private СвУчСдТип свПосField;
        
        private string номСчФПродField;
        
        private string датаСчФПродField;
        
        private string номИспрСчФField;
        
        private string датаИспрСчФField;
        
        private string номКСчФПродField;
        
        private string датаКСчФПродField;
        
        private string номИспрКСчФField;
        
        private string датаИспрКСчФField;
        
        private string оКВField;
        
        private decimal стоимПродСФВField;

        private bool стоимПродСФВFieldSpecified;
        
        private decimal стоимПродСФField;

        private bool стоимПродСФFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public КнПродСтрТипКодВидОпер[] КодВидОпер {
            get {
                return this.кодВидОперField;
            }
            set {
                this.кодВидОперField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ДокПдтвОплТип[] ДокПдтвОпл {
            get {
                return this.докПдтвОплField;
            }
            set {
                this.докПдтвОплField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public СвУчСдТип[] СвПокуп {
            get {
                return this.свПокупField;
            }
            set {
                this.свПокупField = value;
            }
        }
        
        public СвУчСдТип СвПос {
            get {
                return this.свПосField;
            }
            set {
                this.свПосField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод {
            get {
                return this.номСчФПродField;
            }
            set {
                this.номСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод {
            get {
                return this.датаСчФПродField;
            }
            set {
                this.датаСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрСчФ {
            get {
                return this.номИспрСчФField;
            }
            set {
                this.номИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ {
            get {
                return this.датаИспрСчФField;
            }
            set {
                this.датаИспрСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод {
            get {
                return this.номКСчФПродField;
            }
            set {
                this.номКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод {
            get {
                return this.датаКСчФПродField;
            }
            set {
                this.датаКСчФПродField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомИспрКСчФ {
            get {
                return this.номИспрКСчФField;
            }
            set {
                this.номИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ {
            get {
                return this.датаИспрКСчФField;
            }
            set {
                this.датаИспрКСчФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ {
            get {
                return this.оКВField;
            }
            set {
                this.оКВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФВ {
            get {
                return this.стоимПродСФВField;
            }
            set {
                this.стоимПродСФВField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФВSpecified {
            get {
                return this.стоимПродСФВFieldSpecified;
            }
            set {
                this.стоимПродСФВFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФ {
            get {
                return this.стоимПродСФField;
            }
            set {
                this.стоимПродСФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool СтоимПродСФSpecified {
            get {
                return this.стоимПродСФFieldSpecified;
            }
            set {
                this.стоимПродСФFieldSpecified = value;
            }
        }
    }
}
