using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФ {
        
        private ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ доходНПФField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф доходНПФСтРефField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФРасход расходField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав отчРазмРезУставField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФПрибУб прибУбField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын влЦБОргРынField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын влЦБОргНеРынField;
        
        private ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож дрИнвВложField;
        
        private string сумПенсРезField;
        
        private decimal процДохРазмРезField;
        
        private bool процДохРазмРезFieldSpecified;
        
        private string налБазаField;

        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ ДоходНПФ {
            get {
                return this.доходНПФField;
            }
            set {
                this.доходНПФField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф ДоходНПФСтРеф {
            get {
                return this.доходНПФСтРефField;
            }
            set {
                this.доходНПФСтРефField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФРасход Расход {
            get {
                return this.расходField;
            }
            set {
                this.расходField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав ОтчРазмРезУстав {
            get {
                return this.отчРазмРезУставField;
            }
            set {
                this.отчРазмРезУставField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФПрибУб ПрибУб {
            get {
                return this.прибУбField;
            }
            set {
                this.прибУбField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын ВлЦБОргРын {
            get {
                return this.влЦБОргРынField;
            }
            set {
                this.влЦБОргРынField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын ВлЦБОргНеРын {
            get {
                return this.влЦБОргНеРынField;
            }
            set {
                this.влЦБОргНеРынField = value;
            }
        }
        
        public ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПенсРез {
            get {
                return this.сумПенсРезField;
            }
            set {
                this.сумПенсРезField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ПроцДохРазмРез {
            get {
                return this.процДохРазмРезField;
            }
            set {
                this.процДохРазмРезField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПроцДохРазмРезSpecified {
            get {
                return this.процДохРазмРезFieldSpecified;
            }
            set {
                this.процДохРазмРезFieldSpecified = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФ {
        
        private string доходНПФВсField;
        
        private string реалЦБРынField;
        
        private string отклВырЦБРынField;
        
        private string реалЦБНеРынField;
        
        private string отклВырЦБНеРынField;
        
        private string процГосЦБField;
        
        private string процЦБЭм2007Field;
        
        private string долУчДрОргField;
        
        private string процГосЦБУдНАField;
        
        private string процМунЦБ2007НАField;
        
        private string дрИнвВложField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДоходНПФВс {
            get {
                return this.доходНПФВсField;
            }
            set {
                this.доходНПФВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РеалЦБРын {
            get {
                return this.реалЦБРынField;
            }
            set {
                this.реалЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОтклВырЦБРын {
            get {
                return this.отклВырЦБРынField;
            }
            set {
                this.отклВырЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РеалЦБНеРын {
            get {
                return this.реалЦБНеРынField;
            }
            set {
                this.реалЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОтклВырЦБНеРын {
            get {
                return this.отклВырЦБНеРынField;
            }
            set {
                this.отклВырЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцГосЦБ {
            get {
                return this.процГосЦБField;
            }
            set {
                this.процГосЦБField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБЭм2007 {
            get {
                return this.процЦБЭм2007Field;
            }
            set {
                this.процЦБЭм2007Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДолУчДрОрг {
            get {
                return this.долУчДрОргField;
            }
            set {
                this.долУчДрОргField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцГосЦБУдНА {
            get {
                return this.процГосЦБУдНАField;
            }
            set {
                this.процГосЦБУдНАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцМунЦБ2007НА {
            get {
                return this.процМунЦБ2007НАField;
            }
            set {
                this.процМунЦБ2007НАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФДоходНПФСтРеф {
        
        private string доходНПФСтРефВсField;
        
        private string цБРынField;
        
        private string цБНеРынField;
        
        private string процГосЦБField;
        
        private string процЦБЭм2007Field;
        
        private string дрИнвВложField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДоходНПФСтРефВс {
            get {
                return this.доходНПФСтРефВсField;
            }
            set {
                this.доходНПФСтРефВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ЦБРын {
            get {
                return this.цБРынField;
            }
            set {
                this.цБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ЦБНеРын {
            get {
                return this.цБНеРынField;
            }
            set {
                this.цБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцГосЦБ {
            get {
                return this.процГосЦБField;
            }
            set {
                this.процГосЦБField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБЭм2007 {
            get {
                return this.процЦБЭм2007Field;
            }
            set {
                this.процЦБЭм2007Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФРасход {
        
        private string расходВсField;
        
        private string влЦБРынField;
        
        private string сумОтклЦБРынField;
        
        private string влЦБНеРынField;
        
        private string сумОтклЦБНеРынField;
        
        private string дрИнвВложField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string РасходВс {
            get {
                return this.расходВсField;
            }
            set {
                this.расходВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВлЦБРын {
            get {
                return this.влЦБРынField;
            }
            set {
                this.влЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтклЦБРын {
            get {
                return this.сумОтклЦБРынField;
            }
            set {
                this.сумОтклЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ВлЦБНеРын {
            get {
                return this.влЦБНеРынField;
            }
            set {
                this.влЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтклЦБНеРын {
            get {
                return this.сумОтклЦБНеРынField;
            }
            set {
                this.сумОтклЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФОтчРазмРезУстав {
        
        private string отчРазмРезУставВсField;
        
        private string цБРынField;
        
        private string цБНеРынField;
        
        private string процЦБField;
        
        private string процЦБЭм2007Field;
        
        private string долУчДрОргField;
        
        private string процЦБУдНАField;
        
        private string процЦБЭм2007УдНАField;
        
        private string дрИнвВложField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОтчРазмРезУставВс {
            get {
                return this.отчРазмРезУставВсField;
            }
            set {
                this.отчРазмРезУставВсField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ЦБРын {
            get {
                return this.цБРынField;
            }
            set {
                this.цБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ЦБНеРын {
            get {
                return this.цБНеРынField;
            }
            set {
                this.цБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБ {
            get {
                return this.процЦБField;
            }
            set {
                this.процЦБField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБЭм2007 {
            get {
                return this.процЦБЭм2007Field;
            }
            set {
                this.процЦБЭм2007Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДолУчДрОрг {
            get {
                return this.долУчДрОргField;
            }
            set {
                this.долУчДрОргField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБУдНА {
            get {
                return this.процЦБУдНАField;
            }
            set {
                this.процЦБУдНАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПроцЦБЭм2007УдНА {
            get {
                return this.процЦБЭм2007УдНАField;
            }
            set {
                this.процЦБЭм2007УдНАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФПрибУб {
        
        private string прибЦБРынField;
        
        private string сумИсклПрибЦБРынField;
        
        private string прибЦБНеРынField;
        
        private string сумИсклПрибЦБНеРынField;
        
        private string дохПроцЦБField;
        
        private string дохПроцЭм2007Field;
        
        private string дрИнвВложField;
        
        private string сумИсклДрИнвВложField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПрибЦБРын {
            get {
                return this.прибЦБРынField;
            }
            set {
                this.прибЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумИсклПрибЦБРын {
            get {
                return this.сумИсклПрибЦБРынField;
            }
            set {
                this.сумИсклПрибЦБРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ПрибЦБНеРын {
            get {
                return this.прибЦБНеРынField;
            }
            set {
                this.прибЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумИсклПрибЦБНеРын {
            get {
                return this.сумИсклПрибЦБНеРынField;
            }
            set {
                this.сумИсклПрибЦБНеРынField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохПроцЦБ {
            get {
                return this.дохПроцЦБField;
            }
            set {
                this.дохПроцЦБField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДохПроцЭм2007 {
            get {
                return this.дохПроцЭм2007Field;
            }
            set {
                this.дохПроцЭм2007Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ДрИнвВлож {
            get {
                return this.дрИнвВложField;
            }
            set {
                this.дрИнвВложField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумИсклДрИнвВлож {
            get {
                return this.сумИсклДрИнвВложField;
            }
            set {
                this.сумИсклДрИнвВложField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргРын {
        
        private string налБазаField;
        
        private string сумУбПредField;
        
        private string сумУбПризField;
        
        private string сумНеучУбытField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПред {
            get {
                return this.сумУбПредField;
            }
            set {
                this.сумУбПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПриз {
            get {
                return this.сумУбПризField;
            }
            set {
                this.сумУбПризField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеучУбыт {
            get {
                return this.сумНеучУбытField;
            }
            set {
                this.сумНеучУбытField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФВлЦБОргНеРын {
        
        private string налБазаField;
        
        private string остУбСдНеОбрField;
        
        private string остУбСдНеОбрНачField;
        
        private string сумУбПредField;
        
        private string сумУбПризField;
        
        private string сумУбПриз458Field;
        
        private string сумНеучУбытField;
        
        private string остУбыт458Field;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОстУбСдНеОбр {
            get {
                return this.остУбСдНеОбрField;
            }
            set {
                this.остУбСдНеОбрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОстУбСдНеОбрНач {
            get {
                return this.остУбСдНеОбрНачField;
            }
            set {
                this.остУбСдНеОбрНачField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПред {
            get {
                return this.сумУбПредField;
            }
            set {
                this.сумУбПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПриз {
            get {
                return this.сумУбПризField;
            }
            set {
                this.сумУбПризField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПриз458 {
            get {
                return this.сумУбПриз458Field;
            }
            set {
                this.сумУбПриз458Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеучУбыт {
            get {
                return this.сумНеучУбытField;
            }
            set {
                this.сумНеучУбытField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ОстУбыт458 {
            get {
                return this.остУбыт458Field;
            }
            set {
                this.остУбыт458Field = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльДохРасНалБазаНПФДрИнвВлож {
        
        private string налБазаField;
        
        private string сумУбПредField;
        
        private string сумУбПризField;
        
        private string сумНеучУбытField;

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПред {
            get {
                return this.сумУбПредField;
            }
            set {
                this.сумУбПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумУбПриз {
            get {
                return this.сумУбПризField;
            }
            set {
                this.сумУбПризField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеучУбыт {
            get {
                return this.сумНеучУбытField;
            }
            set {
                this.сумНеучУбытField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльЦелИспИмущ {
        
        private ФайлДокументПрибыльЦелИспИмущСвЦелСред[] свЦелСредField;
        
        private string стИмущСрдИтField;
        
        private string сумСрокНеИстИтField;
        
        private string сумИспНазнИтField;
        
        private string сумНеИспИтField;

        [System.Xml.Serialization.XmlElementAttribute("СвЦелСред")]
        public ФайлДокументПрибыльЦелИспИмущСвЦелСред[] СвЦелСред {
            get {
                return this.свЦелСредField;
            }
            set {
                this.свЦелСредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтИмущСрдИт {
            get {
                return this.стИмущСрдИтField;
            }
            set {
                this.стИмущСрдИтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумСрокНеИстИт {
            get {
                return this.сумСрокНеИстИтField;
            }
            set {
                this.сумСрокНеИстИтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумИспНазнИт {
            get {
                return this.сумИспНазнИтField;
            }
            set {
                this.сумИспНазнИтField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеИспИт {
            get {
                return this.сумНеИспИтField;
            }
            set {
                this.сумНеИспИтField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльЦелИспИмущСвЦелСред {
        
        private string кодВидПостField;
        
        private string датаПостField;
        
        private string срокИсполField;
        
        private string стИмущСрдField;
        
        private string сумСрокНеИстField;
        
        private string сумИспНазнField;
        
        private string сумНеИспField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВидПост {
            get {
                return this.кодВидПостField;
            }
            set {
                this.кодВидПостField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаПост {
            get {
                return this.датаПостField;
            }
            set {
                this.датаПостField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СрокИспол {
            get {
                return this.срокИсполField;
            }
            set {
                this.срокИсполField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СтИмущСрд {
            get {
                return this.стИмущСрдField;
            }
            set {
                this.стИмущСрдField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумСрокНеИст {
            get {
                return this.сумСрокНеИстField;
            }
            set {
                this.сумСрокНеИстField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумИспНазн {
            get {
                return this.сумИспНазнField;
            }
            set {
                this.сумИспНазнField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеИсп {
            get {
                return this.сумНеИспField;
            }
            set {
                this.сумНеИспField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльСвЦелСред {
        
        private string кодВидДоходField;
        
        private string сумДоходField;
        
        private string кодВидРасходField;
        
        private string сумРасходField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВидДоход {
            get {
                return this.кодВидДоходField;
            }
            set {
                this.кодВидДоходField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумДоход {
            get {
                return this.сумДоходField;
            }
            set {
                this.сумДоходField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВидРасход {
            get {
                return this.кодВидРасходField;
            }
            set {
                this.кодВидРасходField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумРасход {
            get {
                return this.сумРасходField;
            }
            set {
                this.сумРасходField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльСведДохФЛ {
        
        private ФайлДокументПрибыльСведДохФЛФЛПолучДох фЛПолучДохField;
        
        private ФайлДокументПрибыльСведДохФЛДохНалПер дохНалПерField;
        
        private ФайлДокументПрибыльСведДохФЛСумДох[] спрДохФЛField;
        
        private СумВычТип[] налВычСтандField;
        
        private string номерСправField;
        
        private string датаСправField;
        
        private string типField;

        public ФайлДокументПрибыльСведДохФЛФЛПолучДох ФЛПолучДох {
            get {
                return this.фЛПолучДохField;
            }
            set {
                this.фЛПолучДохField = value;
            }
        }
        
        public ФайлДокументПрибыльСведДохФЛДохНалПер ДохНалПер {
            get {
                return this.дохНалПерField;
            }
            set {
                this.дохНалПерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("СумДох", IsNullable=false)]
        public ФайлДокументПрибыльСведДохФЛСумДох[] СпрДохФЛ {
            get {
                return this.спрДохФЛField;
            }
            set {
                this.спрДохФЛField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("СумВыч", IsNullable=false)]
        public СумВычТип[] НалВычСтанд {
            get {
                return this.налВычСтандField;
            }
            set {
                this.налВычСтандField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомерСправ {
            get {
                return this.номерСправField;
            }
            set {
                this.номерСправField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСправ {
            get {
                return this.датаСправField;
            }
            set {
                this.датаСправField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Тип {
            get {
                return this.типField;
            }
            set {
                this.типField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибыльСведДохФЛФЛПолучДох {
        
        private ФИОТип фИОField;
        
        private АдрРФТип адрМЖРФField;
        
        private АдрИноТип адрМЖИноField;
        
        private string иННФЛField;
        
        private string иННИноField;
        
        private ФайлДокументПрибыльСведДохФЛФЛПолучДохСтатусНП статусНПField;
        
        private string датаРождField;
        
        private string граждField;
        
        private string кодВидДокField;
        
        private string серНомДокField;

        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        public АдрРФТип АдрМЖРФ {
            get {
                return this.адрМЖРФField;
            }
            set {
                this.адрМЖРФField = value;
            }
        }
        
        public АдрИноТип АдрМЖИно {
            get {
                return this.адрМЖИноField;
            }
            set {
                this.адрМЖИноField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННИно {
            get {
                return this.иННИноField;
            }
            set {
                this.иННИноField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПрибыльСведДохФЛФЛПолучДохСтатусНП СтатусНП {
            get {
                return this.статусНПField;
            }
            set {
                this.статусНПField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРожд {
            get {
                return this.датаРождField;
            }
            set {
                this.датаРождField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Гражд {
            get {
                return this.граждField;
            }
            set {
                this.граждField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодВидДок {
            get {
                return this.кодВидДокField;
            }
            set {
                this.кодВидДокField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерНомДок {
            get {
                return this.серНомДокField;
            }
            set {
                this.серНомДокField = value;
            }
        }
    }
}
