namespace LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументОтчетИзмКап {
        
        private ФайлДокументОтчетИзмКапДвиженКап _движенКап;
        
        private ФайлДокументОтчетИзмКапКоррект _коррект;
        
        private ФайлДокументОтчетИзмКапЧистАктив _чистАктив;
        
        private ФайлДокументОтчетИзмКапОКУД _оКУД;
        
        public ФайлДокументОтчетИзмКап() {
            this._чистАктив = new ФайлДокументОтчетИзмКапЧистАктив();
            this._коррект = new ФайлДокументОтчетИзмКапКоррект();
            this._движенКап = new ФайлДокументОтчетИзмКапДвиженКап();
        }
        
        public ФайлДокументОтчетИзмКапДвиженКап ДвиженКап {
            get {
                return this._движенКап;
            }
            set {
                this._движенКап = value;
            }
        }
        
        public ФайлДокументОтчетИзмКапКоррект Коррект {
            get {
                return this._коррект;
            }
            set {
                this._коррект = value;
            }
        }
        
        public ФайлДокументОтчетИзмКапЧистАктив ЧистАктив {
            get {
                return this._чистАктив;
            }
            set {
                this._чистАктив = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументОтчетИзмКапОКУД ОКУД {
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
    public class ФайлДокументОтчетИзмКапДвиженКап {
        private ДвижКапПГод _кап31ДекПред;
        private ДвижКапГодТип _предГод;
        private ДвижКапГодТип _отчетГод;

        public ФайлДокументОтчетИзмКапДвиженКап() {
            this._отчетГод = new ДвижКапГодТип();
            this._предГод = new ДвижКапГодТип();
            this._кап31ДекПред = new ДвижКапПГод();
        }
        
        public ДвижКапПГод Кап31ДекПред {
            get {
                return this._кап31ДекПред;
            }
            set {
                this._кап31ДекПред = value;
            }
        }
        
        public ДвижКапГодТип ПредГод {
            get {
                return this._предГод;
            }
            set {
                this._предГод = value;
            }
        }
        
        public ДвижКапГодТип ОтчетГод {
            get {
                return this._отчетГод;
            }
            set {
                this._отчетГод = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументОтчетИзмКапКоррект {
        
        private КорКапТип _капитВс;
        
        private КорКапТип _нераспПриб;
        
        private КорКапТип _дрСтатКап;
        
        public ФайлДокументОтчетИзмКапКоррект() {
            this._дрСтатКап = new КорКапТип();
            this._нераспПриб = new КорКапТип();
            this._капитВс = new КорКапТип();
        }
        
        public КорКапТип КапитВс {
            get {
                return this._капитВс;
            }
            set {
                this._капитВс = value;
            }
        }
        
        public КорКапТип НераспПриб {
            get {
                return this._нераспПриб;
            }
            set {
                this._нераспПриб = value;
            }
        }
        
        public КорКапТип ДрСтатКап {
            get {
                return this._дрСтатКап;
            }
            set {
                this._дрСтатКап = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34230")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументОтчетИзмКапЧистАктив {
        
        private string _на31ДекОтчField;
        
        private string _на31ДекПредField;
        
        private string _на31ДекПрПредField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string На31ДекОтч {
            get {
                return this._на31ДекОтчField;
            }
            set {
                this._на31ДекОтчField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string На31ДекПред {
            get {
                return this._на31ДекПредField;
            }
            set {
                this._на31ДекПредField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string На31ДекПрПред {
            get {
                return this._на31ДекПрПредField;
            }
            set {
                this._на31ДекПрПредField = value;
            }
        }
    }
}
