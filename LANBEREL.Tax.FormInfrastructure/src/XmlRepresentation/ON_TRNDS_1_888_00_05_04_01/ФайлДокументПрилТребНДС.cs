namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДС {
        
        private ФайлДокументПрилТребНДССведРазд8 сведРазд8Field;
        
        private ФайлДокументПрилТребНДССведРазд81 сведРазд81Field;
        
        private ФайлДокументПрилТребНДССведРазд9 сведРазд9Field;
        
        private ФайлДокументПрилТребНДССведРазд91 сведРазд91Field;
        
        private ФайлДокументПрилТребНДССведРазд10 сведРазд10Field;
        
        private ФайлДокументПрилТребНДССведРазд11 сведРазд11Field;
        
        private ФайлДокументПрилТребНДССведРазд12 сведРазд12Field;
        
        private ФайлДокументПрилТребНДСНетКнигаПрод нетКнигаПродField;
        
        private ФайлДокументПрилТребНДССведКС сведКСField;
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд8 СведРазд8 {
            get {
                return this.сведРазд8Field;
            }
            set {
                this.сведРазд8Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРазд8.1")]
        public ФайлДокументПрилТребНДССведРазд81 СведРазд81 {
            get {
                return this.сведРазд81Field;
            }
            set {
                this.сведРазд81Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд9 СведРазд9 {
            get {
                return this.сведРазд9Field;
            }
            set {
                this.сведРазд9Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("СведРазд9.1")]
        public ФайлДокументПрилТребНДССведРазд91 СведРазд91 {
            get {
                return this.сведРазд91Field;
            }
            set {
                this.сведРазд91Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд10 СведРазд10 {
            get {
                return this.сведРазд10Field;
            }
            set {
                this.сведРазд10Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд11 СведРазд11 {
            get {
                return this.сведРазд11Field;
            }
            set {
                this.сведРазд11Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведРазд12 СведРазд12 {
            get {
                return this.сведРазд12Field;
            }
            set {
                this.сведРазд12Field = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДСНетКнигаПрод НетКнигаПрод {
            get {
                return this.нетКнигаПродField;
            }
            set {
                this.нетКнигаПродField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрилТребНДССведКС СведКС {
            get {
                return this.сведКСField;
            }
            set {
                this.сведКСField = value;
            }
        }
    }
}
