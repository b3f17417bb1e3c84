namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014Раздел4СуммыДоначисленныхСтраховыхВзносов2014 {
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2014[] суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field;
        
        private LANBEREL.Pfr.LogicLayer.Entities.RSV.ИтогоДоначисленоНачинаяС2014 итогоДоначисленоНачинаяС2014Field;
        
        [System.Xml.Serialization.XmlElementAttribute("СуммаДоначисленныхВзносовЗаПериодНачинаяС2014")]
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ТипСуммаДоначисленныхВзносовЗаПериодНачинаяС2014[] СуммаДоначисленныхВзносовЗаПериодНачинаяС2014 {
            get {
                return this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field;
            }
            set {
                this.суммаДоначисленныхВзносовЗаПериодНачинаяС2014Field = value;
            }
        }
        
        public LANBEREL.Pfr.LogicLayer.Entities.RSV.ИтогоДоначисленоНачинаяС2014 ИтогоДоначисленоНачинаяС2014 {
            get {
                return this.итогоДоначисленоНачинаяС2014Field;
            }
            set {
                this.итогоДоначисленоНачинаяС2014Field = value;
            }
        }
    }
}
