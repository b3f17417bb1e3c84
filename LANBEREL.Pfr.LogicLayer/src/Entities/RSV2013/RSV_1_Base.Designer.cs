namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2013
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ФайлПФРЗаголовокФайла
    {
        private ФайлПФРЗаголовокФайлаВерсияФормата версияФорматаField;

        private ФайлПФРЗаголовокФайлаТипФайла типФайлаField;

        private Entities.RSV.ТипПрограммаПодготовкиДанных программаПодготовкиДанныхField;

        private Entities.RSV.ТипИсточникДанных источникДанныхField;

        /// <remarks/>
        public ФайлПФРЗаголовокФайлаВерсияФормата ВерсияФормата
        {
            get
            {
                return this.версияФорматаField;
            }
            set
            {
                this.версияФорматаField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРЗаголовокФайлаТипФайла ТипФайла
        {
            get
            {
                return this.типФайлаField;
            }
            set
            {
                this.типФайлаField = value;
            }
        }

        /// <remarks/>
        public Entities.RSV.ТипПрограммаПодготовкиДанных ПрограммаПодготовкиДанных
        {
            get
            {
                return this.программаПодготовкиДанныхField;
            }
            set
            {
                this.программаПодготовкиДанныхField = value;
            }
        }

        /// <remarks/>
        public Entities.RSV.ТипИсточникДанных ИсточникДанных
        {
            get
            {
                return this.источникДанныхField;
            }
            set
            {
                this.источникДанныхField = value;
            }
        }
    }
}
