/*
 * Maps the root element Файл of one declaration format onto an object that XmlSerializer can read
 * and write. File identity and version values are held as attributes, and the body is held in
 * Документ. The class plugs into AbstractDeclarationProxy, parameterised on itself, and gives the
 * camera check a ЦелИспНПФ value derived from the body.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;
using System;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF6_1_053_00_05_03_01

{
    [Serializable]
    [InCameralCheckName("Документ")]
    [System.Xml.Serialization.XmlRoot("Файл")]
    public class NO_BONPF6_1_053_00_05_03_01 : AbstractDeclarationProxy<NO_BONPF6_1_053_00_05_03_01>
    {
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Creates an empty Документ so that a fresh instance, including one the serializer builds
        /// before filling it, has a body to read from.
        /// </summary>
        public NO_BONPF6_1_053_00_05_03_01()
        {
            this.документField = new ФайлДокумент();
        }

        [InCameralCheckName("ЦелИспНПФ")]
        public ЦелИспНПФ ЦелИспНПФ
        {
            // Builds a new ЦелИспНПФ from the body's value through the With extension on every
            // read, so nothing is cached. Документ must be non-null here, or the read throws.
            get
            {
                return Документ.ЦелИспНПФ.With(s => new ЦелИспНПФ(s));
            }
        }

        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        /// <summary>
        /// Written as an attribute of Файл rather than as a child element, as are ВерсПрог and
        /// ВерсФорм below.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }


    }
}
