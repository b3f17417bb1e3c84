using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлДокументЗаявСХПр
    {
        private string наимФайлЗСХПField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимФайлЗСХП
        {
            get
            {
                return this.наимФайлЗСХПField;
            }
            set
            {
                this.наимФайлЗСХПField = value;
            }
        }
    }
}
