namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибУб {
        
        private ОтчПредНДопТип _выруч;
        
        private ОтчПредНДопТип _себестПрод;
        
        private ОтчПредНДопТип _валоваяПрибыль;
        
        private ОтчПредНДопТип _комРасход;
        
        private ОтчПредНДопТип _упрРасход;
        
        private ОтчПредНДопТип _прибПрод;
        
        private ОтчПредНДопТип _доходОтУчаст;
        
        private ОтчПредНДопТип _процПолуч;
        
        private ОтчПредНДопТип _процУпл;
        
        private ОтчПредНДопТип _прочДоход;
        
        private ОтчПредНДопТип _прочРасход;
        
        private ОтчПредОДопТип _прибУбДоНал;
        
        private ОтчПредНТип _текНалПриб;
        
        private ОтчПредНДопТип _постНалОбяз;
        
        private ОтчПредНДопТип _измНалОбяз;
        
        private ОтчПредНДопТип _измНалАктив;
        
        private ОтчПредНДопТип _прочее;
        
        private ОтчПредОТип _чистПрибУб;

        private ФайлДокументПрибУбСправочно _справочно;
        
        private ФайлДокументПрибУбОКУД _оКУД;
        
        public ФайлДокументПрибУб() {
            this._справочно = new ФайлДокументПрибУбСправочно();
            this._чистПрибУб = new ОтчПредОТип();
            this._прочее = new ОтчПредНДопТип();
            this._измНалАктив = new ОтчПредНДопТип();
            this._измНалОбяз = new ОтчПредНДопТип();
            this._постНалОбяз = new ОтчПредНДопТип();
            this._текНалПриб = new ОтчПредНТип();
            this._прибУбДоНал = new ОтчПредОДопТип();
            this._прочРасход = new ОтчПредНДопТип();
            this._прочДоход = new ОтчПредНДопТип();
            this._процУпл = new ОтчПредНДопТип();
            this._процПолуч = new ОтчПредНДопТип();
            this._доходОтУчаст = new ОтчПредНДопТип();
            this._прибПрод = new ОтчПредНДопТип();
            this._упрРасход = new ОтчПредНДопТип();
            this._комРасход = new ОтчПредНДопТип();
            this._валоваяПрибыль = new ОтчПредНДопТип();
            this._себестПрод = new ОтчПредНДопТип();
            this._выруч = new ОтчПредНДопТип();
        }
        
        public ОтчПредНДопТип Выруч {
            get {
                return this._выруч;
            }
            set {
                this._выруч = value;
            }
        }
        
        public ОтчПредНДопТип СебестПрод {
            get {
                return this._себестПрод;
            }
            set {
                this._себестПрод = value;
            }
        }
        
        public ОтчПредНДопТип ВаловаяПрибыль {
            get {
                return this._валоваяПрибыль;
            }
            set {
                this._валоваяПрибыль = value;
            }
        }
        
        public ОтчПредНДопТип КомРасход {
            get {
                return this._комРасход;
            }
            set {
                this._комРасход = value;
            }
        }
        
        public ОтчПредНДопТип УпрРасход {
            get {
                return this._упрРасход;
            }
            set {
                this._упрРасход = value;
            }
        }
        
        public ОтчПредНДопТип ПрибПрод {
            get {
                return this._прибПрод;
            }
            set {
                this._прибПрод = value;
            }
        }
        
        public ОтчПредНДопТип ДоходОтУчаст {
            get {
                return this._доходОтУчаст;
            }
            set {
                this._доходОтУчаст = value;
            }
        }
        
        public ОтчПредНДопТип ПроцПолуч {
            get {
                return this._процПолуч;
            }
            set {
                this._процПолуч = value;
            }
        }
        
        public ОтчПредНДопТип ПроцУпл {
            get {
                return this._процУпл;
            }
            set {
                this._процУпл = value;
            }
        }

        public ОтчПредНДопТип ПрочДоход {
            get {
                return this._прочДоход;
            }
            set {
                this._прочДоход = value;
            }
        }
        
        public ОтчПредНДопТип ПрочРасход {
            get {
                return this._прочРасход;
            }
            set {
                this._прочРасход = value;
            }
        }
        
        public ОтчПредОДопТип ПрибУбДоНал {
            get {
                return this._прибУбДоНал;
            }
            set {
                this._прибУбДоНал = value;
            }
        }
        
        public ОтчПредНТип ТекНалПриб {
            get {
                return this._текНалПриб;
            }
            set {
                this._текНалПриб = value;
            }
        }
        
        public ОтчПредНДопТип ПостНалОбяз {
            get {
                return this._постНалОбяз;
            }
            set {
                this._постНалОбяз = value;
            }
        }
        
        public ОтчПредНДопТип ИзмНалОбяз {
            get {
                return this._измНалОбяз;
            }
            set {
                this._измНалОбяз = value;
            }
        }
        
        public ОтчПредНДопТип ИзмНалАктив {
            get {
                return this._измНалАктив;
            }
            set {
                this._измНалАктив = value;
            }
        }
        
        public ОтчПредНДопТип Прочее {
            get {
                return this._прочее;
            }
            set {
                this._прочее = value;
            }
        }
        
        public ОтчПредОТип ЧистПрибУб {
            get {
                return this._чистПрибУб;
            }
            set {
                this._чистПрибУб = value;
            }
        }

        public ФайлДокументПрибУбСправочно Справочно {
            get {
                return this._справочно;
            }
            set {
                this._справочно = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПрибУбОКУД ОКУД {
            get {
                return this._оКУД;
            }
            set {
                this._оКУД = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПрибУбСправочно {
        
        private ОтчПредНДопТип _резПрцВОАНеЧист;
        
        private ОтчПредНДопТип _резПрОпНеЧист;
        
        private ОтчПредНТип _совФинРез;
        
        private ОтчПредНТип _базПрибылАкц;
        
        private ОтчПредНТип _разводПрибылАкц;
        
        public ФайлДокументПрибУбСправочно() {
            this._разводПрибылАкц = new ОтчПредНТип();
            this._базПрибылАкц = new ОтчПредНТип();
            this._совФинРез = new ОтчПредНТип();
            this._резПрОпНеЧист = new ОтчПредНДопТип();
            this._резПрцВОАНеЧист = new ОтчПредНДопТип();
        }
        
        public ОтчПредНДопТип РезПрцВОАНеЧист {
            get {
                return this._резПрцВОАНеЧист;
            }
            set {
                this._резПрцВОАНеЧист = value;
            }
        }
        
        public ОтчПредНДопТип РезПрОпНеЧист {
            get {
                return this._резПрОпНеЧист;
            }
            set {
                this._резПрОпНеЧист = value;
            }
        }
        
        public ОтчПредНТип СовФинРез {
            get {
                return this._совФинРез;
            }
            set {
                this._совФинРез = value;
            }
        }
        
        public ОтчПредНТип БазПрибылАкц {
            get {
                return this._базПрибылАкц;
            }
            set {
                this._базПрибылАкц = value;
            }
        }
        
        public ОтчПредНТип РазводПрибылАкц {
            get {
                return this._разводПрибылАкц;
            }
            set {
                this._разводПрибылАкц = value;
            }
        }
    }
}
