namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.34234")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ФайлПФРЗаголовокФайла
    {
        /// <remarks/>
        public ФайлПФРЗаголовокФайлаВерсияФормата ВерсияФормата { get; set; }

        /// <remarks/>
        public ФайлПФРЗаголовокФайлаТипФайла ТипФайла { get; set; }

        /// <remarks/>
        public Entities.RSV.ТипПрограммаПодготовкиДанных ПрограммаПодготовкиДанных { get; set; }

        /// <remarks/>
        public ФайлПФРЗаголовокФайлаИсточникДанных ИсточникДанных { get; set; }
    }
}
