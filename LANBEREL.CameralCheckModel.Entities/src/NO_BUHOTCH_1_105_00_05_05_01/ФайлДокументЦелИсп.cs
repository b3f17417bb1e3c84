using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;


namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    /// <remarks/>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЦелИсп
    {
        private ОПТип _остатНачОтч ;

        private ФайлДокументЦелИспПоступило _поступило ;

        private ФайлДокументЦелИспИспользовано _использовано ;

        private ОПТип _остатКонОтч ;

        private string _оКУД ;

        public ФайлДокументЦелИсп()
        {
            _остатКонОтч = new ОПТип();
            _использовано = new ФайлДокументЦелИспИспользовано();
            _поступило = new ФайлДокументЦелИспПоступило();
            _остатНачОтч = new ОПТип();
        }
        
        /// <remarks/>
        public ОПТип ОстатНачОтч 
        {
            get 
            {
                return this._остатНачОтч;
            }
            set 
            {
                this._остатНачОтч = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументЦелИспПоступило Поступило 
        {
            get 
            {
                return this._поступило;
            }
            set 
            {
                this._поступило = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументЦелИспИспользовано Использовано 
        {
            get 
            {
                return this._использовано;
            }
            set 
            {
                this._использовано = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ОстатКонОтч 
        {
            get 
            {
                return this._остатКонОтч;
            }
            set 
            {
                this._остатКонОтч = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ОКУД 
        {
            get 
            {
                return this._оКУД;
            }
            set 
            {
                this._оКУД = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЦелИспПоступило
    {
        private ОПТип _вступВзнос ;

        private ОПТип _членВзнос ;

        private ОПТип _целевВзнос ;

        private ОПТип _добрИмВзнос ;

        private ОПТип _прибПредДеят ;

        private List<ВПокОПТип> _вПокПоступ ;

        private ОП_ДТип _прочие ;

        private string _сумОтч ;

        private string _сумПред ;

        public ФайлДокументЦелИспПоступило()
        {
            _прочие = new ОП_ДТип();
            _вПокПоступ = new List<ВПокОПТип>();
            _прибПредДеят = new ОПТип();
            _добрИмВзнос = new ОПТип();
            _целевВзнос = new ОПТип();
            _членВзнос = new ОПТип();
            _вступВзнос = new ОПТип();
        }
        
        /// <remarks/>
        public ОПТип ВступВзнос 
        {
            get 
            {
                return this._вступВзнос;
            }
            set 
            {
                this._вступВзнос = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ЧленВзнос 
        {
            get 
            {
                return this._членВзнос;
            }
            set 
            {
                this._членВзнос = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ЦелевВзнос 
        {
            get 
            {
                return this._целевВзнос;
            }
            set 
            {
                this._целевВзнос = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ДобрИмВзнос 
        {
            get 
            {
                return this._добрИмВзнос;
            }
            set 
            {
                this._добрИмВзнос = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ПрибПредДеят 
        {
            get 
            {
                return this._прибПредДеят;
            }
            set 
            {
                this._прибПредДеят = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ВПокПоступ")]
        public List<ВПокОПТип> ВПокПоступ 
        {
            get 
            {
                return this._вПокПоступ;
            }
            set 
            {
                this._вПокПоступ = value;
            }
        }
        
        /// <remarks/>
        public ОП_ДТип Прочие 
        {
            get 
            {
                return this._прочие;
            }
            set 
            {
                this._прочие = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч 
        {
            get 
            {
                return this._сумОтч;
            }
            set 
            {
                this._сумОтч = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПред 
        {
            get 
            {
                return this._сумПред;
            }
            set 
            {
                this._сумПред = value;
            }
        }
    }
    
    /// <remarks/>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЦелИспИспользовано
    {
        private ФайлДокументЦелИспИспользованоРасхЦелМер _расхЦелМер ;

        private ФайлДокументЦелИспИспользованоРасхСодАУ _расхСодАУ ;

        private ОПТип _приобОСИн ;

        private List<ВПокОПТип> _вПокИспольз ;

        private ОП_ДТип _прочие ;

        private string _сумОтч ;

        private string _сумПред ;

        public ФайлДокументЦелИспИспользовано()
        {
            _прочие = new ОП_ДТип();
            _вПокИспольз = new List<ВПокОПТип>();
            _приобОСИн = new ОПТип();
            _расхСодАУ = new ФайлДокументЦелИспИспользованоРасхСодАУ();
            _расхЦелМер = new ФайлДокументЦелИспИспользованоРасхЦелМер();
        }
        
        /// <remarks/>
        public ФайлДокументЦелИспИспользованоРасхЦелМер РасхЦелМер 
        {
            get 
            {
                return this._расхЦелМер;
            }
            set 
            {
                this._расхЦелМер = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументЦелИспИспользованоРасхСодАУ РасхСодАУ 
        {
            get 
            {
                return this._расхСодАУ;
            }
            set 
            {
                this._расхСодАУ = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ПриобОСИн 
        {
            get 
            {
                return this._приобОСИн;
            }
            set 
            {
                this._приобОСИн = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ВПокИспольз")]
        public List<ВПокОПТип> ВПокИспольз 
        {
            get 
            {
                return this._вПокИспольз;
            }
            set 
            {
                this._вПокИспольз = value;
            }
        }
        
        /// <remarks/>
        public ОП_ДТип Прочие 
        {
            get 
            {
                return this._прочие;
            }
            set 
            {
                this._прочие = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч 
        {
            get 
            {
                return this._сумОтч;
            }
            set 
            {
                this._сумОтч = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПред 
        {
            get 
            {
                return this._сумПред;
            }
            set 
            {
                this._сумПред = value;
            }
        }
    }

    /// <remarks/>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЦелИспИспользованоРасхЦелМер
    {
        private ОПТип _соцПом ;

        private ОПТип _провСемин ;

        private List<ВПокОПТип> _вПокЦелМер ;

        private ОПТип _иныеМер ;

        private string _сумОтч ;

        private string _сумПред ;

        public ФайлДокументЦелИспИспользованоРасхЦелМер()
        {
            _иныеМер = new ОПТип();
            _вПокЦелМер = new List<ВПокОПТип>();
            _провСемин = new ОПТип();
            _соцПом = new ОПТип();
        }
        
        /// <remarks/>
        public ОПТип СоцПом 
        {
            get 
            {
                return this._соцПом;
            }
            set 
            {
                this._соцПом = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ПровСемин 
        {
            get 
            {
                return this._провСемин;
            }
            set 
            {
                this._провСемин = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ВПокЦелМер")]
        public List<ВПокОПТип> ВПокЦелМер 
        {
            get 
            {
                return this._вПокЦелМер;
            }
            set 
            {
                this._вПокЦелМер = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ИныеМер 
        {
            get 
            {
                return this._иныеМер;
            }
            set 
            {
                this._иныеМер = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч 
        {
            get 
            {
                return this._сумОтч;
            }
            set 
            {
                this._сумОтч = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПред 
        {
            get 
            {
                return this._сумПред;
            }
            set 
            {
                this._сумПред = value;
            }
        }
    }
    
    /// <remarks/>
    [SerializableAttribute()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЦелИспИспользованоРасхСодАУ
    {
        private ОПТип _оплТруд ;

        private ОПТип _выплНеОТ ;

        private ОПТип _служКом ;

        private ОПТип _зданТрансп ;

        private ОПТип _ремОснСр ;

        private List<ВПокОПТип> _вПокСодАУ ;

        private ОП_ДТип _прочие ;

        private string _сумОтч ;

        private string _сумПред ;

        public ФайлДокументЦелИспИспользованоРасхСодАУ()
        {
            _прочие = new ОП_ДТип();
            _вПокСодАУ = new List<ВПокОПТип>();
            _ремОснСр = new ОПТип();
            _зданТрансп = new ОПТип();
            _служКом = new ОПТип();
            _выплНеОТ = new ОПТип();
            _оплТруд = new ОПТип();
        }
        
        /// <remarks/>
        public ОПТип ОплТруд 
        {
            get 
            {
                return this._оплТруд;
            }
            set 
            {
                this._оплТруд = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ВыплНеОТ 
        {
            get 
            {
                return this._выплНеОТ;
            }
            set 
            {
                this._выплНеОТ = value;
            }
        }
        
        /// <remarks/>
        public ОПТип СлужКом 
        {
            get 
            {
                return this._служКом;
            }
            set 
            {
                this._служКом = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ЗданТрансп 
        {
            get 
            {
                return this._зданТрансп;
            }
            set 
            {
                this._зданТрансп = value;
            }
        }
        
        /// <remarks/>
        public ОПТип РемОснСр 
        {
            get 
            {
                return this._ремОснСр;
            }
            set 
            {
                this._ремОснСр = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ВПокСодАУ")]
        public List<ВПокОПТип> ВПокСодАУ 
        {
            get 
            {
                return this._вПокСодАУ;
            }
            set 
            {
                this._вПокСодАУ = value;
            }
        }
        
        /// <remarks/>
        public ОП_ДТип Прочие 
        {
            get 
            {
                return this._прочие;
            }
            set 
            {
                this._прочие = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумОтч 
        {
            get 
            {
                return this._сумОтч;
            }
            set 
            {
                this._сумОтч = value;
            }
        }
        
        /// <remarks/>
        [XmlAttributeAttribute(DataType="integer")]
        public string СумПред 
        {
            get 
            {
                return this._сумПред;
            }
            set 
            {
                this._сумПред = value;
            }
        }
    }
}
