// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01
{
    /// <summary>
    /// Element type of every ДопНаим array in the tree and the argument type of the Строка,
    /// СтрокаДва and СтрокаТри constructors. When XmlSerializer reads a file, each ДопНаим element
    /// yields one instance of this class. The serializer creates it through the implicit public
    /// parameterless constructor, so adding a constructor with parameters would also require an
    /// explicit parameterless one.
    /// </summary>
    public class ДанПокДоп5П
    {
    }

    /// <summary>
    /// Wraps one ДанПокДоп5П passed in at construction. It has no parameterless constructor, so
    /// XmlSerializer cannot create it, and no property in the tree has this type. Instances are
    /// built in code from an item the caller already holds.
    /// </summary>
    public class Строка
    {
        /// <summary>
        /// Because the field is readonly, the reference is fixed once the constructor returns. The
        /// ДанПокДоп5П it points to is shared with the caller and not copied, so changes made to
        /// that object elsewhere are seen through this field.
        /// </summary>
        private readonly ДанПокДоп5П _data;

        /// <summary>
        /// There is no null check, so a null argument is accepted and stored as is, and no
        /// exception is raised at construction time.
        /// </summary>
        public Строка(ДанПокДоп5П data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Same layout as Строка, but a separate type. A СтрокаДва cannot be passed where a Строка or
    /// СтрокаТри is expected, even though all three hold the same kind of value.
    /// </summary>
    public class СтрокаДва
    {
        /// <summary>
        /// Like Строка._data, this is a shared reference fixed at construction and never
        /// reassigned.
        /// </summary>
        private readonly ДанПокДоп5П _data;

        public СтрокаДва(ДанПокДоп5П data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Third wrapper of the same shape. The three classes share no base type or interface, so code
    /// that handles all of them needs a separate case for each.
    /// </summary>
    public class СтрокаТри
    {
        private readonly ДанПокДоп5П _data;

        /// <summary>
        /// Accepts null without complaint, like the other two constructors.
        /// </summary>
        public СтрокаТри(ДанПокДоп5П data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Maps the format version text to a typed value. Its only member, Item503, has the numeric
    /// value 0, which is also the default of any enum field. A field of this type that was never
    /// set therefore still serializes as the text 5.03.
    /// </summary>
    public enum ФайлВерсФорм
    {
        /// <summary>
        /// XmlEnum ties the member to the literal text 5.03 in both directions, because a member
        /// name cannot contain a dot. On reading, any other text in a field of this type makes
        /// XmlSerializer throw InvalidOperationException, since nothing maps an unknown value to a
        /// fallback. Accepting another version text needs a new member with its own XmlEnum text.
        /// </summary>
        [System.Xml.Serialization.XmlEnumAttribute("5.03")] Item503,
    }

    /// <summary>
    /// Root of the object tree: two scalar attributes and one child element. Any nested property
    /// may be null when its element is missing from the input. A walk from here to a leaf value
    /// must therefore test each step before reading СумНач, for example ПрилБалансНПФ, then
    /// ДвижИмущНакоп, then ФинВлож.
    /// </summary>
    public class ФайлДокумент
    {
        /// <summary>
        /// This property has no XmlElement attribute, so the child element name is the property
        /// name, and renaming the property changes the XML it reads and writes. A missing
        /// ПрилБалансНПФ element leaves the property null, and a null value is left out when
        /// writing.
        /// </summary>
        public ФайлДокументПрилБалансНПФ ПрилБалансНПФ { get; set; }

        /// <summary>
        /// The attribute value reaches the property as the exact text in the file. XmlSerializer
        /// does no number or date parsing for a string property, so a value such as 0099 stays 0099
        /// rather than becoming 99. Any comparison or arithmetic must parse the text first and must
        /// handle text that does not parse.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОтчетГод { get; set; }

        /// <summary>
        /// A missing Период attribute leaves the property null, while Период="" gives an empty
        /// string, and the two cases stay distinct. When an object is written, a null value omits
        /// the attribute altogether instead of writing it empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Период { get; set; }
    }

    /// <summary>
    /// Groups five independent branches and has no attributes of its own. Each property is filled
    /// only when an element of exactly that name is a direct child. Any of the five may be missing,
    /// and one being present says nothing about the others. Child elements whose names match no
    /// property are skipped by the serializer, not rejected.
    /// </summary>
    public class ФайлДокументПрилБалансНПФ
    {
        /// <summary>
        /// Branch whose nodes carry the four attributes СумНач, Увелич, Уменьш and СумКон at every
        /// level that declares attributes. Its two children use different child names from the
        /// ДвижИмущНакоп branch.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущРез ДвижИмущРез { get; set; }

        /// <summary>
        /// Parallel branch built from nodes with the same four attributes. Its child names and
        /// types differ from ДвижИмущРез, so no single typed routine can process both branches;
        /// code has to address each one separately.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущНакоп ДвижИмущНакоп { get; set; }

        /// <summary>
        /// Branch whose nodes carry the pair СумТек and СумПред instead of the four attributes used
        /// under the two ДвижИмущ branches.
        /// </summary>
        public ФайлДокументПрилБалансНПФПенсНакоп ПенсНакоп { get; set; }

        /// <summary>
        /// Also built from СумТек and СумПред pairs, but nested more deeply than ПенсНакоп. Each of
        /// its four children has child pairs and its own ДопНаим list.
        /// </summary>
        public ФайлДокументПрилБалансНПФПенсРезерв ПенсРезерв { get; set; }

        /// <summary>
        /// Branch whose leaves carry Всего together with either РазмНПФСам and РазмДовУпр, or
        /// НакопДовУпр alone, or НакопНПФ and НакопДовУпр, depending on the leaf type.
        /// </summary>
        public ФайлДокументПрилБалансНПФСправка Справка { get; set; }
    }

    /// <summary>
    /// Holds three child blocks and no attributes. Only ФинВлож goes deeper; СредКОРуб and
    /// СредКОВал are leaves. A file may give any subset of the three, and each absent one leaves
    /// its property null.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакоп
    {
        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВлож ФинВлож { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопСредКОРуб СредКОРуб { get; set; }

        /// <summary>
        /// A file that gives only СредКОРуб leaves this property null, so code must check the two
        /// leaf blocks separately before reading either one.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущНакопСредКОВал СредКОВал { get; set; }
    }

    /// <summary>
    /// Leaf with four text attributes and no children. Its shape matches СредКОРуб exactly, but the
    /// two are separate types with no common base. A helper that reads both must accept each type
    /// or copy the four strings across.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопСредКОВал
    {
        /// <summary>
        /// Worked example: reading &lt;СредКОВал СумНач="100" СумКон=""/&gt; sets СумНач to "100"
        /// and СумКон to an empty string. Увелич and Уменьш stay null because their attributes are
        /// absent.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        /// <summary>
        /// The four properties are independent storage: setting one never updates another. The
        /// class checks nothing between them when it is read or written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Leaf with the same four attributes as СредКОВал. The XML element name СредКОРуб comes from
    /// the parent's property name, not from this class name, so renaming the class alone does not
    /// change the XML.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопСредКОРуб
    {
        /// <summary>
        /// As in every leaf here, the value is kept as text, so "1 000" and "1000" are different
        /// strings. Numeric handling must parse the values and compare the parsed results.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Deepest block under ДвижИмущНакоп: its own four attributes, seven child blocks with the same
    /// four attributes, and a ДопНаим list. The values on this element and those in its children
    /// are each read from the file as given, and nothing here derives one from another.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВлож
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        /// <summary>
        /// Each of the seven child blocks declared here is itself split into Долгосроч and
        /// Краткосроч children. That gives three levels of the same four attributes beneath this
        /// element.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФ ЦенБумРФ { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСуб ЦенБумСуб { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмит ОблДрЭмит { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАО АкцЭмитОАО { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФонд АкцИнвФонд { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпот ЦенБумИпот { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВл БанкВл { get; set; }

        /// <summary>
        /// XmlElement with the name ДопНаим makes the array unwrapped. Each ДопНаим child element
        /// of this ФинВлож becomes one entry, in document order, with no container element around
        /// them. For example, three sibling ДопНаим elements give an array of length 3. With none,
        /// the property stays null rather than becoming an empty array, so readers must allow for
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Node with four attributes and two children, Долгосроч and Краткосроч, that carry the same
    /// attributes. Its own values and the children's values are read separately, and the class
    /// keeps no link between them.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФонд
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        /// <summary>
        /// Долгосроч and Краткосроч are each optional. A file may give either, both or neither, and
        /// whichever is missing stays null.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФондДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФондКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Leaf under АкцИнвФонд. Its type is distinct from every other Долгосроч type in the tree even
    /// where the attributes match, so a value cannot be assigned across branches without copying
    /// the strings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФондДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf paired with the previous class under АкцИнвФонд, with the same four
    /// attributes and the same null-when-absent rule.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцИнвФондКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Same layout as АкцИнвФонд: four attributes plus Долгосроч and Краткосроч children, each of
    /// its own nested type.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАОДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАОКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Leaf under АкцЭмитОАО with the standard four attributes and no children.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАОДолгосроч
    {
        /// <summary>
        /// Attribute names in XML are case-sensitive, so only an attribute spelled exactly СумНач
        /// fills this property. An attribute with any other spelling is ignored on reading and
        /// leaves the property null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under АкцЭмитОАО, separate in type from the Краткосроч leaves of the sibling
    /// blocks.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложАкцЭмитОАОКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// БанкВл under the ФинВлож of ДвижИмущНакоп. A class of the same final name segment exists
    /// under ДвижИмущРез, but the two are unrelated, and assigning one to the other does not
    /// compile.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        /// <summary>
        /// Each child is reached only through this property path. A Долгосроч element placed
        /// directly under ФинВлож is not matched here, because it is not a child of БанкВл.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВлДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВлКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under this БанкВл, with the four attributes read as text.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВлДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under this БанкВл, with the same four attributes as its sibling.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложБанкВлКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ОблДрЭмит block: four attributes plus its own Долгосроч and Краткосроч children, following
    /// the pattern of the other ФинВлож children of ДвижИмущНакоп.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмит
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмитДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмитКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ОблДрЭмит.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмитДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ОблДрЭмит, with the same four attributes.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложОблДрЭмитКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ЦенБумИпот block with four attributes and a Долгосроч and Краткосроч split. Its values are
    /// read independently of the parent ФинВлож values.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпот
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпотДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпотКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ЦенБумИпот.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпотДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ЦенБумИпот.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумИпотКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ЦенБумРФ block, the first child type declared on the ФинВлож of ДвижИмущНакоп, with the same
    /// four attributes and two-way split as its siblings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ЦенБумРФ.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ЦенБумРФ.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумРФКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ЦенБумСуб block with four attributes and Долгосроч and Краткосроч children of its own types.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСуб
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСубДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСубКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ЦенБумСуб.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСубДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ЦенБумСуб, which completes the subtree of the ФинВлож of
    /// ДвижИмущНакоп.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущНакопФинВложЦенБумСубКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Second branch under ПрилБалансНПФ, with two children and no attributes or ДопНаим of its
    /// own. Both children carry the four attributes and a ДопНаим list.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРез
    {
        public ФайлДокументПрилБалансНПФДвижИмущРезДохВлож ДохВлож { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВлож ФинВлож { get; set; }
    }

    /// <summary>
    /// Four attributes, three leaf children without a Долгосроч or Краткосроч split, and a ДопНаим
    /// list. Its child Прочее has a different type from the Прочее under the ФинВлож of the same
    /// branch, even though the XML element name is the same.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезДохВлож
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        /// <summary>
        /// The three children are leaves. Each is null when its element is absent, whether or not
        /// the parent attributes are present.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущРезДохВложЗдания Здания { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезДохВложЗемУчаст ЗемУчаст { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезДохВложПрочее Прочее { get; set; }

        /// <summary>
        /// Same unwrapped mapping as the list under the ФинВлож of ДвижИмущНакоп: entries keep
        /// document order, and the array is null when there is no ДопНаим child. Only ДопНаим
        /// elements that are direct children of ДохВлож land here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Здания leaf with the four attributes and no children.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезДохВложЗдания
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ЗемУчаст leaf with the four attributes.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезДохВложЗемУчаст
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Прочее leaf under ДохВлож. This type is not shared with the Прочее under ФинВлож.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезДохВложПрочее
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ФинВлож of ДвижИмущРез: four attributes, five children and a ДопНаим list. Four of the
    /// children split into Долгосроч and Краткосроч, but Прочее does not, so code that iterates
    /// over the children cannot treat all five alike.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВлож
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        /// <summary>
        /// The set of five children here differs from the seven under the ФинВлож of ДвижИмущНакоп.
        /// Only БанкВл appears in both, as two unrelated types, so the two ФинВлож blocks do not
        /// line up child for child.
        /// </summary>
        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБум ГосЦенБум { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКап ВклУстКап { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДр ЦенБумДр { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВл БанкВл { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложПрочее Прочее { get; set; }

        /// <summary>
        /// Unwrapped list as elsewhere: one entry per direct ДопНаим child, in order, and null when
        /// there are none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// БанкВл of ДвижИмущРез. It has the same attributes and split as the БанкВл under
    /// ДвижИмущНакоп, but it is an unrelated type.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВлДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВлКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under this БанкВл.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВлДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under this БанкВл.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложБанкВлКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ВклУстКап block with four attributes and a Долгосроч and Краткосроч split.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКап
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКапДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКапКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ВклУстКап.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКапДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ВклУстКап.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложВклУстКапКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ГосЦенБум block, which has the same shape as the other split children of this ФинВлож.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБум
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБумДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБумКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ГосЦенБум.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБумДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ГосЦенБум.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложГосЦенБумКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Прочее leaf of this ФинВлож, with four attributes and no further split, unlike its four
    /// siblings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложПрочее
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// ЦенБумДр block with four attributes and Долгосроч and Краткосроч children.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДрДолгосроч Долгосроч { get; set; }

        public ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДрКраткосроч Краткосроч { get; set; }
    }

    /// <summary>
    /// Долгосроч leaf under ЦенБумДр.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДрДолгосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Краткосроч leaf under ЦенБумДр, the last four-attribute type in the tree.
    /// </summary>
    public class ФайлДокументПрилБалансНПФДвижИмущРезФинВложЦенБумДрКраткосроч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Увелич { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Уменьш { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Branch built from СумТек and СумПред pairs. ОстНачОтч and ОстКонОтч here are plain pairs
    /// without children, while Поступило and Направлено add child pairs and a ДопНаим list. Under
    /// ПенсРезерв, the children with the same names are not plain pairs.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакоп
    {
        public ФайлДокументПрилБалансНПФПенсНакопОстНачОтч ОстНачОтч { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопПоступило Поступило { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопНаправлено Направлено { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопОстКонОтч ОстКонОтч { get; set; }
    }

    /// <summary>
    /// Its own pair, four child pairs and a ДопНаим list.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопНаправлено
    {
        /// <summary>
        /// СумТек and СумПред are independent strings, like every attribute in the tree. A file may
        /// give one without the other, which leaves the missing one null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопНаправленоВыплНЧПенс ВыплНЧПенс { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопНаправленоВыплПрав ВыплПрав { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопНаправленоПенсФондРФ ПенсФондРФ { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопНаправленоПенсФондНегос ПенсФондНегос { get; set; }

        /// <summary>
        /// Unwrapped list of ДопНаим children of Направлено. Entries keep document order, and the
        /// array is null when there are none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопНаправленоВыплНЧПенс
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопНаправленоВыплПрав
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопНаправленоПенсФондНегос
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Pair leaf under Направлено. Its type differs from the ПенсФондРФ under Поступило, although
    /// the element name and attributes match.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопНаправленоПенсФондРФ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair. Unlike ПенсРезерв.ОстКонОтч, it has no children and no ДопНаим, so logic shared
    /// between the two branches must not expect them here.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопОстКонОтч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair with no children, in contrast to ПенсРезерв.ОстНачОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопОстНачОтч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Its own pair, three child pairs and a ДопНаим list.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопПоступило
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопПоступилоПенсФондРФ ПенсФондРФ { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопПоступилоПредСтрах ПредСтрах { get; set; }

        public ФайлДокументПрилБалансНПФПенсНакопПоступилоДохИнвест ДохИнвест { get; set; }

        /// <summary>
        /// Holds only ДопНаим elements that are direct children of Поступило. Entries from
        /// Направлено go to that class's own array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Поступило.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопПоступилоДохИнвест
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Pair leaf under Поступило, a distinct type from Направлено.ПенсФондРФ.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопПоступилоПенсФондРФ
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Поступило.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсНакопПоступилоПредСтрах
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Four children and no attributes. Each child has its own pair, child pairs and a ДопНаим
    /// list, and Направлено also carries Справочно.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезерв
    {
        public ФайлДокументПрилБалансНПФПенсРезервОстНачОтч ОстНачОтч { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправлено Направлено { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервИзрасходовано Израсходовано { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервОстКонОтч ОстКонОтч { get; set; }
    }

    /// <summary>
    /// Its own pair, two child pairs and a ДопНаим list.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервИзрасходовано
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервИзрасходованоНегосПенс НегосПенс { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервИзрасходованоВыкупСумПрав ВыкупСумПрав { get; set; }

        /// <summary>
        /// Unwrapped list for the direct ДопНаим children of Израсходовано, null when none are
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Израсходовано.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервИзрасходованоВыкупСумПрав
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Израсходовано.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервИзрасходованоНегосПенс
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Its own pair, four child blocks, a ДопНаим list and Справочно. The child ДохПенсРез has its
    /// own children and its own list, which gives two levels of ДопНаим beneath this node.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправлено
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоПенсВзнос ПенсВзнос { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРез ДохПенсРез { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоЦелСред ЦелСред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоОбеспУстДеят ОбеспУстДеят { get; set; }

        /// <summary>
        /// Receives only the ДопНаим elements directly under Направлено. Those nested in ДохПенсРез
        /// are read into that class's array instead.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }

        /// <summary>
        /// Справочно is a plain pair and a separate child element. It is not one of the ДопНаим
        /// items even though it is declared after the list.
        /// </summary>
        public ФайлДокументПрилБалансНПФПенсРезервНаправленоСправочно Справочно { get; set; }
    }

    /// <summary>
    /// Its own pair, two child pairs and its own ДопНаим. The serializer matches elements by
    /// nesting, so a ДопНаим inside ДохПенсРез fills this array and never the Направлено array, and
    /// the reverse also holds.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРез
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРезПенсРезОбяз ПенсРезОбяз { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРезПенсРезСтрах ПенсРезСтрах { get; set; }

        /// <summary>
        /// Unwrapped list, null when ДохПенсРез has no direct ДопНаим children.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ДохПенсРез.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРезПенсРезОбяз
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ДохПенсРез.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоДохПенсРезПенсРезСтрах
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоОбеспУстДеят
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоПенсВзнос
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Pair held by Справочно. The type is distinct from the child pairs even though it has the
    /// same two attributes.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоСправочно
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under Направлено.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервНаправленоЦелСред
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Its own pair, РезПокрПО, СтрахРез and a ДопНаим list. It has the same shape as ОстНачОтч
    /// below, but every type differs, so values move between them only property by property.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстКонОтч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервОстКонОтчРезПокрПО РезПокрПО { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервОстКонОтчСтрахРез СтрахРез { get; set; }

        /// <summary>
        /// Unwrapped list for this node's direct ДопНаим children, null when none exist.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ОстКонОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстКонОтчРезПокрПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ОстКонОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстКонОтчСтрахРез
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Its own pair, РезПокрПО, СтрахРез and a ДопНаим list, mirroring ОстКонОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстНачОтч
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервОстНачОтчРезПокрПО РезПокрПО { get; set; }

        public ФайлДокументПрилБалансНПФПенсРезервОстНачОтчСтрахРез СтрахРез { get; set; }

        /// <summary>
        /// Unwrapped list for direct ДопНаим children of ОстНачОтч.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ОстНачОтч, a separate type from the РезПокрПО under ОстКонОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстНачОтчРезПокрПО
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Plain pair leaf under ОстНачОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФПенсРезервОстНачОтчСтрахРез
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумТек { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумПред { get; set; }
    }

    /// <summary>
    /// Two children of mirrored shape, ОстатокТекОтч and ОстатокПред, each with eleven child blocks
    /// of the same names. Every type in one subtree is distinct from its counterpart, so comparing
    /// the two means reading matching properties pair by pair.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправка
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтч ОстатокТекОтч { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПред ОстатокПред { get; set; }
    }

    /// <summary>
    /// Eleven children, no attributes and no list. Most children hold a ПенсРезерв leaf and a
    /// ПенсНакопК leaf. ОтложНалАктив and ОтлНалОбяз hold only ПенсРезерв, ОстВсего and ДенСредств
    /// use a three-attribute ПенсНакоп instead, and КредЗадолж adds one more level.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПред
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсего ОстВсего { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦен ВложМатЦен { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредФинВлож ФинВлож { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтложНалАктив ОтложНалАктив { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредств ДенСредств { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолж ДебитЗадолж { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктив ПрочОбАктив { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтлНалОбяз ОтлНалОбяз { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолж КредЗадолж { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбяз ПрочОбяз { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтчислен Отчислен { get; set; }
    }

    /// <summary>
    /// Holds a ПенсРезерв leaf with three attributes and a ПенсНакопК leaf with two.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦен
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦенПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦенПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Leaf with Всего and НакопДовУпр only. It lacks the НакопНПФ attribute that the ПенсНакоп
    /// leaves under ДенСредств and ОстВсего have.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦенПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Leaf with Всего, РазмНПФСам and РазмДовУпр. The three texts are stored independently, and no
    /// relation among them is checked here.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредВложМатЦенПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДебитЗадолж block: a ПенсРезерв leaf and a ПенсНакопК leaf, with no list.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолж
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолжПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолжПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under ДебитЗадолж.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолжПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under ДебитЗадолж.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДебитЗадолжПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Five children plus a ДопНаим list. In each child, the second leaf is a ПенсНакоп with three
    /// attributes rather than a ПенсНакопК with two.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредств
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсего ДенСрВсего { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКасса ДенСрКасса { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСч ДенСрРасСч { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСч ДенСрВалСч { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПроч ДенСрПроч { get; set; }

        /// <summary>
        /// Unwrapped list of direct ДопНаим children of ДенСредств, null when none are present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// ДенСрВалСч block, holding a ПенсРезерв leaf and a three-attribute ПенсНакоп leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСчПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСчПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// Worked example: &lt;ПенсНакоп Всего="10" НакопДовУпр="4"/&gt; gives Всего "10", НакопДовУпр
    /// "4", and НакопНПФ null. A missing attribute is null, not "0".
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСчПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute ПенсРезерв leaf under ДенСрВалСч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВалСчПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрВсего block, with the same shape as its four siblings. The class holds only what the
    /// file states and computes nothing from Касса, РасСч or the other siblings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсего
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсегоПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсегоПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// Three-attribute ПенсНакоп leaf under ДенСрВсего.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсегоПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute ПенсРезерв leaf under ДенСрВсего.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрВсегоПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрКасса block with a ПенсРезерв leaf and a ПенсНакоп leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКасса
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКассаПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКассаПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// ПенсНакоп leaf under ДенСрКасса.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКассаПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// ПенсРезерв leaf under ДенСрКасса.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрКассаПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрПроч block with the same two leaves.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПроч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПрочПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПрочПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// ПенсНакоп leaf under ДенСрПроч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПрочПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// ПенсРезерв leaf under ДенСрПроч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрПрочПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрРасСч block with the same two leaves.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСчПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСчПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// ПенсНакоп leaf under ДенСрРасСч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСчПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// ПенсРезерв leaf under ДенСрРасСч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредДенСредствДенСрРасСчПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Two children, each holding ПенсРезерв and ПенсНакопК, plus a ДопНаим list. This is one level
    /// deeper than the sibling blocks, so a leaf is reached through КредЗадолж, then КредЗадолжВс
    /// or КредЗадолжНал, then ПенсРезерв or ПенсНакопК.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолж
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВс КредЗадолжВс { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНал КредЗадолжНал { get; set; }

        /// <summary>
        /// Unwrapped list of direct ДопНаим children of КредЗадолж. The two child blocks have no
        /// list of their own.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// КредЗадолжВс block with a three-attribute and a two-attribute leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВс
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВсПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВсПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under КредЗадолжВс.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВсПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under КредЗадолжВс.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжВсПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// КредЗадолжНал block, with the same two leaves as КредЗадолжВс but of its own types.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНал
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНалПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНалПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under КредЗадолжНал.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНалПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under КредЗадолжНал.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредКредЗадолжКредЗадолжНалПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ОстВсего block, which uses a three-attribute ПенсНакоп like the ДенСредств children.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсего
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсегоПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсегоПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// ПенсНакоп leaf with Всего, НакопНПФ and НакопДовУпр as independent texts.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсегоПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// ПенсРезерв leaf under ОстВсего.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОстВсегоПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Holds only a ПенсРезерв leaf, so there is no accumulation leaf to read under ОтлНалОбяз.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтлНалОбяз
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтлНалОбязПенсРезерв ПенсРезерв { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under ОтлНалОбяз.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтлНалОбязПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Holds only a ПенсРезерв leaf, like ОтлНалОбяз.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтложНалАктив
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтложНалАктивПенсРезерв ПенсРезерв { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under ОтложНалАктив.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтложНалАктивПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Отчислен block with a ПенсРезерв and a ПенсНакопК leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтчислен
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтчисленПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредОтчисленПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under Отчислен.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтчисленПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under Отчислен.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредОтчисленПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ПрочОбАктив block with a ПенсРезерв and a ПенсНакопК leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктив
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктивПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктивПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under ПрочОбАктив.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктивПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under ПрочОбАктив.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбАктивПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ПрочОбяз block with a ПенсРезерв and a ПенсНакопК leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбяз
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбязПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбязПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under ПрочОбяз.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбязПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under ПрочОбяз.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредПрочОбязПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ФинВлож block of ОстатокПред. It is a third ФинВлож type, unrelated to the two under the
    /// ДвижИмущ branches, and its leaves carry Всего-style attributes instead of sums.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредФинВлож
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокПредФинВложПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокПредФинВложПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under this ФинВлож.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредФинВложПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf under this ФинВлож.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокПредФинВложПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Counterpart of ОстатокПред, with the same eleven children under the same names. Each type is
    /// separate, so a value from one subtree cannot be assigned into the other.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсего ОстВсего { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦен ВложМатЦен { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВлож ФинВлож { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтложНалАктив ОтложНалАктив { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредств ДенСредств { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолж ДебитЗадолж { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктив ПрочОбАктив { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтлНалОбяз ОтлНалОбяз { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолж КредЗадолж { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбяз ПрочОбяз { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчислен Отчислен { get; set; }
    }

    /// <summary>
    /// ВложМатЦен under ОстатокТекОтч: a ПенсРезерв leaf and a ПенсНакопК leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦен
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦенПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦенПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf. As in ОстатокПред, it has no НакопНПФ.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦенПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчВложМатЦенПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДебитЗадолж under ОстатокТекОтч, with the same two leaves as its counterpart.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолж
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолжПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолжПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолжПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДебитЗадолжПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Five children plus a ДопНаим list. Each child pairs a ПенсРезерв with a three-attribute
    /// ПенсНакоп, as under ОстатокПред.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредств
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсего ДенСрВсего { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКасса ДенСрКасса { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСч ДенСрРасСч { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСч ДенСрВалСч { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПроч ДенСрПроч { get; set; }

        /// <summary>
        /// Unwrapped list of direct ДопНаим children of this ДенСредств, kept apart from the
        /// ОстатокПред list because they sit under different parent elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// ДенСрВалСч under ОстатокТекОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСчПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСчПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// Three-attribute ПенсНакоп leaf; each attribute that is missing in the file stays null on its
    /// own.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСчПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВалСчПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрВсего under ОстатокТекОтч. It holds the file's values and sums nothing from its
    /// siblings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсего
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсегоПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсегоПенсНакоп ПенсНакоп { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсегоПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрВсегоПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрКасса under ОстатокТекОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКасса
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКассаПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКассаПенсНакоп ПенсНакоп { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКассаПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрКассаПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрПроч under ОстатокТекОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПроч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПрочПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПрочПенсНакоп ПенсНакоп { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПрочПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрПрочПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ДенСрРасСч under ОстатокТекОтч.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСч
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСчПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСчПенсНакоп ПенсНакоп { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСчПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчДенСредствДенСрРасСчПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// КредЗадолж under ОстатокТекОтч: two child blocks and a ДопНаим list, with leaves one level
    /// deeper than the sibling blocks.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолж
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВс КредЗадолжВс { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНал КредЗадолжНал { get; set; }

        /// <summary>
        /// Unwrapped list for direct ДопНаим children of this КредЗадолж, null when none are
        /// present.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ДанПокДоп5П[] ДопНаим { get; set; }
    }

    /// <summary>
    /// КредЗадолжВс under ОстатокТекОтч, with a three-attribute and a two-attribute leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВс
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВсПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВсПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВсПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжВсПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// КредЗадолжНал under ОстатокТекОтч, with the same two leaves.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНал
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНалПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНалПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНалПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчКредЗадолжКредЗадолжНалПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ОстВсего under ОстатокТекОтч, which uses the three-attribute ПенсНакоп.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсего
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсегоПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсегоПенсНакоп ПенсНакоп { get; set; }
    }

    /// <summary>
    /// Leaf with Всего, НакопНПФ and НакопДовУпр, each kept as the text given.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсегоПенсНакоп
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопНПФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОстВсегоПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Holds only a ПенсРезерв leaf, as its counterpart under ОстатокПред does.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтлНалОбяз
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтлНалОбязПенсРезерв ПенсРезерв { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтлНалОбязПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Holds only a ПенсРезерв leaf, with no accumulation leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтложНалАктив
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтложНалАктивПенсРезерв ПенсРезерв { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтложНалАктивПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// Отчислен under ОстатокТекОтч, with a ПенсРезерв and a ПенсНакопК leaf.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчислен
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчисленПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчисленПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчисленПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчОтчисленПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ПрочОбАктив under ОстатокТекОтч, with the same two leaves.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктив
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктивПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктивПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктивПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбАктивПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ПрочОбяз under ОстатокТекОтч, with the same two leaves.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбяз
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбязПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбязПенсНакопК ПенсНакопК { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбязПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчПрочОбязПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }

    /// <summary>
    /// ФинВлож under ОстатокТекОтч, the counterpart of the ОстатокПред block and unrelated to the
    /// ДвижИмущ ФинВлож types.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВлож
    {
        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВложПенсРезерв ПенсРезерв { get; set; }

        public ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВложПенсНакопК ПенсНакопК { get; set; }
    }

    /// <summary>
    /// Two-attribute leaf under this ФинВлож, where a missing attribute reads as null.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВложПенсНакопК
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НакопДовУпр { get; set; }
    }

    /// <summary>
    /// Three-attribute leaf that ends the ОстатокТекОтч subtree. Its Всего, РазмНПФСам and
    /// РазмДовУпр are stored as independent strings.
    /// </summary>
    public class ФайлДокументПрилБалансНПФСправкаОстатокТекОтчФинВложПенсРезерв
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string Всего { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмНПФСам { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string РазмДовУпр { get; set; }
    }
}
