/*
 * Serializable root object mapped by XmlRootAttribute to the element "ФайлПФР", holding a file
 * name, a header and one batch of incoming documents. Each property simply reads or writes its
 * backing field with no checks, so any value, null included, is stored as given.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    using System.Xml.Serialization;



    /// <summary>
    /// The root element name comes from this attribute, not the class name; the child elements keep
    /// their property names.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("ФайлПФР")]
    public class RSV12014_0700_01_SECTION6
    {
        private string имяФайлаField;

        private ФайлПФРЗаголовокФайла заголовокФайлаField;

        private ФайлПФРПачкаВходящихДокументов пачкаВходящихДокументовField;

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

        /// <summary>
        /// A batch built by its constructor starts with Стадия already set, so a new batch carries
        /// that attribute unless it is changed.
        /// </summary>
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
}
