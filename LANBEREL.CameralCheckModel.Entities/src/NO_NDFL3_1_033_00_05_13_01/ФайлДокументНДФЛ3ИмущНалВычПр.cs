namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_13_01 {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументНДФЛ3ИмущНалВычПр {
        
        private ФайлДокументНДФЛ3ИмущНалВычПрВычДохНедвЖил вычДохНедвЖилField;
        
        private СвСумПр6 вычПродНедвИнField;
        
        private СвСумПр6 вычПродИмущИнField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрВычИзъятИмущГМН вычИзъятИмущГМНField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрВычЛиквИОиКИК вычЛиквИОиКИКField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК расхВычПродУКField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр расхВычПрдСрField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК расхВычУмСтУКField;
        
        private ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав расхВычУстПравField;
        
        private decimal общИмущВычField;
        
        public ФайлДокументНДФЛ3ИмущНалВычПрВычДохНедвЖил ВычДохНедвЖил {
            get {
                return this.вычДохНедвЖилField;
            }
            set {
                this.вычДохНедвЖилField = value;
            }
        }
        
        public СвСумПр6 ВычПродНедвИн {
            get {
                return this.вычПродНедвИнField;
            }
            set {
                this.вычПродНедвИнField = value;
            }
        }
        
        public СвСумПр6 ВычПродИмущИн {
            get {
                return this.вычПродИмущИнField;
            }
            set {
                this.вычПродИмущИнField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрВычИзъятИмущГМН ВычИзъятИмущГМН {
            get {
                return this.вычИзъятИмущГМНField;
            }
            set {
                this.вычИзъятИмущГМНField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрВычЛиквИОиКИК ВычЛиквИОиКИК {
            get {
                return this.вычЛиквИОиКИКField;
            }
            set {
                this.вычЛиквИОиКИКField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПродУК РасхВычПродУК {
            get {
                return this.расхВычПродУКField;
            }
            set {
                this.расхВычПродУКField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычПрдСр РасхВычПрдСр {
            get {
                return this.расхВычПрдСрField;
            }
            set {
                this.расхВычПрдСрField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУмСтУК РасхВычУмСтУК {
            get {
                return this.расхВычУмСтУКField;
            }
            set {
                this.расхВычУмСтУКField = value;
            }
        }
        
        public ФайлДокументНДФЛ3ИмущНалВычПрРасхВычУстПрав РасхВычУстПрав {
            get {
                return this.расхВычУстПравField;
            }
            set {
                this.расхВычУстПравField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ОбщИмущВыч {
            get {
                return this.общИмущВычField;
            }
            set {
                this.общИмущВычField = value;
            }
        }
    }
}
