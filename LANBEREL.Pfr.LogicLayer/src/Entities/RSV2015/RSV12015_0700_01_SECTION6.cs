/*
 * Maps the root ФайлПФР element to an object for XmlSerializer: a file name, a header and a batch
 * of incoming documents, each paired with a Specified flag. When serializing, an element is
 * written only if its flag is true, so callers must set the flag as well as the value. When
 * deserializing, the serializer sets the flag for each element it reads.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("ФайлПФР")]
    public partial class RSV12015_0700_01_SECTION6
    {
        private string имяФайлаField;

        private ФайлПФРЗаголовокФайла заголовокФайлаField;

        private ФайлПФРПачкаВходящихДокументов пачкаВходящихДокументовField;

        /// <summary>
        /// These flags start false, so an instance with values but no flags set serializes to an
        /// empty root element.
        /// </summary>
        private bool имяФайлаFieldSpecified;

        private bool заголовокФайлаFieldSpecified;

        private bool пачкаВходящихДокументовFieldSpecified;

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

        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. The serializer still finds it by the
        /// name pattern ИмяФайла plus Specified, so renaming either property breaks the pairing.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ИмяФайлаSpecified
        {
            get
            {
                return this.имяФайлаFieldSpecified;
            }
            set
            {
                this.имяФайлаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ЗаголовокФайлаSpecified
        {
            get
            {
                return this.заголовокФайлаFieldSpecified;
            }
            set
            {
                this.заголовокФайлаFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ПачкаВходящихДокументовSpecified
        {
            get
            {
                return this.пачкаВходящихДокументовFieldSpecified;
            }
            set
            {
                this.пачкаВходящихДокументовFieldSpecified = value;
            }
        }
    }
}
