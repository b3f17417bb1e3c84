namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачки {
        
        private RSV2015.ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачкиНалоговыйНомер налоговыйНомерField;
        
        private string наименованиеОрганизацииField;
        
        private string наименованиеКраткоеField;
        
        private string регистрационныйНомерField;
        
        public RSV2015.ФайлПФРПачкаВходящихДокументовСВЕДЕНИЯ_ПО_ПАЧКЕ_ДОКУМЕНТОВ_РАЗДЕЛА_6СоставительПачкиНалоговыйНомер НалоговыйНомер {
            get {
                return this.налоговыйНомерField;
            }
            set {
                this.налоговыйНомерField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string НаименованиеОрганизации {
            get {
                return this.наименованиеОрганизацииField;
            }
            set {
                this.наименованиеОрганизацииField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string НаименованиеКраткое {
            get {
                return this.наименованиеКраткоеField;
            }
            set {
                this.наименованиеКраткоеField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="normalizedString")]
        public string РегистрационныйНомер {
            get {
                return this.регистрационныйНомерField;
            }
            set {
                this.регистрационныйНомерField = value;
            }
        }
    }
}
