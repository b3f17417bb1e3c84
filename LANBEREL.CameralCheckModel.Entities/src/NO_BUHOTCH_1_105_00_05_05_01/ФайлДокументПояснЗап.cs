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
    public class ФайлДокументПояснЗап
    {

        private ФайлДокументПояснЗапОКУД _оКУД ;

        private string _наимФайлПЗ ;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлДокументПояснЗапОКУД ОКУД 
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
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НаимФайлПЗ 
        {
            get 
            {
                return this._наимФайлПЗ;
            }
            set 
            {
                this._наимФайлПЗ = value;
            }
        }
    }
}
