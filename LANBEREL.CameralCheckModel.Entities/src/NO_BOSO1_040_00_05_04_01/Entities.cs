using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO1_040_00_05_04_01 {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтр {
        
        private ФайлДокументБалансСтрАктив активField;
        
        private ФайлДокументБалансСтрПассив пассивField;
        
        private ФайлДокументБалансСтрОКЕИ оКЕИField;
        
        public ФайлДокументБалансСтр() {
            this.пассивField = new ФайлДокументБалансСтрПассив();
            this.активField = new ФайлДокументБалансСтрАктив();
        }
        
        /// <remarks/>
        public ФайлДокументБалансСтрАктив Актив {
            get {
                return this.активField;
            }
            set {
                this.активField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСтрПассив Пассив {
            get {
                return this.пассивField;
            }
            set {
                this.пассивField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументБалансСтрОКЕИ ОКЕИ {
            get {
                return this.оКЕИField;
            }
            set {
                this.оКЕИField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтрАктив {
        
        private ОтчПрдПршТип нематАктField;
        
        private ОтчПрдПршТип оснСредствField;
        
        private ОтчПрдПршТип влМатЦенField;
        
        private ОтчПрдПршТип финВложField;
        
        private ОтчПрдПршТип отложНалАктField;
        
        private ОтчПрдПршТип запасField;
        
        private ОтчПрдПршТип нДСПриобрЦенField;
        
        private ОтчПрдПршТип доляПСЖизнField;
        
        private ОтчПрдПршТип доляПСИнField;
        
        private ОтчПрдПршТип дебитДолжField;
        
        private ОтчПрдПршТип депоПремField;
        
        private ОтчПрдПршТип денежнСрField;
        
        private ОтчПрдПршДопТип инАктивField;
        
        private ОтчПрдПршТип активИтогField;
        
        private string сумОтчБАField;
        
        private string сумПрдщБАField;
        
        private string сумПрдшвБАField;
        
        public ФайлДокументБалансСтрАктив() {
            this.активИтогField = new ОтчПрдПршТип();
            this.инАктивField = new ОтчПрдПршДопТип();
            this.денежнСрField = new ОтчПрдПршТип();
            this.депоПремField = new ОтчПрдПршТип();
            this.дебитДолжField = new ОтчПрдПршТип();
            this.доляПСИнField = new ОтчПрдПршТип();
            this.доляПСЖизнField = new ОтчПрдПршТип();
            this.нДСПриобрЦенField = new ОтчПрдПршТип();
            this.запасField = new ОтчПрдПршТип();
            this.отложНалАктField = new ОтчПрдПршТип();
            this.финВложField = new ОтчПрдПршТип();
            this.влМатЦенField = new ОтчПрдПршТип();
            this.оснСредствField = new ОтчПрдПршТип();
            this.нематАктField = new ОтчПрдПршТип();
        }
        
        /// <remarks/>
        public ОтчПрдПршТип НематАкт {
            get {
                return this.нематАктField;
            }
            set {
                this.нематАктField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ОснСредств {
            get {
                return this.оснСредствField;
            }
            set {
                this.оснСредствField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ВлМатЦен {
            get {
                return this.влМатЦенField;
            }
            set {
                this.влМатЦенField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ФинВлож {
            get {
                return this.финВложField;
            }
            set {
                this.финВложField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ОтложНалАкт {
            get {
                return this.отложНалАктField;
            }
            set {
                this.отложНалАктField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип Запас {
            get {
                return this.запасField;
            }
            set {
                this.запасField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип НДСПриобрЦен {
            get {
                return this.нДСПриобрЦенField;
            }
            set {
                this.нДСПриобрЦенField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДоляПСЖизн {
            get {
                return this.доляПСЖизнField;
            }
            set {
                this.доляПСЖизнField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДоляПСИн {
            get {
                return this.доляПСИнField;
            }
            set {
                this.доляПСИнField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДебитДолж {
            get {
                return this.дебитДолжField;
            }
            set {
                this.дебитДолжField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДепоПрем {
            get {
                return this.депоПремField;
            }
            set {
                this.депоПремField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДенежнСр {
            get {
                return this.денежнСрField;
            }
            set {
                this.денежнСрField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршДопТип ИнАктив {
            get {
                return this.инАктивField;
            }
            set {
                this.инАктивField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип АктивИтог {
            get {
                return this.активИтогField;
            }
            set {
                this.активИтогField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтчБА {
            get {
                return this.сумОтчБАField;
            }
            set {
                this.сумОтчБАField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщБА {
            get {
                return this.сумПрдщБАField;
            }
            set {
                this.сумПрдщБАField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшвБА {
            get {
                return this.сумПрдшвБАField;
            }
            set {
                this.сумПрдшвБАField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтрПассив {
        
        private ФайлДокументБалансСтрПассивЦелФин целФинField;
        
        private ФайлДокументБалансСтрПассивОбязат обязатField;
        
        private ФайлДокументБалансСтрПассивКапРез капРезField;
        
        private string сумОтчБПField;
        
        private string сумПрдщБПField;
        
        private string сумПрдшвБПField;
        
        public ФайлДокументБалансСтрПассив() {
            this.обязатField = new ФайлДокументБалансСтрПассивОбязат();
            this.целФинField = new ФайлДокументБалансСтрПассивЦелФин();
            this.капРезField = new ФайлДокументБалансСтрПассивКапРез();
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ЦелФин")]
        public ФайлДокументБалансСтрПассивЦелФин ЦелФин {
            get {
                return this.целФинField;
            }
            set {
                this.целФинField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("КапРез")]
        public ФайлДокументБалансСтрПассивКапРез КапРез {
            get {
                return this.капРезField;
            }
            set {
                this.капРезField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументБалансСтрПассивОбязат Обязат {
            get {
                return this.обязатField;
            }
            set {
                this.обязатField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтчБП {
            get {
                return this.сумОтчБПField;
            }
            set {
                this.сумОтчБПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщБП {
            get {
                return this.сумПрдщБПField;
            }
            set {
                this.сумПрдщБПField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшвБП {
            get {
                return this.сумПрдшвБПField;
            }
            set {
                this.сумПрдшвБПField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтрПассивКапРез {
        
        private ОтчПрдПршТип уставКапиталField;
        
        private ОтчПрдПршТип собствАкцииField;
        
        private ОтчПрдПршТип переоцИмущField;
        
        private ОтчПрдПршТип добКапиталField;
        
        private ОтчПрдПршТип резКапиталField;
        
        private ОтчПрдПршТип нераспПрибField;
        
        private ОтчПрдПршТип капРезИтогField;
        
        public ФайлДокументБалансСтрПассивКапРез() {
            this.капРезИтогField = new ОтчПрдПршТип();
            this.нераспПрибField = new ОтчПрдПршТип();
            this.резКапиталField = new ОтчПрдПршТип();
            this.добКапиталField = new ОтчПрдПршТип();
            this.переоцИмущField = new ОтчПрдПршТип();
            this.собствАкцииField = new ОтчПрдПршТип();
            this.уставКапиталField = new ОтчПрдПршТип();
        }
        
        /// <remarks/>
        public ОтчПрдПршТип УставКапитал {
            get {
                return this.уставКапиталField;
            }
            set {
                this.уставКапиталField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип СобствАкции {
            get {
                return this.собствАкцииField;
            }
            set {
                this.собствАкцииField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ПереоцИмущ {
            get {
                return this.переоцИмущField;
            }
            set {
                this.переоцИмущField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДобКапитал {
            get {
                return this.добКапиталField;
            }
            set {
                this.добКапиталField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип РезКапитал {
            get {
                return this.резКапиталField;
            }
            set {
                this.резКапиталField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип НераспПриб {
            get {
                return this.нераспПрибField;
            }
            set {
                this.нераспПрибField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип КапРезИтог {
            get {
                return this.капРезИтогField;
            }
            set {
                this.капРезИтогField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтрПассивЦелФин {
        
        private ОтчПрдПршТип целевСрField;
        
        private ОтчПрдПршТип недвОЦДвижИмField;
        
        private ОтчПрдПршТип целФинИтогField;
        
        public ФайлДокументБалансСтрПассивЦелФин() {
            this.целФинИтогField = new ОтчПрдПршТип();
            this.недвОЦДвижИмField = new ОтчПрдПршТип();
            this.целевСрField = new ОтчПрдПршТип();
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ЦелевСр {
            get {
                return this.целевСрField;
            }
            set {
                this.целевСрField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип НедвОЦДвижИм {
            get {
                return this.недвОЦДвижИмField;
            }
            set {
                this.недвОЦДвижИмField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ЦелФинИтог {
            get {
                return this.целФинИтогField;
            }
            set {
                this.целФинИтогField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансСтрПассивОбязат {
        
        private ОтчПрдПршТип резСтрахЖизField;
        
        private ОтчПрдПршТип резСтрахЖизИнField;
        
        private ОтчПрдПршТип заемСредствField;
        
        private ОтчПрдПршТип отложНалОбязField;
        
        private ОтчПрдПршТип оценОбязField;
        
        private ОтчПрдПршТип депоПремField;
        
        private ОтчПрдПршТип кредДолжField;
        
        private ОтчПрдПршТип доходБудущField;
        
        private ОтчПрдПршДопТип прочОбязатField;
        
        private ОтчПрдПршТип обязатИтогField;
        
        public ФайлДокументБалансСтрПассивОбязат() {
            this.обязатИтогField = new ОтчПрдПршТип();
            this.прочОбязатField = new ОтчПрдПршДопТип();
            this.доходБудущField = new ОтчПрдПршТип();
            this.кредДолжField = new ОтчПрдПршТип();
            this.депоПремField = new ОтчПрдПршТип();
            this.оценОбязField = new ОтчПрдПршТип();
            this.отложНалОбязField = new ОтчПрдПршТип();
            this.заемСредствField = new ОтчПрдПршТип();
            this.резСтрахЖизИнField = new ОтчПрдПршТип();
            this.резСтрахЖизField = new ОтчПрдПршТип();
        }
        
        /// <remarks/>
        public ОтчПрдПршТип РезСтрахЖиз {
            get {
                return this.резСтрахЖизField;
            }
            set {
                this.резСтрахЖизField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип РезСтрахЖизИн {
            get {
                return this.резСтрахЖизИнField;
            }
            set {
                this.резСтрахЖизИнField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ЗаемСредств {
            get {
                return this.заемСредствField;
            }
            set {
                this.заемСредствField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ОтложНалОбяз {
            get {
                return this.отложНалОбязField;
            }
            set {
                this.отложНалОбязField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ОценОбяз {
            get {
                return this.оценОбязField;
            }
            set {
                this.оценОбязField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДепоПрем {
            get {
                return this.депоПремField;
            }
            set {
                this.депоПремField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип КредДолж {
            get {
                return this.кредДолжField;
            }
            set {
                this.кредДолжField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ДоходБудущ {
            get {
                return this.доходБудущField;
            }
            set {
                this.доходБудущField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршДопТип ПрочОбязат {
            get {
                return this.прочОбязатField;
            }
            set {
                this.прочОбязатField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдПршТип ОбязатИтог {
            get {
                return this.обязатИтогField;
            }
            set {
                this.обязатИтогField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18408")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=true)]
    public class JavaScript {
    }
}
