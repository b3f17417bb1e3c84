using System;
using System.Xml.Serialization;
using LANBEREL.Pfr.LogicLayer.Entities.RSV;

namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2012
{
    #region File
    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute("ФайлПФР")]
    [Serializable]
    public class RSV12012_0700_01
    {

        private string имяФайлаField;

        private ФайлПФРЗаголовокФайла заголовокФайлаField;

        private ФайлПФРПачкаВходящихДокументов пачкаВходящихДокументовField;

        /// <remarks/>
        public string ИмяФайла
        {
            get
            {
                return this.имяФайлаField;
            }
            set
            {
                this.имяФайлаField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРЗаголовокФайла ЗаголовокФайла
        {
            get
            {
                return this.заголовокФайлаField;
            }
            set
            {
                this.заголовокФайлаField = value;
            }
        }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументов ПачкаВходящихДокументов
        {
            get
            {
                return this.пачкаВходящихДокументовField;
            }
            set
            {
                this.пачкаВходящихДокументовField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлПФРЗаголовокФайла
    {

        private ФайлПФРЗаголовокФайлаВерсияФормата версияФорматаField;

        private ФайлПФРЗаголовокФайлаТипФайла типФайлаField;

        private ТипПрограммаПодготовкиДанных программаПодготовкиДанныхField;

        private ТипИсточникДанных источникДанныхField;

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
        public ТипПрограммаПодготовкиДанных ПрограммаПодготовкиДанных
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
        public ТипИсточникДанных ИсточникДанных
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлПФРПачкаВходящихДокументов
    {

        private object itemField;

        private ТипОкружение окружениеField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИ" + "МИ_ВЫПЛАТЫ_ФЛ", typeof(ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ))]
        [System.Xml.Serialization.XmlElementAttribute("РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯ" + "ЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДА", typeof(ФайлПФРПачкаВходящихДокументовРАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_СВ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_НАЧИНАЯ_С_2012_ГОДА))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ТипОкружение Окружение
        {
            get
            {
                return this.окружениеField;
            }
            set
            {
                this.окружениеField = value;
            }
        }
    }
    #endregion
}
