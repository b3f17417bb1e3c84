using System;
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ДвижКапГодТип
    {
        /// <remarks/>
        public ДвижКапГодТипУвеличКапитал УвеличКапитал { get; set; }

        /// <remarks/>
        public ДвижКапГодТипУменКапитал УменКапитал { get; set; }

        /// <remarks/>
        public ДвижКапГодТипИзмДобавКап ИзмДобавКап { get; set; }

        /// <remarks/>
        public ДвижКапГодТипИзмРезервКап ИзмРезервКап { get; set; }

        /// <remarks/>
        public ДвижКапПГод Кап31дек { get; set; }   
    }
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ДвижКапГодТипУвеличКапитал
    {
        /// <remarks/>
        public ДвижКапПГод УвеличКапВс { get; set; }
        /// <remarks/>
        public ДвижКапГодТипУвеличКапиталЧистПриб ЧистПриб { get; set; }
        /// <remarks/>
        public ДвижКапГодТипУвеличКапиталПереоцИмущ ПереоцИмущ { get; set; }
        /// <remarks/>
        public ДвижКапГодТипУвеличКапиталДохУвелКап ДохУвелКап { get; set; }
        /// <remarks/>
        public ДвижКапГодТипУвеличКапиталДопВыпАкций ДопВыпАкций { get; set; }
        /// <remarks/>
        public ДвижКапГодТипУвеличКапиталУвеличНомАкц УвеличНомАкц { get; set; }
        /// <remarks/>
        public ДвижКапПГод Реорганизация { get; set; }
    }
}
