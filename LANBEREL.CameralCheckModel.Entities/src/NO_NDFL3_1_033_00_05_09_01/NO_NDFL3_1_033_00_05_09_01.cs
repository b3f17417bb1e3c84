/*
 * Maps an XML declaration whose root element is "Файл" onto an object graph through XmlSerializer,
 * and exposes three totals summed over its repeated sections. Create reads a stream into the graph
 * and rewinds the stream so the caller can read the same content again. The constructors
 * pre-create the Документ, НДФЛ3, Подписант and СвНП children, so a new instance can be navigated
 * without null checks on those levels. The totals are recomputed from Документ.НДФЛ3 on every
 * access.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01 {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    [System.SerializableAttribute()]
    public class NO_NDFL3_1_033_00_05_09_01 : AbstractDeclarationProxy<NO_NDFL3_1_033_00_05_09_01> {
        private ФайлДокумент документField;
        private string идФайлField;
        private string версПрогField;
        private string версФормField;

        /// <summary>
        /// XmlSerializer runs this parameterless constructor before it fills members. A Документ
        /// that is absent from the XML therefore stays as this empty instance rather than null.
        /// </summary>
        public NO_NDFL3_1_033_00_05_09_01() {
            this.документField = new ФайлДокумент();
        }

        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ {
            get {
                return this.документField;
            }
            set {
                this.документField = value;
            }
        }

        /// <summary>
        /// This property has no XML attribute marker, so XmlSerializer maps it to a child element
        /// named ИдФайл. The two version properties below are written as attributes of Файл
        /// instead.
        /// </summary>
        public string ИдФайл {
            get {
                return this.идФайлField;
            }
            set {
                this.идФайлField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсПрог {
            get {
                return this.версПрогField;
            }
            set {
                this.версПрогField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ВерсФорм {
            get {
                return this.версФормField;
            }
            set {
                this.версФормField = value;
            }
        }

        /// <summary>
        /// Deserialize starts at the stream's current position. The stream must be seekable for the
        /// rewind to work. Position is reset to 0, not to where reading began. If the XML is
        /// malformed, Deserialize throws before the rewind, so the position is left wherever
        /// reading stopped.
        /// </summary>
        public static NO_NDFL3_1_033_00_05_09_01 Create(System.IO.Stream declarationContent) {
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(NO_NDFL3_1_033_00_05_09_01));
            var result = (NO_NDFL3_1_033_00_05_09_01)serializer.Deserialize(declarationContent);
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// Sums ПодлУпл over every СумНалПу item. Null or empty values are skipped. A value that
        /// int.TryParse rejects, such as "12.50" or a number beyond the int range, adds 0 because
        /// TryParse sets its out value to 0 on failure. For example, "100", "", "abc" and "250"
        /// give 350. The СумНалПу collection must not be null, or the foreach throws.
        /// </summary>
        public int Строка040Раздел1 {
            get {
                var value = 0;

                foreach (var item in Документ.НДФЛ3.СумНалПу) {
                    if (!string.IsNullOrEmpty(item.ПодлУпл)) {
                        var teValue = 0;
                        int.TryParse(item.ПодлУпл, out teValue);
                        value += teValue;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Uses the same skip-and-parse rule as Строка040Раздел1, applied to ПодлВозв. For example,
        /// "30" and "x" give 30.
        /// </summary>
        public int Строка050Раздел1 {
            get {
                var value = 0;

                foreach (var item in Документ.НДФЛ3.СумНалПу) {
                    if (!string.IsNullOrEmpty(item.ПодлВозв)) {
                        var teValue = 0;
                        int.TryParse(item.ПодлВозв, out teValue);
                        value += teValue;
                    }
                }

                return value;
            }
        }

        /// <summary>
        /// Sums РасчНалПУ.Исчисл over every НалБаза item, with unparsable values counting as 0.
        /// Each item's РасчНалПУ must be non-null, because it is dereferenced before the emptiness
        /// check.
        /// </summary>
        public int Строка070Раздел2 {
            get {
                var value = 0;

                foreach (var item in Документ.НДФЛ3.НалБаза) {
                    if (!string.IsNullOrEmpty(item.РасчНалПУ.Исчисл)) {
                        var teValue = 0;
                        int.TryParse(item.РасчНалПУ.Исчисл, out teValue);
                        value += teValue;
                    }
                }

                return value;
            }
        }
    }
    
    public class ФайлДокумент {
        private ФайлДокументСвНП свНПField;
        private ФайлДокументПодписант подписантField;
        private ФайлДокументНДФЛ3 нДФЛ3Field;
        private ФайлДокументКНД кНДField;
        private string датаДокField;
        private ФайлДокументПериод периодField;
        private string отчетГодField;
        private string кодНОField;
        private string номКоррField;

        /// <summary>
        /// Only НДФЛ3, Подписант and СвНП are pre-created. КНД and Период stay null unless the XML
        /// or a caller supplies them.
        /// </summary>
        public ФайлДокумент() {
            this.нДФЛ3Field = new ФайлДокументНДФЛ3();
            this.подписантField = new ФайлДокументПодписант();
            this.свНПField = new ФайлДокументСвНП();
        }

        public ФайлДокументСвНП СвНП {
            get {
                return this.свНПField;
            }
            set {
                this.свНПField = value;
            }
        }

        public ФайлДокументПодписант Подписант {
            get {
                return this.подписантField;
            }
            set {
                this.подписантField = value;
            }
        }

        public ФайлДокументНДФЛ3 НДФЛ3 {
            get {
                return this.нДФЛ3Field;
            }
            set {
                this.нДФЛ3Field = value;
            }
        }

        public ФайлДокументКНД КНД {
            get {
                return this.кНДField;
            }
            set {
                this.кНДField = value;
            }
        }

        public string ДатаДок {
            get {
                return this.датаДокField;
            }
            set {
                this.датаДокField = value;
            }
        }

        public ФайлДокументПериод Период {
            get {
                return this.периодField;
            }
            set {
                this.периодField = value;
            }
        }

        public string ОтчетГод {
            get {
                return this.отчетГодField;
            }
            set {
                this.отчетГодField = value;
            }
        }

        public string КодНО {
            get {
                return this.кодНОField;
            }
            set {
                this.кодНОField = value;
            }
        }

        public string НомКорр {
            get {
                return this.номКоррField;
            }
            set {
                this.номКоррField = value;
            }
        }
    }

    /// <summary>
    /// Wraps a single НПФЛ3 child, which the constructor pre-creates so it is not null on a fresh
    /// instance.
    /// </summary>
    public class ФайлДокументСвНП {
        private ФайлДокументСвНПНПФЛ3 нПФЛ3Field;

        public ФайлДокументСвНП() {
            this.нПФЛ3Field = new ФайлДокументСвНПНПФЛ3();
        }

        public ФайлДокументСвНПНПФЛ3 НПФЛ3 {
            get {
                return this.нПФЛ3Field;
            }
            set {
                this.нПФЛ3Field = value;
            }
        }
    }
}
