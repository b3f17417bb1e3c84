using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01
{
    /// <remarks/>
    [Serializable()]
    [GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументАудитЗакл
    {
        private string _наимФайлАЗ ;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НаимФайлАЗ 
        {
            get 
            {
                return this._наимФайлАЗ;
            }
            set 
            {
                this._наимФайлАЗ = value;
            }
        }
    }
}
