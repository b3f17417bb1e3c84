using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.UVUTOCH {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписант {
        public  ФИОТип ФИО { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string Должность { set ; get ; }	
    } 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвУведУточ {
        public  ФайлДокументСвУведУточСведПолФайл СведПолФайл { set ; get ; }	

        public  string ТекстУведУточ { set ; get ; }	

        public  ФайлДокументСвУведУточДанПолучДок ДанПолучДок { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ДатаПол { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ВремяПол { set ; get ; }	
    } 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвУведУточСведПолФайл {
        public  string ЭЦППолФайл { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ИмяПостФайла { set ; get ; }	
    } 

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументСвУведУточДанПолучДок {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string НаимДок { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string НомСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ДатаСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string НомИспрСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ДатаИспрСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string НомКСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ДатаКСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string НомИспрКСФ { set ; get ; }	

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public  string ДатаИспрКСФ { set ; get ; }	
    } 
}
