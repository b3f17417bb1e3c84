using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    /// <remarks/>
    [Serializable]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументДвижениеДенФинОперПлатеж
    {
        private ОПТип _выкупАкц ;

        private ОПТип _уплДивИн ;

        private ОПТип _выкВексКЗ ;

        private System.Collections.Generic.List<ВПокОПТип> _вПокФинПлат ;

        private ОП_ДТип _прочПлатеж ;

        private string _сумОтч ;

        private string _сумПред ;

        public ФайлДокументДвижениеДенФинОперПлатеж()
        {
            _прочПлатеж = new ОП_ДТип();
            _вПокФинПлат = new System.Collections.Generic.List<ВПокОПТип>();
            _выкВексКЗ = new ОПТип();
            _уплДивИн = new ОПТип();
            _выкупАкц = new ОПТип();
        }

        /// <remarks/>
        public ОПТип ВыкупАкц 
        {
            get 
            {
                return this._выкупАкц;
            }
            set
            {
                this._выкупАкц = value;
            }
        }
        
        /// <remarks/>
        public ОПТип УплДивИн 
        {
            get 
            {
                return this._уплДивИн;
            }
            set
            {
                this._уплДивИн = value;
            }
        }
        
        /// <remarks/>
        public ОПТип ВыкВексКЗ 
        {
            get 
            {
                return this._выкВексКЗ;
            }
            set
            {
                this._выкВексКЗ = value;
            }
        }
        
        /// <remarks/>
        [XmlElement("ВПокФинПлат")]
        public System.Collections.Generic.List<ВПокОПТип> ВПокФинПлат 
        {
            get 
            {
                return this._вПокФинПлат;
            }
            set 
            {
                this._вПокФинПлат = value;
            }
        }
        
        /// <remarks/>
        public ОП_ДТип ПрочПлатеж 
        {
            get 
            {
                return this._прочПлатеж;
            }
            set 
            {
                this._прочПлатеж = value;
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
