namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO2_1_041_00_05_04_01
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.81.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public partial class ФайлДокументПрибУбСтрДохРасхНеСтр
    {

        private ОтчПрдТип управРасходField;

        private ОтчПрдДопТип доходПрочField;

        private ОтчПрдДопТип расходПрочField;

        private ОтчПрдТип прибУбДоНалField;

        private ОтчПрдТип текНалПрибField;

        private ОтчПрдТип постОбязАктивField;

        private ОтчПрдТип отлНалОбязField;

        private ОтчПрдТип отлНалАктивField;

        private ОтчПрдДопТип прочДохРасхField;

        private ОтчПрдНаимДопТип допДохРасхField;

        private ОтчПрдТип чистПрибУбField;

        public ФайлДокументПрибУбСтрДохРасхНеСтр()
        {
            this.чистПрибУбField = new ОтчПрдТип();
            this.допДохРасхField = new ОтчПрдНаимДопТип();
            this.прочДохРасхField = new ОтчПрдДопТип();
            this.отлНалАктивField = new ОтчПрдТип();
            this.отлНалОбязField = new ОтчПрдТип();
            this.постОбязАктивField = new ОтчПрдТип();
            this.текНалПрибField = new ОтчПрдТип();
            this.прибУбДоНалField = new ОтчПрдТип();
            this.расходПрочField = new ОтчПрдДопТип();
            this.доходПрочField = new ОтчПрдДопТип();
            this.управРасходField = new ОтчПрдТип();
        }

        /// <remarks/>
        public ОтчПрдТип УправРасход
        {
            get
            {
                return this.управРасходField;
            }
            set
            {
                this.управРасходField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ДоходПроч
        {
            get
            {
                return this.доходПрочField;
            }
            set
            {
                this.доходПрочField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип РасходПроч
        {
            get
            {
                return this.расходПрочField;
            }
            set
            {
                this.расходПрочField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ПрибУбДоНал
        {
            get
            {
                return this.прибУбДоНалField;
            }
            set
            {
                this.прибУбДоНалField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ТекНалПриб
        {
            get
            {
                return this.текНалПрибField;
            }
            set
            {
                this.текНалПрибField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ПостОбязАктив
        {
            get
            {
                return this.постОбязАктивField;
            }
            set
            {
                this.постОбязАктивField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ОтлНалОбяз
        {
            get
            {
                return this.отлНалОбязField;
            }
            set
            {
                this.отлНалОбязField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ОтлНалАктив
        {
            get
            {
                return this.отлНалАктивField;
            }
            set
            {
                this.отлНалАктивField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдДопТип ПрочДохРасх
        {
            get
            {
                return this.прочДохРасхField;
            }
            set
            {
                this.прочДохРасхField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдНаимДопТип ДопДохРасх
        {
            get
            {
                return this.допДохРасхField;
            }
            set
            {
                this.допДохРасхField = value;
            }
        }

        /// <remarks/>
        public ОтчПрдТип ЧистПрибУб
        {
            get
            {
                return this.чистПрибУбField;
            }
            set
            {
                this.чистПрибУбField = value;
            }
        }
    }
}
