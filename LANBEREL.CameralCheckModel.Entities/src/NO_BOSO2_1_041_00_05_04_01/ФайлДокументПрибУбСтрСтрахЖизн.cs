namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибУбСтрСтрахЖизн {
        
        private ФайлДокументПрибУбСтрСтрахЖизнСтрахПрем страхПремField;
        
        private ОтчПрдТип дохИнвестField;
        
        private ОтчПрдТип расхИнвестField;
        
        private ФайлДокументПрибУбСтрСтрахЖизнВыплат выплатField;
        
        private ФайлДокументПрибУбСтрСтрахЖизнИзмРезСтрах измРезСтрахField;
        
        private ФайлДокументПрибУбСтрСтрахЖизнРасхСтрахОпер расхСтрахОперField;
        
        private ОтчПрдДопТип прочДохИнСтрField;
        
        private ОтчПрдДопТип прочРасхИнСтрField;
        
        private ОтчПрдТип резОперСтрЖизнField;
        
        public ФайлДокументПрибУбСтрСтрахЖизн() {
            this.резОперСтрЖизнField = new ОтчПрдТип();
            this.прочРасхИнСтрField = new ОтчПрдДопТип();
            this.прочДохИнСтрField = new ОтчПрдДопТип();
            this.расхСтрахОперField = new ФайлДокументПрибУбСтрСтрахЖизнРасхСтрахОпер();
            this.измРезСтрахField = new ФайлДокументПрибУбСтрСтрахЖизнИзмРезСтрах();
            this.выплатField = new ФайлДокументПрибУбСтрСтрахЖизнВыплат();
            this.расхИнвестField = new ОтчПрдТип();
            this.дохИнвестField = new ОтчПрдТип();
            this.страхПремField = new ФайлДокументПрибУбСтрСтрахЖизнСтрахПрем();
        }
        
        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахЖизнСтрахПрем СтрахПрем {
            get {
                return this.страхПремField;
            }
            set {
                this.страхПремField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ДохИнвест {
            get {
                return this.дохИнвестField;
            }
            set {
                this.дохИнвестField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип РасхИнвест {
            get {
                return this.расхИнвестField;
            }
            set {
                this.расхИнвестField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахЖизнВыплат Выплат {
            get {
                return this.выплатField;
            }
            set {
                this.выплатField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахЖизнИзмРезСтрах ИзмРезСтрах {
            get {
                return this.измРезСтрахField;
            }
            set {
                this.измРезСтрахField = value;
            }
        }
        
        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахЖизнРасхСтрахОпер РасхСтрахОпер {
            get {
                return this.расхСтрахОперField;
            }
            set {
                this.расхСтрахОперField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдДопТип ПрочДохИнСтр {
            get {
                return this.прочДохИнСтрField;
            }
            set {
                this.прочДохИнСтрField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдДопТип ПрочРасхИнСтр {
            get {
                return this.прочРасхИнСтрField;
            }
            set {
                this.прочРасхИнСтрField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип РезОперСтрЖизн {
            get {
                return this.резОперСтрЖизнField;
            }
            set {
                this.резОперСтрЖизнField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибУбСтрСтрахЖизнСтрахПрем {
        
        private ОтчПрдТип страхПремНПField;
        
        private ОтчПрдТип страхПремДогField;
        
        private ОтчПрдТип страхПремПерестрField;
        
        public ФайлДокументПрибУбСтрСтрахЖизнСтрахПрем() {
            this.страхПремПерестрField = new ОтчПрдТип();
            this.страхПремДогField = new ОтчПрдТип();
            this.страхПремНПField = new ОтчПрдТип();
        }
        
        /// <remarks/>
        public ОтчПрдТип СтрахПремНП {
            get {
                return this.страхПремНПField;
            }
            set {
                this.страхПремНПField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип СтрахПремДог {
            get {
                return this.страхПремДогField;
            }
            set {
                this.страхПремДогField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип СтрахПремПерестр {
            get {
                return this.страхПремПерестрField;
            }
            set {
                this.страхПремПерестрField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибУбСтрСтрахЖизнВыплат {
        
        private ОтчПрдТип выплатНПField;
        
        private ОтчПрдТип выплДогСтрахField;
        
        private ОтчПрдТип долПерВыплField;
        
        private ОтчПрдТип допВыплБонусField;
        
        public ФайлДокументПрибУбСтрСтрахЖизнВыплат() {
            this.допВыплБонусField = new ОтчПрдТип();
            this.долПерВыплField = new ОтчПрдТип();
            this.выплДогСтрахField = new ОтчПрдТип();
            this.выплатНПField = new ОтчПрдТип();
        }
        
        /// <remarks/>
        public ОтчПрдТип ВыплатНП {
            get {
                return this.выплатНПField;
            }
            set {
                this.выплатНПField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ВыплДогСтрах {
            get {
                return this.выплДогСтрахField;
            }
            set {
                this.выплДогСтрахField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ДолПерВыпл {
            get {
                return this.долПерВыплField;
            }
            set {
                this.долПерВыплField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ДопВыплБонус {
            get {
                return this.допВыплБонусField;
            }
            set {
                this.допВыплБонусField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибУбСтрСтрахЖизнИзмРезСтрах {
        
        private ОтчПрдТип измРезСтрахНПField;
        
        private ОтчПрдТип измРезИныхField;
        
        private ОтчПрдТип измДолСтрРезField;
        
        public ФайлДокументПрибУбСтрСтрахЖизнИзмРезСтрах() {
            this.измДолСтрРезField = new ОтчПрдТип();
            this.измРезИныхField = new ОтчПрдТип();
            this.измРезСтрахНПField = new ОтчПрдТип();
        }
        
        /// <remarks/>
        public ОтчПрдТип ИзмРезСтрахНП {
            get {
                return this.измРезСтрахНПField;
            }
            set {
                this.измРезСтрахНПField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ИзмРезИных {
            get {
                return this.измРезИныхField;
            }
            set {
                this.измРезИныхField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ИзмДолСтрРез {
            get {
                return this.измДолСтрРезField;
            }
            set {
                this.измДолСтрРезField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрибУбСтрСтрахЖизнРасхСтрахОпер {
        
        private ОтчПрдТип расхСтрахОперНПField;
        
        private ОтчПрдТип активизРасхField;
        
        private ОтчПрдДопТип инРасхСтрахField;
        
        private ОтчПрдТип прстрКомТантДогField;
        
        public ФайлДокументПрибУбСтрСтрахЖизнРасхСтрахОпер() {
            this.прстрКомТантДогField = new ОтчПрдТип();
            this.инРасхСтрахField = new ОтчПрдДопТип();
            this.активизРасхField = new ОтчПрдТип();
            this.расхСтрахОперНПField = new ОтчПрдТип();
        }
        
        /// <remarks/>
        public ОтчПрдТип РасхСтрахОперНП {
            get {
                return this.расхСтрахОперНПField;
            }
            set {
                this.расхСтрахОперНПField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип АктивизРасх {
            get {
                return this.активизРасхField;
            }
            set {
                this.активизРасхField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдДопТип ИнРасхСтрах {
            get {
                return this.инРасхСтрахField;
            }
            set {
                this.инРасхСтрахField = value;
            }
        }
        
        /// <remarks/>
        public ОтчПрдТип ПрстрКомТантДог {
            get {
                return this.прстрКомТантДогField;
            }
            set {
                this.прстрКомТантДогField = value;
            }
        }
    }
}
