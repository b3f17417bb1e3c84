namespace LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01
{
    using System.IO;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute("Файл", Namespace = "", IsNullable = false)]
    public class NO_BUHMP_1_136_00_05_03_01
    {
        /// <remarks/>
        public ФайлДокумент Документ { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ИдФайл { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public string ВерсПрог { get; set; }

        /// <remarks/>
        [XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм { get; set; }

        /// <summary>
        /// Читает файл отчетности из потока и возвращает поток в начало
        /// </summary>
        public static NO_BUHMP_1_136_00_05_03_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_BUHMP_1_136_00_05_03_01));
            var file = (NO_BUHMP_1_136_00_05_03_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return file;
        }
    }
}
