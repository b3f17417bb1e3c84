/*
 * Maps one XML layout onto plain classes for XmlSerializer. Each class stands for one element:
 * properties marked XmlAttribute become attributes on that element, unmarked object properties
 * become single child elements, and arrays marked XmlElement become runs of repeated sibling
 * elements with no wrapper. ФайлДокументНДФЛ62 is the branch point: its three arrays lead to
 * ОбязНА, РасчСумНал and СправДох, and from СправДох the data runs down through ПолучДох and
 * СведДох to the СвСумДох items. No class holds logic or shared state, and no field has an
 * initializer, so references and arrays start null and decimals start at zero until the serializer
 * or a caller fills them.
 */
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_01_01 {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Holds two child elements, ФИО and СвПред, and the ПрПодп attribute. After deserialization
    /// each child reference is null unless its element was present, so readers must null-check both
    /// before going deeper. Serializable also lets formatter-based serialization copy the private
    /// fields, and DebuggerStepThrough makes the debugger step over these accessors.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписант {
        
        /// <summary>
        /// Uses the ФИОТип type that also describes the person under ПолучДох further down, so any
        /// change to ФИОТип changes the XML in both places.
        /// </summary>
        private ФИОТип фИОField;
        
        private ФайлДокументПодписантСвПред свПредField;
        
        private ФайлДокументПодписантПрПодп прПодпField;
        
        /// <summary>
        /// With no XmlElement attribute, the element name is taken from the property name. Renaming
        /// the property therefore changes the XML this class reads and writes, and existing files
        /// would no longer bind to it.
        /// </summary>
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        public ФайлДокументПодписантСвПред СвПред {
            get {
                return this.свПредField;
            }
            set {
                this.свПредField = value;
            }
        }
        
        /// <summary>
        /// Because ПрПодп is mapped as an attribute, XmlSerializer needs its type to map to a
        /// simple value such as an enum or primitive. Giving it a complex type would make the
        /// serializer throw when it is constructed, not when it reads data.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументПодписантПрПодп ПрПодп {
            get {
                return this.прПодпField;
            }
            set {
                this.прПодпField = value;
            }
        }
    }
    
    /// <summary>
    /// Both attributes are plain strings with no DataType. Any text is accepted on read, and a null
    /// value leaves the attribute out on write instead of writing an empty one.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументПодписантСвПред {
        
        private string наимДокField;
        
        private string наимОргField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимДок {
            get {
                return this.наимДокField;
            }
            set {
                this.наимДокField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string НаимОрг {
            get {
                return this.наимОргField;
            }
            set {
                this.наимОргField = value;
            }
        }
    }
    
    /// <summary>
    /// Each array is written as repeated sibling elements directly under this element, because the
    /// properties use XmlElement rather than XmlArray. A null array writes no elements at all.
    /// XmlSerializer emits child elements in the order it finds these properties, which here is
    /// ОбязНА items, then РасчСумНал, then СправДох. Moving the properties around can therefore
    /// change the element order in the output.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62 {
        
        private ФайлДокументНДФЛ62ОбязНА[] обязНАField;
        
        private ФайлДокументНДФЛ62РасчСумНал[] расчСумНалField;
        
        private ФайлДокументНДФЛ62СправДох[] справДохField;
        
        /// <summary>
        /// For example, two consecutive &lt;ОбязНА&gt; elements under this element read back as an
        /// array of length 2. The explicit name matches the property name, which keeps the XML name
        /// fixed even if the property is renamed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ОбязНА")]
        public ФайлДокументНДФЛ62ОбязНА[] ОбязНА {
            get {
                return this.обязНАField;
            }
            set {
                this.обязНАField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("РасчСумНал")]
        public ФайлДокументНДФЛ62РасчСумНал[] РасчСумНал {
            get {
                return this.расчСумНалField;
            }
            set {
                this.расчСумНалField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("СправДох")]
        public ФайлДокументНДФЛ62СправДох[] СправДох {
            get {
                return this.справДохField;
            }
            set {
                this.справДохField = value;
            }
        }
    }
    
    /// <summary>
    /// Each item has a КБК and two totals as attributes, plus two lists of per-entry breakdowns as
    /// repeated child elements. No code in these classes relates the child amounts to СумНалУд or
    /// СумНалВоз; they are stored exactly as read.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62ОбязНА {
        
        private ФайлДокументНДФЛ62ОбязНАСведСумНалУд[] сведСумНалУдField;
        
        private ФайлДокументНДФЛ62ОбязНАСведСумНалВоз[] сведСумНалВозField;
        
        private string кБКField;
        
        private string сумНалУдField;
        
        private string сумНалВозField;
        
        /// <summary>
        /// The СведСумНалУд items are written before the СведСумНалВоз items inside each ОбязНА,
        /// following property order. Either array may be null when the XML has no such children.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("СведСумНалУд")]
        public ФайлДокументНДФЛ62ОбязНАСведСумНалУд[] СведСумНалУд {
            get {
                return this.сведСумНалУдField;
            }
            set {
                this.сведСумНалУдField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("СведСумНалВоз")]
        public ФайлДокументНДФЛ62ОбязНАСведСумНалВоз[] СведСумНалВоз {
            get {
                return this.сведСумНалВозField;
            }
            set {
                this.сведСумНалВозField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
        
        /// <summary>
        /// With DataType integer, the value stays text in the object while the serializer treats
        /// its schema type as xs:integer. Callers must parse it before doing arithmetic, and
        /// because it is a string, the property sets no range the way long or int would.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалУд {
            get {
                return this.сумНалУдField;
            }
            set {
                this.сумНалУдField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалВоз {
            get {
                return this.сумНалВозField;
            }
            set {
                this.сумНалВозField = value;
            }
        }
    }
    
    /// <summary>
    /// СрокНал has no DataType, so the serializer neither parses nor checks it and keeps the text
    /// exactly as it appears in the XML. СумНал follows the same integer-as-string rule as the
    /// totals on ОбязНА.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62ОбязНАСведСумНалУд {
        
        private string срокНалField;
        
        private string сумНалField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string СрокНал {
            get {
                return this.срокНалField;
            }
            set {
                this.срокНалField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНал {
            get {
                return this.сумНалField;
            }
            set {
                this.сумНалField = value;
            }
        }
    }
    
    /// <summary>
    /// Has the same shape as the class above, with ДатаВозвр in place of СрокНал. The two are
    /// separate types with no shared base, so code that handles both kinds of entry must read each
    /// one's properties separately.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62ОбязНАСведСумНалВоз {
        
        private string датаВозврField;
        
        private string сумНалField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаВозвр {
            get {
                return this.датаВозврField;
            }
            set {
                this.датаВозврField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНал {
            get {
                return this.сумНалField;
            }
            set {
                this.сумНалField = value;
            }
        }
    }
    
    /// <summary>
    /// Uses two representations for amounts. The СумНачисл* fields and СумВыч are decimal, while
    /// every other amount and count is an integer-typed string. For example, СумНачислНач +
    /// СумНачислДив can be added directly, but totalling СумНалИсч and СумНалИсчДив first needs
    /// both strings parsed.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62РасчСумНал {
        
        /// <summary>
        /// Ставка is an integer-typed string, so comparing it with a number or grouping by its
        /// value needs a parse, and null means the attribute was absent.
        /// </summary>
        private string ставкаField;
        
        private string кБКField;
        
        /// <summary>
        /// This class has no Specified companion and no DefaultValue for its decimal attributes, so
        /// XmlSerializer always writes them. On read, an absent attribute leaves the field at 0.
        /// After reading, a missing СумНачислНач and an explicit "0" therefore look the same.
        /// </summary>
        private decimal сумНачислНачField;
        
        private decimal сумНачислДивField;
        
        private decimal сумНачислДогField;
        
        private decimal сумНачислРабField;
        
        /// <summary>
        /// КолФЛ is a count held as an integer-typed string. It is null when absent, unlike the
        /// decimal fields beside it, which fall back to 0.
        /// </summary>
        private string колФЛField;
        
        /// <summary>
        /// СумВыч follows the same always-written, 0-when-absent rule as the СумНачисл* decimals.
        /// The serializer formats decimals with invariant culture, so the decimal separator is
        /// always a dot, whatever the machine's locale.
        /// </summary>
        private decimal сумВычField;
        
        private string сумНалИсчField;
        
        private string сумНалИсчДивField;
        
        private string сумФиксField;
        
        /// <summary>
        /// These integer-typed strings are written only when non-null, so a caller that sets just
        /// some of them produces an element with only those attributes.
        /// </summary>
        private string сумНалУдержField;
        
        private string сумНалНеУдержField;
        
        private string сумНалИзлУдержField;
        
        private string сумНалВозврField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка {
            get {
                return this.ставкаField;
            }
            set {
                this.ставкаField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string КБК {
            get {
                return this.кБКField;
            }
            set {
                this.кБКField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислНач {
            get {
                return this.сумНачислНачField;
            }
            set {
                this.сумНачислНачField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислДив {
            get {
                return this.сумНачислДивField;
            }
            set {
                this.сумНачислДивField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислДог {
            get {
                return this.сумНачислДогField;
            }
            set {
                this.сумНачислДогField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумНачислРаб {
            get {
                return this.сумНачислРабField;
            }
            set {
                this.сумНачислРабField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string КолФЛ {
            get {
                return this.колФЛField;
            }
            set {
                this.колФЛField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумВыч {
            get {
                return this.сумВычField;
            }
            set {
                this.сумВычField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсч {
            get {
                return this.сумНалИсчField;
            }
            set {
                this.сумНалИсчField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИсчДив {
            get {
                return this.сумНалИсчДивField;
            }
            set {
                this.сумНалИсчДивField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумФикс {
            get {
                return this.сумФиксField;
            }
            set {
                this.сумФиксField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалУдерж {
            get {
                return this.сумНалУдержField;
            }
            set {
                this.сумНалУдержField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалНеУдерж {
            get {
                return this.сумНалНеУдержField;
            }
            set {
                this.сумНалНеУдержField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалИзлУдерж {
            get {
                return this.сумНалИзлУдержField;
            }
            set {
                this.сумНалИзлУдержField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНалВозвр {
            get {
                return this.сумНалВозврField;
            }
            set {
                this.сумНалВозврField = value;
            }
        }
    }
    
    /// <summary>
    /// One instance per repeated СправДох element. ПолучДох is a single child element and СведДох
    /// is a repeated one, so one СправДох can carry several СведДох blocks, each with its own
    /// Ставка attribute.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДох {
        
        private ФайлДокументНДФЛ62СправДохПолучДох получДохField;
        
        private ФайлДокументНДФЛ62СправДохСведДох[] сведДохField;
        
        private string номСпрField;
        
        private string номКоррField;
        
        public ФайлДокументНДФЛ62СправДохПолучДох ПолучДох {
            get {
                return this.получДохField;
            }
            set {
                this.получДохField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("СведДох")]
        public ФайлДокументНДФЛ62СправДохСведДох[] СведДох {
            get {
                return this.сведДохField;
            }
            set {
                this.сведДохField = value;
            }
        }
        
        /// <summary>
        /// НомСпр has DataType integer. НомКорр beside it does not, so non-numeric text in НомКорр
        /// is kept as it is.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НомСпр {
            get {
                return this.номСпрField;
            }
            set {
                this.номСпрField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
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
    /// Describes the person with two child elements, ФИО and УдЛичнФЛ, and four attributes. Статус
    /// is mapped as an attribute, so its type must map to a simple value. ДатаРожд and Гражд are
    /// untyped text that the serializer does not interpret.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохПолучДох {
        
        private ФИОТип фИОField;
        
        private ФайлДокументНДФЛ62СправДохПолучДохУдЛичнФЛ удЛичнФЛField;
        
        private string иННФЛField;
        
        private ФайлДокументНДФЛ62СправДохПолучДохСтатус статусField;
        
        private string датаРождField;
        
        private string граждField;
        
        public ФИОТип ФИО {
            get {
                return this.фИОField;
            }
            set {
                this.фИОField = value;
            }
        }
        
        public ФайлДокументНДФЛ62СправДохПолучДохУдЛичнФЛ УдЛичнФЛ {
            get {
                return this.удЛичнФЛField;
            }
            set {
                this.удЛичнФЛField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ИННФЛ {
            get {
                return this.иННФЛField;
            }
            set {
                this.иННФЛField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ62СправДохПолучДохСтатус Статус {
            get {
                return this.статусField;
            }
            set {
                this.статусField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаРожд {
            get {
                return this.датаРождField;
            }
            set {
                this.датаРождField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string Гражд {
            get {
                return this.граждField;
            }
            set {
                this.граждField = value;
            }
        }
    }
    
    /// <summary>
    /// Both values are text attributes. A null КодУдЛичн or СерНомДок leaves that attribute out on
    /// write, and reading XML without them leaves the property null.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохПолучДохУдЛичнФЛ {
        
        private string кодУдЛичнField;
        
        private string серНомДокField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодУдЛичн {
            get {
                return this.кодУдЛичнField;
            }
            set {
                this.кодУдЛичнField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string СерНомДок {
            get {
                return this.серНомДокField;
            }
            set {
                this.серНомДокField = value;
            }
        }
    }
    
    /// <summary>
    /// Groups three optional single children, the ДохВыч list and a Ставка attribute. Child
    /// elements are written in property order: СумИтНалПер, НалВычССИ, СумДохНеУд, then the ДохВыч
    /// wrapper. Each child reference is null when its element is absent.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДох {
        
        private ФайлДокументНДФЛ62СправДохСведДохСумИтНалПер сумИтНалПерField;
        
        private ФайлДокументНДФЛ62СправДохСведДохНалВычССИ налВычССИField;
        
        private ФайлДокументНДФЛ62СправДохСведДохСумДохНеУд сумДохНеУдField;
        
        private ФайлДокументНДФЛ62СправДохСведДохСвСумДох[] дохВычField;
        
        private string ставкаField;
        
        public ФайлДокументНДФЛ62СправДохСведДохСумИтНалПер СумИтНалПер {
            get {
                return this.сумИтНалПерField;
            }
            set {
                this.сумИтНалПерField = value;
            }
        }
        
        public ФайлДокументНДФЛ62СправДохСведДохНалВычССИ НалВычССИ {
            get {
                return this.налВычССИField;
            }
            set {
                this.налВычССИField = value;
            }
        }
        
        public ФайлДокументНДФЛ62СправДохСведДохСумДохНеУд СумДохНеУд {
            get {
                return this.сумДохНеУдField;
            }
            set {
                this.сумДохНеУдField = value;
            }
        }
        
        /// <summary>
        /// Unlike the other arrays in this file, ДохВыч has no XmlElement attribute, so it is
        /// written as a wrapper &lt;ДохВыч&gt; element with one &lt;СвСумДох&gt; child per item.
        /// For example, three items produce &lt;ДохВыч&gt; containing three &lt;СвСумДох&gt;
        /// elements. IsNullable=false means null entries are not written as xsi:nil elements.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("СвСумДох", IsNullable=false)]
        public ФайлДокументНДФЛ62СправДохСведДохСвСумДох[] ДохВыч {
            get {
                return this.дохВычField;
            }
            set {
                this.дохВычField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string Ставка {
            get {
                return this.ставкаField;
            }
            set {
                this.ставкаField = value;
            }
        }
    }
    
    /// <summary>
    /// Two decimal attributes, СумДохОбщ and НалБаза, sit beside five integer-typed strings. The
    /// decimals are always written and read back as 0 when absent, while a null string simply drops
    /// its attribute.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДохСумИтНалПер {
        
        private decimal сумДохОбщField;
        
        private decimal налБазаField;
        
        private string налИсчислField;
        
        private string налУдержField;
        
        private string авансПлатФиксField;
        
        private string налПеречислField;
        
        private string налУдержЛишField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохОбщ {
            get {
                return this.сумДохОбщField;
            }
            set {
                this.сумДохОбщField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal НалБаза {
            get {
                return this.налБазаField;
            }
            set {
                this.налБазаField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалИсчисл {
            get {
                return this.налИсчислField;
            }
            set {
                this.налИсчислField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУдерж {
            get {
                return this.налУдержField;
            }
            set {
                this.налУдержField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string АвансПлатФикс {
            get {
                return this.авансПлатФиксField;
            }
            set {
                this.авансПлатФиксField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалПеречисл {
            get {
                return this.налПеречислField;
            }
            set {
                this.налПеречислField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string НалУдержЛиш {
            get {
                return this.налУдержЛишField;
            }
            set {
                this.налУдержЛишField = value;
            }
        }
    }
    
    /// <summary>
    /// Both arrays are repeated inline elements with no wrapper. ПредВычССИ uses the same СведВыч
    /// item type as СвСумВыч further down, so a change to СведВыч affects both lists.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДохНалВычССИ {
        
        private СведВыч[] предВычССИField;
        
        private ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВыч[] уведВычField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("ПредВычССИ")]
        public СведВыч[] ПредВычССИ {
            get {
                return this.предВычССИField;
            }
            set {
                this.предВычССИField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("УведВыч")]
        public ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВыч[] УведВыч {
            get {
                return this.уведВычField;
            }
            set {
                this.уведВычField = value;
            }
        }
    }
    
    /// <summary>
    /// КодВидУвед is mapped as an attribute, so its type must map to a simple value. НомерУвед,
    /// ДатаУвед and НОУвед are untyped text that is kept as read.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВыч {
        
        private ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВычКодВидУвед кодВидУведField;
        
        private string номерУведField;
        
        private string датаУведField;
        
        private string нОУведField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ62СправДохСведДохНалВычССИУведВычКодВидУвед КодВидУвед {
            get {
                return this.кодВидУведField;
            }
            set {
                this.кодВидУведField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерУвед {
            get {
                return this.номерУведField;
            }
            set {
                this.номерУведField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаУвед {
            get {
                return this.датаУведField;
            }
            set {
                this.датаУведField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string НОУвед {
            get {
                return this.нОУведField;
            }
            set {
                this.нОУведField = value;
            }
        }
    }
    
    /// <summary>
    /// Pairs a decimal amount with an integer-typed string. When the whole СумДохНеУд element is
    /// absent, the parent property is null; when only СумДохНеУдерж is missing, it reads as 0.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДохСумДохНеУд {
        
        private decimal сумДохНеУдержField;
        
        private string сумНеУдНалField;
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДохНеУдерж {
            get {
                return this.сумДохНеУдержField;
            }
            set {
                this.сумДохНеУдержField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string СумНеУдНал {
            get {
                return this.сумНеУдНалField;
            }
            set {
                this.сумНеУдНалField = value;
            }
        }
    }
    
    /// <summary>
    /// One item inside the ДохВыч wrapper: repeated СвСумВыч children plus the Месяц, КодДоход and
    /// СумДоход attributes. Месяц is mapped as an attribute, so its type must map to a simple
    /// value.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public class ФайлДокументНДФЛ62СправДохСведДохСвСумДох {
        
        private СведВыч[] свСумВычField;
        
        private ФайлДокументНДФЛ62СправДохСведДохСвСумДохМесяц месяцField;
        
        private string кодДоходField;
        
        private decimal сумДоходField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("СвСумВыч")]
        public СведВыч[] СвСумВыч {
            get {
                return this.свСумВычField;
            }
            set {
                this.свСумВычField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public ФайлДокументНДФЛ62СправДохСведДохСвСумДохМесяц Месяц {
            get {
                return this.месяцField;
            }
            set {
                this.месяцField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public string КодДоход {
            get {
                return this.кодДоходField;
            }
            set {
                this.кодДоходField = value;
            }
        }
        
        /// <summary>
        /// A decimal keeps the scale it was parsed with. For example, "1234.50" reads as 1234.50m
        /// and is written back as "1234.50", not "1234.5". Like the other decimals here, СумДоход
        /// is always written, and it is 0 when absent.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СумДоход {
            get {
                return this.сумДоходField;
            }
            set {
                this.сумДоходField = value;
            }
        }
    }
}
