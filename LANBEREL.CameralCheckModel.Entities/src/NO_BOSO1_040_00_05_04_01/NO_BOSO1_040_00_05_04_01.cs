/*
 * Models a declaration file for XML serialization, with root element "Файл". The nested Документ
 * holds the content, and ИдФайл, ВерсПрог and ВерсФорм are written as attributes of the root.
 * Актив and Пассив are read-only views built from Документ.БалансСтр.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_BOSO1_040_00_05_04_01 {
    using System.Xml.Serialization;
    using LANBEREL.CameralCheckModel.Attributes;
    using LANBEREL.Utility.Extensions;

    /// <remarks/>
    [InCameralCheckName("Документ")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    public partial class NO_BOSO1_040_00_05_04_01 : AbstractDeclarationProxy<NO_BOSO1_040_00_05_04_01>
    {
        /// <remarks/>
        [InCameralCheckName("Актив")]
        public Актив Актив => Документ.БалансСтр.Актив.With(s => new Актив(s));
        /// <summary>
        /// Like Актив, this is computed on every read rather than stored, so it follows whatever
        /// Документ currently holds. Being get-only, it is not written by XmlSerializer.
        /// </summary>
        [InCameralCheckName("Пассив")]
        public Пассив Пассив => Документ.БалансСтр.Пассив.With(s => new Пассив(s)); 

        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// Starting with an empty document keeps Документ non-null on a fresh instance, so the
        /// Актив and Пассив getters can reach БалансСтр before anything is assigned.
        /// </summary>
        public NO_BOSO1_040_00_05_04_01() {
            this.документField = new ФайлДокумент();
        }

        /// <remarks/>
        public ФайлДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИдФайл {
            get {
                return this.идФайлField;
            }
            set {
                this.идФайлField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог {
            get {
                return this.версПрогField;
            }
            set {
                this.версПрогField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлВерсФорм ВерсФорм {
            get {
                return this.версФормField;
            }
            set {
                this.версФормField = value;
            }
        }
    }
}
