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
    public class ФайлДокументЗаявСХПр
    {

        private string _наимФайлЗСХП ;
        
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string НаимФайлЗСХП 
        {
            get 
            {
                return this._наимФайлЗСХП;
            }
            set 
            {
                this._наимФайлЗСХП = value;
            }
        }
    }
}
