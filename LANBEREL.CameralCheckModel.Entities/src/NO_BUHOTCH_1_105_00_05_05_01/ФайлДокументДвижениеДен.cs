using System.Collections.Generic;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДен {
        private ФайлДокументДвижениеДенТекОпер _текОпер;
        private ФайлДокументДвижениеДенИнвОпер _инвОпер;
        private ФайлДокументДвижениеДенФинОпер _финОпер;
        private ОПТип _сальдоОтч;
        private ОПТип _остНачОтч;
        private ОПТип _остКонОтч;
        private ОПТип _влИзмКурс;
        private string _оКУД;
        
        public ФайлДокументДвижениеДен() {
            this._влИзмКурс = new ОПТип();
            this._остКонОтч = new ОПТип();
            this._остНачОтч = new ОПТип();
            this._сальдоОтч = new ОПТип();
            this._финОпер = new ФайлДокументДвижениеДенФинОпер();
            this._инвОпер = new ФайлДокументДвижениеДенИнвОпер();
            this._текОпер = new ФайлДокументДвижениеДенТекОпер();
        }
        
        public ФайлДокументДвижениеДенТекОпер ТекОпер {
            get {
                return this._текОпер;
            }
            set {
                this._текОпер = value;
            }
        }
        
        public ФайлДокументДвижениеДенИнвОпер ИнвОпер {
            get {
                return this._инвОпер;
            }
            set {
                this._инвОпер = value;
            }
        }
        
        public ФайлДокументДвижениеДенФинОпер ФинОпер {
            get {
                return this._финОпер;
            }
            set {
                this._финОпер = value;
            }
        }
        
        public ОПТип СальдоОтч {
            get {
                return this._сальдоОтч;
            }
            set {
                this._сальдоОтч = value;
            }
        }
        
        public ОПТип ОстНачОтч {
            get {
                return this._остНачОтч;
            }
            set {
                this._остНачОтч = value;
            }
        }
        
        public ОПТип ОстКонОтч {
            get {
                return this._остКонОтч;
            }
            set {
                this._остКонОтч = value;
            }
        }
        
        public ОПТип ВлИзмКурс {
            get {
                return this._влИзмКурс;
            }
            set {
                this._влИзмКурс = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКУД {
            get {
                return this._оКУД;
            }
            set {
                this._оКУД = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенТекОпер {
        private ОПТип _сальдоТек;
        private ФайлДокументДвижениеДенТекОперПоступ _поступ;
        private ФайлДокументДвижениеДенТекОперПлатеж _платеж;
        
        public ФайлДокументДвижениеДенТекОпер() {
            this._платеж = new ФайлДокументДвижениеДенТекОперПлатеж();
            this._поступ = new ФайлДокументДвижениеДенТекОперПоступ();
            this._сальдоТек = new ОПТип();
        }
        
        public ОПТип СальдоТек {
            get {
                return this._сальдоТек;
            }
            set {
                this._сальдоТек = value;
            }
        }
        
        public ФайлДокументДвижениеДенТекОперПоступ Поступ {
            get {
                return this._поступ;
            }
            set {
                this._поступ = value;
            }
        }
        
        public ФайлДокументДвижениеДенТекОперПлатеж Платеж {
            get {
                return this._платеж;
            }
            set {
                this._платеж = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенТекОперПоступ {
        private ОПТип _продПТРУ;
        private ОПТип _арЛицИнПлат;
        private ОПТип _продФинВлож;
        private List<ВПокОПТип> _вПокТекПост;
        private ОП_ДТип _прочПоступ;
        private string _сумОтч;
        private string _сумПред;
        
        public ФайлДокументДвижениеДенТекОперПоступ() {
            this._прочПоступ = new ОП_ДТип();
            this._вПокТекПост = new List<ВПокОПТип>();
            this._продФинВлож = new ОПТип();
            this._арЛицИнПлат = new ОПТип();
            this._продПТРУ = new ОПТип();
        }
        
        public ОПТип ПродПТРУ {
            get {
                return this._продПТРУ;
            }
            set {
                this._продПТРУ = value;
            }
        }
        
        public ОПТип АрЛицИнПлат {
            get {
                return this._арЛицИнПлат;
            }
            set {
                this._арЛицИнПлат = value;
            }
        }
        
        public ОПТип ПродФинВлож {
            get {
                return this._продФинВлож;
            }
            set {
                this._продФинВлож = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокТекПост")]
        public List<ВПокОПТип> ВПокТекПост {
            get {
                return this._вПокТекПост;
            }
            set {
                this._вПокТекПост = value;
            }
        }
        
        public ОП_ДТип ПрочПоступ {
            get {
                return this._прочПоступ;
            }
            set {
                this._прочПоступ = value;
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
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенТекОперПлатеж {
        private ОПТип _поставСМРУ;
        private ОПТип _оплатТрудРаб;
        private ОПТип _процДолгОбяз;
        private ОПТип _налогПриб;
        private List<ВПокОПТип> _вПокТекПлат;
        private ОП_ДТип _прочПлатеж;
        private string _сумОтч;
        private string _сумПред;
        
        public ФайлДокументДвижениеДенТекОперПлатеж() {
            this._прочПлатеж = new ОП_ДТип();
            this._вПокТекПлат = new List<ВПокОПТип>();
            this._налогПриб = new ОПТип();
            this._процДолгОбяз = new ОПТип();
            this._оплатТрудРаб = new ОПТип();
            this._поставСМРУ = new ОПТип();
        }
        
        public ОПТип ПоставСМРУ {
            get {
                return this._поставСМРУ;
            }
            set {
                this._поставСМРУ = value;
            }
        }
        
        public ОПТип ОплатТрудРаб {
            get {
                return this._оплатТрудРаб;
            }
            set {
                this._оплатТрудРаб = value;
            }
        }
        
        public ОПТип ПроцДолгОбяз {
            get {
                return this._процДолгОбяз;
            }
            set {
                this._процДолгОбяз = value;
            }
        }
        
        public ОПТип НалогПриб {
            get {
                return this._налогПриб;
            }
            set {
                this._налогПриб = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокТекПлат")]
        public List<ВПокОПТип> ВПокТекПлат {
            get {
                return this._вПокТекПлат;
            }
            set {
                this._вПокТекПлат = value;
            }
        }
        
        public ОП_ДТип ПрочПлатеж {
            get {
                return this._прочПлатеж;
            }
            set {
                this._прочПлатеж = value;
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
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенИнвОпер {
        
        private ОПТип _сальдоИнвField;
        
        private ФайлДокументДвижениеДенИнвОперПоступ _поступField;
        
        private ФайлДокументДвижениеДенИнвОперПлатеж _платежField;
        
        public ФайлДокументДвижениеДенИнвОпер() {
            this._платежField = new ФайлДокументДвижениеДенИнвОперПлатеж();
            this._поступField = new ФайлДокументДвижениеДенИнвОперПоступ();
            this._сальдоИнвField = new ОПТип();
        }
        
        public ОПТип СальдоИнв {
            get {
                return this._сальдоИнвField;
            }
            set {
                this._сальдоИнвField = value;
            }
        }
        
        public ФайлДокументДвижениеДенИнвОперПоступ Поступ {
            get {
                return this._поступField;
            }
            set {
                this._поступField = value;
            }
        }
        
        public ФайлДокументДвижениеДенИнвОперПлатеж Платеж {
            get {
                return this._платежField;
            }
            set {
                this._платежField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенИнвОперПоступ {
        
        private ОПТип _продВнАктив;
        
        private ОПТип _продАкцДр;
        
        private ОПТип _возврЗаймЦБ;
        
        private ОПТип _дивПроц;
        
        private List<ВПокОПТип> _вПокИнвПост;
        
        private ОП_ДТип _прочПоступ;
        
        private string _сумОтч;
        
        private string _сумПред;
        
        public ФайлДокументДвижениеДенИнвОперПоступ() {
            this._прочПоступ = new ОП_ДТип();
            this._вПокИнвПост = new List<ВПокОПТип>();
            this._дивПроц = new ОПТип();
            this._возврЗаймЦБ = new ОПТип();
            this._продАкцДр = new ОПТип();
            this._продВнАктив = new ОПТип();
        }
        
        public ОПТип ПродВнАктив {
            get {
                return this._продВнАктив;
            }
            set {
                this._продВнАктив = value;
            }
        }
        
        public ОПТип ПродАкцДр {
            get {
                return this._продАкцДр;
            }
            set {
                this._продАкцДр = value;
            }
        }
        
        public ОПТип ВозврЗаймЦБ {
            get {
                return this._возврЗаймЦБ;
            }
            set {
                this._возврЗаймЦБ = value;
            }
        }
        
        public ОПТип ДивПроц {
            get {
                return this._дивПроц;
            }
            set {
                this._дивПроц = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокИнвПост")]
        public List<ВПокОПТип> ВПокИнвПост {
            get {
                return this._вПокИнвПост;
            }
            set {
                this._вПокИнвПост = value;
            }
        }
        
        public ОП_ДТип ПрочПоступ {
            get {
                return this._прочПоступ;
            }
            set {
                this._прочПоступ = value;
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
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенИнвОперПлатеж {
        
        private ОПТип _приобрВнАктив;
        
        private ОПТип _приобрАкцДр;
        
        private ОПТип _приобрДолгЦБ;
        
        private ОПТип _процДолгОб;
        
        private List<ВПокОПТип> _вПокИнвПлат;
        
        private ОП_ДТип _прочПлатеж;
        
        private string _сумОтч;
        
        private string _сумПред;
        
        public ФайлДокументДвижениеДенИнвОперПлатеж() {
            this._прочПлатеж = new ОП_ДТип();
            this._вПокИнвПлат = new List<ВПокОПТип>();
            this._процДолгОб = new ОПТип();
            this._приобрДолгЦБ = new ОПТип();
            this._приобрАкцДр = new ОПТип();
            this._приобрВнАктив = new ОПТип();
        }
        
        public ОПТип ПриобрВнАктив {
            get {
                return this._приобрВнАктив;
            }
            set {
                this._приобрВнАктив = value;
            }
        }
        
        public ОПТип ПриобрАкцДр {
            get {
                return this._приобрАкцДр;
            }
            set {
                this._приобрАкцДр = value;
            }
        }
        
        public ОПТип ПриобрДолгЦБ {
            get {
                return this._приобрДолгЦБ;
            }
            set {
                this._приобрДолгЦБ = value;
            }
        }
        
        public ОПТип ПроцДолгОб {
            get {
                return this._процДолгОб;
            }
            set {
                this._процДолгОб = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокИнвПлат")]
        public List<ВПокОПТип> ВПокИнвПлат {
            get {
                return this._вПокИнвПлат;
            }
            set {
                this._вПокИнвПлат = value;
            }
        }
        
        public ОП_ДТип ПрочПлатеж {
            get {
                return this._прочПлатеж;
            }
            set {
                this._прочПлатеж = value;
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
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенФинОпер {
        
        private ОПТип _сальдоФинField;
        
        private ФайлДокументДвижениеДенФинОперПоступ _поступField;
        
        private ФайлДокументДвижениеДенФинОперПлатеж _платежField;
        
        public ФайлДокументДвижениеДенФинОпер() {
            this._платежField = new ФайлДокументДвижениеДенФинОперПлатеж();
            this._поступField = new ФайлДокументДвижениеДенФинОперПоступ();
            this._сальдоФинField = new ОПТип();
        }
        
        public ОПТип СальдоФин {
            get {
                return this._сальдоФинField;
            }
            set {
                this._сальдоФинField = value;
            }
        }
        
        public ФайлДокументДвижениеДенФинОперПоступ Поступ {
            get {
                return this._поступField;
            }
            set {
                this._поступField = value;
            }
        }
        
        public ФайлДокументДвижениеДенФинОперПлатеж Платеж {
            get {
                return this._платежField;
            }
            set {
                this._платежField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументДвижениеДенФинОперПоступ {
        private ОПТип _кредЗайм;
        private ОПТип _вкладСоб;
        private ОПТип _акцДол;
        private ОПТип _облВексДр;
        private List<ВПокОПТип> _вПокФинПост;
        private ОП_ДТип _прочПоступ;
        private string _сумОтч;
        private string _сумПред;
        
        public ФайлДокументДвижениеДенФинОперПоступ() {
            this._прочПоступ = new ОП_ДТип();
            this._вПокФинПост = new List<ВПокОПТип>();
            this._облВексДр = new ОПТип();
            this._акцДол = new ОПТип();
            this._вкладСоб = new ОПТип();
            this._кредЗайм = new ОПТип();
        }
        
        public ОПТип КредЗайм {
            get {
                return this._кредЗайм;
            }
            set {
                this._кредЗайм = value;
            }
        }
        
        public ОПТип ВкладСоб {
            get {
                return this._вкладСоб;
            }
            set {
                this._вкладСоб = value;
            }
        }
        
        public ОПТип АкцДол {
            get {
                return this._акцДол;
            }
            set {
                this._акцДол = value;
            }
        }
        
        public ОПТип ОблВексДр {
            get {
                return this._облВексДр;
            }
            set {
                this._облВексДр = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ВПокФинПост")]
        public List<ВПокОПТип> ВПокФинПост {
            get {
                return this._вПокФинПост;
            }
            set {
                this._вПокФинПост = value;
            }
        }
        
        public ОП_ДТип ПрочПоступ {
            get {
                return this._прочПоступ;
            }
            set {
                this._прочПоступ = value;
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
        public string СумПред {
            get {
                return this._сумПред;
            }
            set {
                this._сумПред = value;
            }
        }
    }
}
