namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрСтрахИнЖизн
    {

        private ФайлДокументПрибУбСтрСтрахИнЖизнСтрахПрем страхПремField;

        private ФайлДокументПрибУбСтрСтрахИнЖизнСостУбыт состУбытField;

        private ОтчПрдДопТип измИнСтрРезField;

        private ОтчПрдТип долПерИнРезField;

        private ОтчПрдТип отчСтрахПремField;

        private ФайлДокументПрибУбСтрСтрахИнЖизнРасхВедСтрОпер расхВедСтрОперField;

        private ОтчПрдТип дохИнвестField;

        private ОтчПрдТип расхИнвестField;

        private ОтчПрдДопТип прочДохИнСтрField;

        private ОтчПрдДопТип прочРасхИнСтрField;

        private ОтчПрдТип резОперИнСтрField;

        public ФайлДокументПрибУбСтрСтрахИнЖизн()
        {
            this.резОперИнСтрField = new ОтчПрдТип();
            this.прочРасхИнСтрField = new ОтчПрдДопТип();
            this.прочДохИнСтрField = new ОтчПрдДопТип();
            this.расхИнвестField = new ОтчПрдТип();
            this.дохИнвестField = new ОтчПрдТип();
            this.расхВедСтрОперField = new ФайлДокументПрибУбСтрСтрахИнЖизнРасхВедСтрОпер();
            this.отчСтрахПремField = new ОтчПрдТип();
            this.долПерИнРезField = new ОтчПрдТип();
            this.измИнСтрРезField = new ОтчПрдДопТип();
            this.состУбытField = new ФайлДокументПрибУбСтрСтрахИнЖизнСостУбыт();
            this.страхПремField = new ФайлДокументПрибУбСтрСтрахИнЖизнСтрахПрем();
        }

        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахИнЖизнСтрахПрем СтрахПрем
        {
            get
            {
                return this.страхПремField;
            }
            set
            {
                this.страхПремField = value;
            }
        }

        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахИнЖизнСостУбыт СостУбыт
        {
            get
            {
                return this.состУбытField;
            }
            set
            {
                this.состУбытField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ИзмИнСтрРез
        {
            get
            {
                return this.измИнСтрРезField;
            }
            set
            {
                this.измИнСтрРезField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ДолПерИнРез
        {
            get
            {
                return this.долПерИнРезField;
            }
            set
            {
                this.долПерИнРезField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ОтчСтрахПрем
        {
            get
            {
                return this.отчСтрахПремField;
            }
            set
            {
                this.отчСтрахПремField = value;
            }
        }

        /// <remarks/>
        public ФайлДокументПрибУбСтрСтрахИнЖизнРасхВедСтрОпер РасхВедСтрОпер
        {
            get
            {
                return this.расхВедСтрОперField;
            }
            set
            {
                this.расхВедСтрОперField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ДохИнвест
        {
            get
            {
                return this.дохИнвестField;
            }
            set
            {
                this.дохИнвестField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип РасхИнвест
        {
            get
            {
                return this.расхИнвестField;
            }
            set
            {
                this.расхИнвестField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ПрочДохИнСтр
        {
            get
            {
                return this.прочДохИнСтрField;
            }
            set
            {
                this.прочДохИнСтрField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ПрочРасхИнСтр
        {
            get
            {
                return this.прочРасхИнСтрField;
            }
            set
            {
                this.прочРасхИнСтрField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип РезОперИнСтр
        {
            get
            {
                return this.резОперИнСтрField;
            }
            set
            {
                this.резОперИнСтрField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрСтрахИнЖизнСтрахПрем
    {

        private ОтчПрдТип страхПремНПField;

        private ОтчПрдТип страхПремДоговField;

        private ОтчПрдТип страхПремПерестрField;

        private ОтчПрдТип резНеЗарПремField;

        private ОтчПрдТип долПерРезПремField;

        public ФайлДокументПрибУбСтрСтрахИнЖизнСтрахПрем()
        {
            this.долПерРезПремField = new ОтчПрдТип();
            this.резНеЗарПремField = new ОтчПрдТип();
            this.страхПремПерестрField = new ОтчПрдТип();
            this.страхПремДоговField = new ОтчПрдТип();
            this.страхПремНПField = new ОтчПрдТип();
        }

        /// <remarks/>
        public ОтчПрдТип СтрахПремНП
        {
            get
            {
                return this.страхПремНПField;
            }
            set
            {
                this.страхПремНПField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип СтрахПремДогов
        {
            get
            {
                return this.страхПремДоговField;
            }
            set
            {
                this.страхПремДоговField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип СтрахПремПерестр
        {
            get
            {
                return this.страхПремПерестрField;
            }
            set
            {
                this.страхПремПерестрField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип РезНеЗарПрем
        {
            get
            {
                return this.резНеЗарПремField;
            }
            set
            {
                this.резНеЗарПремField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ДолПерРезПрем
        {
            get
            {
                return this.долПерРезПремField;
            }
            set
            {
                this.долПерРезПремField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрСтрахИнЖизнСостУбыт
    {

        private ОтчПрдТип состУбытНПField;

        private ОтчПрдТип выплДогСтрахField;

        private ОтчПрдТип расхУрегУбытField;

        private ОтчПрдТип долПерВыплField;

        private ОтчПрдТип измРезУбытField;

        private ОтчПрдТип долПерРезУбытField;

        public ФайлДокументПрибУбСтрСтрахИнЖизнСостУбыт()
        {
            this.долПерРезУбытField = new ОтчПрдТип();
            this.измРезУбытField = new ОтчПрдТип();
            this.долПерВыплField = new ОтчПрдТип();
            this.расхУрегУбытField = new ОтчПрдТип();
            this.выплДогСтрахField = new ОтчПрдТип();
            this.состУбытНПField = new ОтчПрдТип();
        }

        /// <remarks/>
        public ОтчПрдТип СостУбытНП
        {
            get
            {
                return this.состУбытНПField;
            }
            set
            {
                this.состУбытНПField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ВыплДогСтрах
        {
            get
            {
                return this.выплДогСтрахField;
            }
            set
            {
                this.выплДогСтрахField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип РасхУрегУбыт
        {
            get
            {
                return this.расхУрегУбытField;
            }
            set
            {
                this.расхУрегУбытField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ДолПерВыпл
        {
            get
            {
                return this.долПерВыплField;
            }
            set
            {
                this.долПерВыплField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ИзмРезУбыт
        {
            get
            {
                return this.измРезУбытField;
            }
            set
            {
                this.измРезУбытField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ДолПерРезУбыт
        {
            get
            {
                return this.долПерРезУбытField;
            }
            set
            {
                this.долПерРезУбытField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрСтрахИнЖизнРасхВедСтрОпер
    {

        private ОтчПрдТип расхВедСтрОпНПField;

        private ОтчПрдТип активизРасхField;

        private ОтчПрдДопТип инРасхВедСтрОпField;

        private ОтчПрдТип прстрКомТантДогField;

        public ФайлДокументПрибУбСтрСтрахИнЖизнРасхВедСтрОпер()
        {
            this.прстрКомТантДогField = new ОтчПрдТип();
            this.инРасхВедСтрОпField = new ОтчПрдДопТип();
            this.активизРасхField = new ОтчПрдТип();
            this.расхВедСтрОпНПField = new ОтчПрдТип();
        }

        /// <remarks/>
        public ОтчПрдТип РасхВедСтрОпНП
        {
            get
            {
                return this.расхВедСтрОпНПField;
            }
            set
            {
                this.расхВедСтрОпНПField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип АктивизРасх
        {
            get
            {
                return this.активизРасхField;
            }
            set
            {
                this.активизРасхField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ИнРасхВедСтрОп
        {
            get
            {
                return this.инРасхВедСтрОпField;
            }
            set
            {
                this.инРасхВедСтрОпField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ПрстрКомТантДог
        {
            get
            {
                return this.прстрКомТантДогField;
            }
            set
            {
                this.прстрКомТантДогField = value;
            }
        }
    }

}
