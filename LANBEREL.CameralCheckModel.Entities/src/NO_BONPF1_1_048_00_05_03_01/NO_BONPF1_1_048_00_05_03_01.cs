/*
 * Binds the XML root element Файл to an object model and exposes its balance section to the
 * cameral check as Актив and Пассив. Both getters read from Документ.БалансНПФ each time they are
 * called, so a Документ replaced after loading shows up on the next read.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.CameralCheckModel.Entities;
    using System;
    using System.Xml.Serialization;

    [InCameralCheckName("ДОКУМЕНТ")]
    [Serializable]
    [XmlRootAttribute("Файл")]
    public class NO_BONPF1_1_048_00_05_03_01 : AbstractDeclarationProxy<NO_BONPF1_1_048_00_05_03_01>
    {
        /// <summary>
        /// Документ starts as an empty ФайлДокумент, so the Актив and Пассив getters can reach
        /// Документ before any XML has been loaded; whether БалансНПФ is set depends on
        /// ФайлДокумент.
        /// </summary>
        public NO_BONPF1_1_048_00_05_03_01()
        {
            this.документField = new ФайлДокумент();
        }

        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Each read wraps the current Документ.БалансНПФ.Актив in a new Актив and keeps nothing,
        /// so two reads can return different wrappers over the same data.
        /// </summary>
        [InCameralCheckName("Актив")]
        public Актив Актив => new Актив(Документ.БалансНПФ.Актив);

        [InCameralCheckName("Пассив")]
        public Пассив Пассив => new Пассив(Документ.БалансНПФ.Пассив);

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

        [System.Xml.Serialization.XmlAttributeAttribute]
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

        [System.Xml.Serialization.XmlAttributeAttribute]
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

        [System.Xml.Serialization.XmlAttributeAttribute]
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
