using LANBEREL.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФИОТип {
        
        private string _фамилия;
        
        private string _имя;
        
        private string _отчество;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Фамилия {
            get {
                return this._фамилия;
            }
            set {
                this._фамилия = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Имя {
            get {
                return this._имя;
            }
            set {
                this._имя = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Отчество {
            get {
                return this._отчество;
            }
            set {
                this._отчество = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписант {
        
        private ФИОТип _фИОField;
        
        private ФИОТип _фИОГлБухField;
        
        private ФайлДокументПодписантСвПред _свПредField;
        
        private ФайлДокументПодписантПрПодп _прПодпField;

        public ФайлДокументПодписант() {
            this._свПредField = new ФайлДокументПодписантСвПред();
            this._фИОГлБухField = new ФИОТип();
            this._фИОField = new ФИОТип();
        }
        
        public ФИОТип ФИО {
            get {
                return this._фИОField;
            }
            set {
                this._фИОField = value;
            }
        }
        
        public ФИОТип ФИОГлБух {
            get {
                return this._фИОГлБухField;
            }
            set {
                this._фИОГлБухField = value;
            }
        }
        
        public ФайлДокументПодписантСвПред СвПред {
            get {
                return this._свПредField;
            }
            set {
                this._свПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПодписантПрПодп ПрПодп {
            get {
                return this._прПодпField;
            }
            set {
                this._прПодпField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписантСвПред {
        
        private string _наимДокField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимДок {
            get {
                return this._наимДокField;
            }
            set {
                this._наимДокField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБаланс {
        
        private ФайлДокументБалансАктив _активField;
        
        private ФайлДокументБалансПассив _пассивField;
        
        private ФайлДокументБалансОКУД _оКУДField;

        public ФайлДокументБаланс() {
            this._пассивField = new ФайлДокументБалансПассив();
            this._активField = new ФайлДокументБалансАктив();
        }
        
        public ФайлДокументБалансАктив Актив {
            get {
                return this._активField;
            }
            set {
                this._активField = value;
            }
        }
        
        public ФайлДокументБалансПассив Пассив {
            get {
                return this._пассивField;
            }
            set {
                this._пассивField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументБалансОКУД ОКУД {
            get {
                return this._оКУДField;
            }
            set {
                this._оКУДField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктив {
        
        private ФайлДокументБалансАктивВнеОбА _внеОбАField;
        
        private ФайлДокументБалансАктивОбА _обАField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансАктив() {
            this._обАField = new ФайлДокументБалансАктивОбА();
            this._внеОбАField = new ФайлДокументБалансАктивВнеОбА();
        }
        
        public ФайлДокументБалансАктивВнеОбА ВнеОбА {
            get {
                return this._внеОбАField;
            }
            set {
                this._внеОбАField = value;
            }
        }
        
        public ФайлДокументБалансАктивОбА ОбА {
            get {
                return this._обАField;
            }
            set {
                this._обАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивВнеОбА {
        
        private ОПП_ВПТип _нематАктField;
        
        private ОПП_ВПТип _резИсследField;
        
        private ОПП_ВПТип _неМатПоискАктField;
        
        private ОПП_ВПТип _матПоискАктField;
        
        private ОПП_ВПТип _оснСрField;
        
        private ОПП_ВПТип _влМатЦенField;
        
        private ОПП_ВПТип _финВложField;
        
        private ОПП_ВПТип _отлНалАктField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокВнеОбАField;
        
        private ОПП_ВПТип _прочВнеОбАField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансАктивВнеОбА() {
            this._прочВнеОбАField = new ОПП_ВПТип();
            this._вПокВнеОбАField = new System.Collections.Generic.List<ВПокОППТип>();
            this._отлНалАктField = new ОПП_ВПТип();
            this._финВложField = new ОПП_ВПТип();
            this._влМатЦенField = new ОПП_ВПТип();
            this._оснСрField = new ОПП_ВПТип();
            this._матПоискАктField = new ОПП_ВПТип();
            this._неМатПоискАктField = new ОПП_ВПТип();
            this._резИсследField = new ОПП_ВПТип();
            this._нематАктField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип НематАкт {
            get {
                return this._нематАктField;
            }
            set {
                this._нематАктField = value;
            }
        }
        
        public ОПП_ВПТип РезИсслед {
            get {
                return this._резИсследField;
            }
            set {
                this._резИсследField = value;
            }
        }
        
        public ОПП_ВПТип НеМатПоискАкт {
            get {
                return this._неМатПоискАктField;
            }
            set {
                this._неМатПоискАктField = value;
            }
        }
        
        public ОПП_ВПТип МатПоискАкт {
            get {
                return this._матПоискАктField;
            }
            set {
                this._матПоискАктField = value;
            }
        }
        
        public ОПП_ВПТип ОснСр {
            get {
                return this._оснСрField;
            }
            set {
                this._оснСрField = value;
            }
        }
        
        public ОПП_ВПТип ВлМатЦен {
            get {
                return this._влМатЦенField;
            }
            set {
                this._влМатЦенField = value;
            }
        }
        
        public ОПП_ВПТип ФинВлож {
            get {
                return this._финВложField;
            }
            set {
                this._финВложField = value;
            }
        }
        
        public ОПП_ВПТип ОтлНалАкт {
            get {
                return this._отлНалАктField;
            }
            set {
                this._отлНалАктField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокВнеОбА")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокВнеОбА {
            get {
                return this._вПокВнеОбАField;
            }
            set {
                this._вПокВнеОбАField = value;
            }
        }
        
        public ОПП_ВПТип ПрочВнеОбА {
            get {
                return this._прочВнеОбАField;
            }
            set {
                this._прочВнеОбАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансАктивОбА {
        
        private ОПП_ВПТип _запасыField;
        
        private ОПП_ВПТип _нДСПриобрЦенField;
        
        private ОПП_ВПТип _дебЗадField;
        
        private ОПП_ВПТип _финВложField;
        
        private ОПП_ВПТип _денежнСрField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокОбАField;
        
        private ОПП_ВПТип _прочОбАField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансАктивОбА() {
            this._прочОбАField = new ОПП_ВПТип();
            this._вПокОбАField = new System.Collections.Generic.List<ВПокОППТип>();
            this._денежнСрField = new ОПП_ВПТип();
            this._финВложField = new ОПП_ВПТип();
            this._дебЗадField = new ОПП_ВПТип();
            this._нДСПриобрЦенField = new ОПП_ВПТип();
            this._запасыField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип Запасы {
            get {
                return this._запасыField;
            }
            set {
                this._запасыField = value;
            }
        }
        
        public ОПП_ВПТип НДСПриобрЦен {
            get {
                return this._нДСПриобрЦенField;
            }
            set {
                this._нДСПриобрЦенField = value;
            }
        }
        
        public ОПП_ВПТип ДебЗад {
            get {
                return this._дебЗадField;
            }
            set {
                this._дебЗадField = value;
            }
        }
        
        public ОПП_ВПТип ФинВлож {
            get {
                return this._финВложField;
            }
            set {
                this._финВложField = value;
            }
        }
        
        public ОПП_ВПТип ДенежнСр {
            get {
                return this._денежнСрField;
            }
            set {
                this._денежнСрField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокОбА")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокОбА {
            get {
                return this._вПокОбАField;
            }
            set {
                this._вПокОбАField = value;
            }
        }
        
        public ОПП_ВПТип ПрочОбА {
            get {
                return this._прочОбАField;
            }
            set {
                this._прочОбАField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассив {
        
        private object _itemField;
        
        private ФайлДокументБалансПассивДолгосрОбяз _долгосрОбязField;
        
        private ФайлДокументБалансПассивКраткосрОбяз _краткосрОбязField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансПассив() {
            this._краткосрОбязField = new ФайлДокументБалансПассивКраткосрОбяз();
            this._долгосрОбязField = new ФайлДокументБалансПассивДолгосрОбяз();
        }
        
        [System.Xml.Serialization.XmlElementAttribute("КапРез", typeof(ФайлДокументБалансПассивКапРез))]
        [System.Xml.Serialization.XmlElementAttribute("ЦелевФин", typeof(ФайлДокументБалансПассивЦелевФин))]
        public object Item {
            get {
                return this._itemField;
            }
            set {
                this._itemField = value;
            }
        }
        
        public ФайлДокументБалансПассивДолгосрОбяз ДолгосрОбяз {
            get {
                return this._долгосрОбязField;
            }
            set {
                this._долгосрОбязField = value;
            }
        }
        
        public ФайлДокументБалансПассивКраткосрОбяз КраткосрОбяз {
            get {
                return this._краткосрОбязField;
            }
            set {
                this._краткосрОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивКапРез {
        
        private ОПП_ВПТип _уставКапиталField;
        
        private ОПП_ВПТип _собствАкцииField;
        
        private ОПП_ВПТип _переоцВнеОбАField;
        
        private ОПП_ВПТип _добКапиталField;
        
        private ОПП_ВПТип _резКапиталField;
        
        private ОПП_ВПТип _нераспПрибField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокКапРезField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансПассивКапРез() {
            this._вПокКапРезField = new System.Collections.Generic.List<ВПокОППТип>();
            this._нераспПрибField = new ОПП_ВПТип();
            this._резКапиталField = new ОПП_ВПТип();
            this._добКапиталField = new ОПП_ВПТип();
            this._переоцВнеОбАField = new ОПП_ВПТип();
            this._собствАкцииField = new ОПП_ВПТип();
            this._уставКапиталField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип УставКапитал {
            get {
                return this._уставКапиталField;
            }
            set {
                this._уставКапиталField = value;
            }
        }
        
        public ОПП_ВПТип СобствАкции {
            get {
                return this._собствАкцииField;
            }
            set {
                this._собствАкцииField = value;
            }
        }
        
        public ОПП_ВПТип ПереоцВнеОбА {
            get {
                return this._переоцВнеОбАField;
            }
            set {
                this._переоцВнеОбАField = value;
            }
        }
        
        public ОПП_ВПТип ДобКапитал {
            get {
                return this._добКапиталField;
            }
            set {
                this._добКапиталField = value;
            }
        }
        
        public ОПП_ВПТип РезКапитал {
            get {
                return this._резКапиталField;
            }
            set {
                this._резКапиталField = value;
            }
        }
        
        public ОПП_ВПТип НераспПриб {
            get {
                return this._нераспПрибField;
            }
            set {
                this._нераспПрибField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокКапРез")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокКапРез {
            get {
                return this._вПокКапРезField;
            }
            set {
                this._вПокКапРезField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивЦелевФин {
        
        private ОПП_ВПТип _пайФондField;
        
        private ОПП_ВПТип _целевКапиталField;
        
        private ОПП_ВПТип _целевСредстваField;
        
        private ОПП_ВПТип _фондИмущField;
        
        private ОПП_ВПТип _резервИнЦФField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокЦелФинField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансПассивЦелевФин() {
            this._вПокЦелФинField = new System.Collections.Generic.List<ВПокОППТип>();
            this._резервИнЦФField = new ОПП_ВПТип();
            this._фондИмущField = new ОПП_ВПТип();
            this._целевСредстваField = new ОПП_ВПТип();
            this._целевКапиталField = new ОПП_ВПТип();
            this._пайФондField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип ПайФонд {
            get {
                return this._пайФондField;
            }
            set {
                this._пайФондField = value;
            }
        }
        
        public ОПП_ВПТип ЦелевКапитал {
            get {
                return this._целевКапиталField;
            }
            set {
                this._целевКапиталField = value;
            }
        }
        
        public ОПП_ВПТип ЦелевСредства {
            get {
                return this._целевСредстваField;
            }
            set {
                this._целевСредстваField = value;
            }
        }
        
        public ОПП_ВПТип ФондИмущ {
            get {
                return this._фондИмущField;
            }
            set {
                this._фондИмущField = value;
            }
        }
        
        public ОПП_ВПТип РезервИнЦФ {
            get {
                return this._резервИнЦФField;
            }
            set {
                this._резервИнЦФField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокЦелФин")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокЦелФин {
            get {
                return this._вПокЦелФинField;
            }
            set {
                this._вПокЦелФинField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивДолгосрОбяз {
        
        private ОПП_ВПТип _заемСредствField;
        
        private ОПП_ВПТип _отложНалОбязField;
        
        private ОПП_ВПТип _оценОбязField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокДолгОбField;
        
        private ОПП_ВПТип _прочОбязField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансПассивДолгосрОбяз() {
            this._прочОбязField = new ОПП_ВПТип();
            this._вПокДолгОбField = new System.Collections.Generic.List<ВПокОППТип>();
            this._оценОбязField = new ОПП_ВПТип();
            this._отложНалОбязField = new ОПП_ВПТип();
            this._заемСредствField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип ЗаемСредств {
            get {
                return this._заемСредствField;
            }
            set {
                this._заемСредствField = value;
            }
        }
        
        public ОПП_ВПТип ОтложНалОбяз {
            get {
                return this._отложНалОбязField;
            }
            set {
                this._отложНалОбязField = value;
            }
        }
        
        public ОПП_ВПТип ОценОбяз {
            get {
                return this._оценОбязField;
            }
            set {
                this._оценОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокДолгОб")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокДолгОб {
            get {
                return this._вПокДолгОбField;
            }
            set {
                this._вПокДолгОбField = value;
            }
        }
        
        public ОПП_ВПТип ПрочОбяз {
            get {
                return this._прочОбязField;
            }
            set {
                this._прочОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументБалансПассивКраткосрОбяз {
        
        private ОПП_ВПТип _заемСредствField;
        
        private ОПП_ВПТип _кредитЗадолжField;
        
        private ОПП_ВПТип _доходБудущField;
        
        private ОПП_ВПТип _оценОбязField;
        
        private System.Collections.Generic.List<ВПокОППТип> _вПокКратОбField;
        
        private ОПП_ВПТип _прочОбязField;
        
        private string _пояснения;
        
        private string _сумОтч;
        
        private string _сумПрдщ;
        
        private string _сумПрдшв;

        public ФайлДокументБалансПассивКраткосрОбяз() {
            this._прочОбязField = new ОПП_ВПТип();
            this._вПокКратОбField = new System.Collections.Generic.List<ВПокОППТип>();
            this._оценОбязField = new ОПП_ВПТип();
            this._доходБудущField = new ОПП_ВПТип();
            this._кредитЗадолжField = new ОПП_ВПТип();
            this._заемСредствField = new ОПП_ВПТип();
        }
        
        public ОПП_ВПТип ЗаемСредств {
            get {
                return this._заемСредствField;
            }
            set {
                this._заемСредствField = value;
            }
        }
        
        public ОПП_ВПТип КредитЗадолж {
            get {
                return this._кредитЗадолжField;
            }
            set {
                this._кредитЗадолжField = value;
            }
        }
        
        public ОПП_ВПТип ДоходБудущ {
            get {
                return this._доходБудущField;
            }
            set {
                this._доходБудущField = value;
            }
        }
        
        public ОПП_ВПТип ОценОбяз {
            get {
                return this._оценОбязField;
            }
            set {
                this._оценОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокКратОб")]
        public System.Collections.Generic.List<ВПокОППТип> ВПокКратОб {
            get {
                return this._вПокКратОбField;
            }
            set {
                this._вПокКратОбField = value;
            }
        }
        
        public ОПП_ВПТип ПрочОбяз {
            get {
                return this._прочОбязField;
            }
            set {
                this._прочОбязField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Пояснения {
            get {
                return this._пояснения;
            }
            set {
                this._пояснения = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумОтч {
            get {
                return this._сумОтч;
            }
            set {
                this._сумОтч = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдщ {
            get {
                return this._сумПрдщ;
            }
            set {
                this._сумПрдщ = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумПрдшв {
            get {
                return this._сумПрдшв;
            }
            set {
                this._сумПрдшв = value;
            }
        }
    }
}
