/*
 * Maps an XML file with root element Файл onto objects for XmlSerializer, and exposes part of it
 * through computed read-only views. The root holds Документ, whose КНТМСЗ node carries one
 * СумНалПУ record and a list of СумАкцПУ records. Раздел1 wraps the СумНалПУ record and converts
 * its string amounts to int on each read, and Разделы2 wraps each СумАкцПУ entry. Constructors
 * pre-create the nested Документ, КНТМСЗ, СумНалПУ, СумАкцПУ list, Подписант and СвНП objects, so
 * a new root can be navigated down to those records before any XML is read. Deserialization
 * replaces these objects only for elements present in the input.
 */
using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_KNTMSZ_1_107_00_05_02_01
{
    [SerializableAttribute()]
    [XmlRootAttribute("Файл")]
    [InCameralCheckName("ФАЙЛ")]
    public class NO_KNTMSZ_1_107_00_05_02_01 : AbstractDeclarationProxy<NO_KNTMSZ_1_107_00_05_02_01>
    {
        /// <summary>
        /// Creating Документ here lets Раздел1 and Разделы2 be read on a fresh instance. This
        /// parameterless constructor is also the one XmlSerializer calls before it fills properties
        /// from XML.
        /// </summary>
        public NO_KNTMSZ_1_107_00_05_02_01()
        {
            this.документField = new ФайлДокумент();
        }

        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        /// <summary>
        /// A new wrapper is built on every read: Документ.КНТМСЗ.СумНалПУ is passed to With
        /// together with a lambda that wraps a record in a new Раздел1. A null Документ or КНТМСЗ
        /// makes this getter throw NullReferenceException. XmlSerializer skips this property
        /// without XmlIgnore, because it has only a getter and is not a collection.
        /// </summary>
        [InCameralCheckName("Раздел1")]
        public Раздел1 Раздел1
        {
            get
            {
                return
                    Документ.КНТМСЗ.СумНалПУ.With<ФайлДокументКНТМСЗСумНалПУ, Раздел1>(
                        s => new Раздел1(s));
            }
        }

        /// <summary>
        /// XmlIgnore is needed here. Without it, XmlSerializer would treat this get-only List as a
        /// collection to serialize and fill, and because Раздел2 has no parameterless constructor,
        /// building the serializer for the root type would throw InvalidOperationException.
        /// </summary>
        [InCameralCheckName("Разделы2")]
        [XmlIgnore]
        public List<Раздел2> Разделы2
        {
            get
            {
                // Each read returns a fresh list with one Раздел2 per СумАкцПУ entry, in document
                // order. An empty СумАкцПУ gives an empty list, and a null one makes Select throw
                // ArgumentNullException.
                return
                    Документ.КНТМСЗ.СумАкцПУ.Select(
                        s => new Раздел2(s)).ToList();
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

        [XmlAttributeAttribute()]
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

    /// <summary>
    /// Read-only view over one СумНалПУ record. Each Строка property parses one of the record's
    /// integer attributes on every access, so nothing is cached, and a bad attribute fails when it
    /// is read, not when the view is constructed.
    /// </summary>
    public class Раздел1
    {
        /// <summary>
        /// The record is kept by reference, so later changes to it show through this view. A null
        /// argument is accepted here and only fails once a Строка property is read.
        /// </summary>
        public Раздел1(ФайлДокументКНТМСЗСумНалПУ sumnalpu)
        {
            _sumnalpu = sumnalpu;
        }
        private ФайлДокументКНТМСЗСумНалПУ _sumnalpu;
        
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            // A missing attribute (null) reads as 0; the other Строка properties follow the same
            // rule for their own attributes. XmlConvert.ToInt32 parses with culture-independent
            // XML Schema rules, so "-250" gives -250. A fraction such as "12.5", or non-numeric
            // text, throws FormatException. A value beyond Int32 range, which the xs:integer
            // attribute allows, throws OverflowException.
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУ ?? "0"); }
        }

        [InCameralCheckName("Строка031")]
        public int Строка031
        {
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУТов ?? "0"); }
        }

        [InCameralCheckName("Строка032")]
        public int Строка032
        {
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУПродПер ?? "0"); }
        }

        [InCameralCheckName("Строка033")]
        public int Строка033
        {
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУРезулРаб ?? "0"); }
        }

        [InCameralCheckName("Строка034")]
        public int Строка034
        {
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУДогТовКр ?? "0"); }
        }

        [InCameralCheckName("Строка035")]
        public int Строка035
        {
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУДогЛизинг ?? "0"); }
        }

        [InCameralCheckName("Строка040")]
        public int Строка040
        {
            // Строка040 reads СтоимНеНал on its own; it is not computed from Строка030–Строка035.
            get { return XmlConvert.ToInt32(_sumnalpu.СтоимНеНал ?? "0"); }
        }
    }

    public class Раздел2
    {
        private ФайлДокументКНТМСЗСумАкцПУ _rasOb;

        public Раздел2(ФайлДокументКНТМСЗСумАкцПУ rasOb)
        {
            _rasOb = rasOb;
        }

    }

    /// <summary>
    /// Backs the Документ element: СвНП, Подписант and КНТМСЗ are child elements, and the remaining
    /// members are attributes.
    /// </summary>
    public class ФайлДокумент
    {

        /// <summary>
        /// Only the three element-typed children are created here. КНД, Период and ПоМесту keep
        /// their default values until they are assigned or read from XML.
        /// </summary>
        public ФайлДокумент()
        {
            this.кНТМСЗField = new ФайлДокументКНТМСЗ();
            this.подписантField = new ФайлДокументПодписант();
            this.свНПField = new ФайлДокументСвНП();
        }

        private ФайлДокументСвНП свНПField;

        private ФайлДокументПодписант подписантField;

        private ФайлДокументКНТМСЗ кНТМСЗField;

        private ФайлДокументКНД кНДField;

        private string датаДокField;

        private ФайлДокументПериод периодField;

        private string отчетГодField;

        private string кодНОField;

        private string номКоррField;

        private ФайлДокументПоМесту поМестуField;

        public ФайлДокументСвНП СвНП
        {
            get
            {
                return this.свНПField;
            }
            set
            {
                this.свНПField = value;
            }
        }

        public ФайлДокументПодписант Подписант
        {
            get
            {
                return this.подписантField;
            }
            set
            {
                this.подписантField = value;
            }
        }

        /// <summary>
        /// The object held here is the one that Раздел1 and Разделы2 on the root read from, so
        /// replacing it changes what those views return.
        /// </summary>
        [XmlElementAttribute("КНТМСЗ")]
        public ФайлДокументКНТМСЗ КНТМСЗ
        {
            get
            {
                return this.кНТМСЗField;
            }
            set
            {
                this.кНТМСЗField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументКНД КНД
        {
            get
            {
                return this.кНДField;
            }
            set
            {
                this.кНДField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ДатаДок
        {
            get
            {
                return this.датаДокField;
            }
            set
            {
                this.датаДокField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументПериод Период
        {
            get
            {
                return this.периодField;
            }
            set
            {
                this.периодField = value;
            }
        }

        /// <summary>
        /// The attribute is mapped as xs:gYear but held as a string, so this class does no year
        /// arithmetic or range check on it.
        /// </summary>
        [XmlAttributeAttribute(DataType = "gYear")]
        public string ОтчетГод
        {
            get
            {
                return this.отчетГодField;
            }
            set
            {
                this.отчетГодField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string КодНО
        {
            get
            {
                return this.кодНОField;
            }
            set
            {
                this.кодНОField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string НомКорр
        {
            get
            {
                return this.номКоррField;
            }
            set
            {
                this.номКоррField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументПоМесту ПоМесту
        {
            get
            {
                return this.поМестуField;
            }
            set
            {
                this.поМестуField = value;
            }
        }

    }

    /// <summary>
    /// Backs СвНП: Item holds either an НПФЛ or an НПЮЛ object, alongside the ОКВЭД and Тлф
    /// attributes.
    /// </summary>
    public class ФайлДокументСвНП
    {

        private object itemField;

        private string оКВЭДField;

        private string тлфField;

        /// <summary>
        /// The two XmlElement attributes form a choice. On reading, the element name decides
        /// whether Item receives a ФайлДокументСвНПНПФЛ or a ФайлДокументСвНПНПЮЛ; on writing,
        /// Item's runtime type picks the element name. Callers must type-test Item. It stays null
        /// when neither element is present, and an object of any other type makes serialization
        /// throw InvalidOperationException.
        /// </summary>
        [XmlElementAttribute("НПФЛ", typeof(ФайлДокументСвНПНПФЛ))]
        [XmlElementAttribute("НПЮЛ", typeof(ФайлДокументСвНПНПЮЛ))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ОКВЭД
        {
            get
            {
                return this.оКВЭДField;
            }
            set
            {
                this.оКВЭДField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Тлф
        {
            get
            {
                return this.тлфField;
            }
            set
            {
                this.тлфField = value;
            }
        }
    }

    public class ФайлДокументСвНПНПФЛ
    {

        /// <summary>
        /// ФИО is created up front so name parts can be set on a new instance without a null check;
        /// ИННФЛ stays null until assigned.
        /// </summary>
        public ФайлДокументСвНПНПФЛ()
        {
            this.фИОField = new ФИОТип();
        }

        private ФИОТип фИОField;

        private string иННФЛField;

        public ФИОТип ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ИННФЛ
        {
            get
            {
                return this.иННФЛField;
            }
            set
            {
                this.иННФЛField = value;
            }
        }
    }

    /// <summary>
    /// Name type used by both НПФЛ and Подписант. Its three parts are attributes, and any part left
    /// null is omitted when the object is written.
    /// </summary>
    public class ФИОТип
    {

        private string фамилияField;

        private string имяField;

        private string отчествоField;

        [XmlAttributeAttribute()]
        public string Фамилия
        {
            get
            {
                return this.фамилияField;
            }
            set
            {
                this.фамилияField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Имя
        {
            get
            {
                return this.имяField;
            }
            set
            {
                this.имяField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string Отчество
        {
            get
            {
                return this.отчествоField;
            }
            set
            {
                this.отчествоField = value;
            }
        }
    }

    public class ФайлДокументСвНПНПЮЛ
    {

        private string наимОргField;

        private string иННЮЛField;

        private string кППField;

        [XmlAttributeAttribute()]
        public string НаимОрг
        {
            get
            {
                return this.наимОргField;
            }
            set
            {
                this.наимОргField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ИННЮЛ
        {
            get
            {
                return this.иННЮЛField;
            }
            set
            {
                this.иННЮЛField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string КПП
        {
            get
            {
                return this.кППField;
            }
            set
            {
                this.кППField = value;
            }
        }
    }

    public class ФайлДокументПодписант
    {

        /// <summary>
        /// СвПред and ФИО are pre-created. ПрПодп is not, so it keeps its default until it is
        /// assigned or read.
        /// </summary>
        public ФайлДокументПодписант()
        {
            this.свПредField = new ФайлДокументПодписантСвПред();
            this.фИОField = new ФИОТип();
        }

        private ФИОТип фИОField;

        private ФайлДокументПодписантСвПред свПредField;

        private ФайлДокументПодписантПрПодп прПодпField;

        public ФИОТип ФИО
        {
            get
            {
                return this.фИОField;
            }
            set
            {
                this.фИОField = value;
            }
        }

        public ФайлДокументПодписантСвПред СвПред
        {
            get
            {
                return this.свПредField;
            }
            set
            {
                this.свПредField = value;
            }
        }

        [XmlAttributeAttribute()]
        public ФайлДокументПодписантПрПодп ПрПодп
        {
            get
            {
                return this.прПодпField;
            }
            set
            {
                this.прПодпField = value;
            }
        }
    }

    public class ФайлДокументПодписантСвПред
    {

        private string наимДокField;

        private string наимОргField;

        [XmlAttributeAttribute()]
        public string НаимДок
        {
            get
            {
                return this.наимДокField;
            }
            set
            {
                this.наимДокField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string НаимОрг
        {
            get
            {
                return this.наимОргField;
            }
            set
            {
                this.наимОргField = value;
            }
        }
    }

    /// <summary>
    /// Backs the КНТМСЗ element that the root's Раздел1 and Разделы2 views read from: one СумНалПУ
    /// record and any number of СумАкцПУ records.
    /// </summary>
    public class ФайлДокументКНТМСЗ
    {
        /// <summary>
        /// Both children are created so the root's views work on a new object. When the input has
        /// no СумАкцПУ elements, XmlSerializer leaves this list in place, so it stays empty rather
        /// than null.
        /// </summary>
        public ФайлДокументКНТМСЗ()
        {
            this.сумАкцПУField = new List<ФайлДокументКНТМСЗСумАкцПУ>();
            this.сумНалПУField = new ФайлДокументКНТМСЗСумНалПУ();
        }

        private ФайлДокументКНТМСЗСумНалПУ сумНалПУField;

        private List<ФайлДокументКНТМСЗСумАкцПУ> сумАкцПУField;

        [XmlElementAttribute("СумНалПУ")]
        public ФайлДокументКНТМСЗСумНалПУ СумНалПУ
        {
            get
            {
                return this.сумНалПУField;
            }
            set
            {
                this.сумНалПУField = value;
            }
        }

        /// <summary>
        /// XmlElement rather than XmlArray: each record is a repeated СумАкцПУ element directly
        /// under КНТМСЗ, with no wrapping element, and the records are read back in order.
        /// </summary>
        [XmlElementAttribute("СумАкцПУ")]
        public List<ФайлДокументКНТМСЗСумАкцПУ> СумАкцПУ
        {
            get
            {
                return this.сумАкцПУField;
            }
            set
            {
                this.сумАкцПУField = value;
            }
        }
    }

    /// <summary>
    /// Source record for Раздел1. Every amount is kept as the raw attribute string and is parsed
    /// only when a Раздел1 property is read.
    /// </summary>
    public class ФайлДокументКНТМСЗСумНалПУ
    {

        private string оКАТОField;

        private string кБКField;

        private string налПУField;

        private string налПУТовField;

        private string налПУПродПерField;

        private string налПУРезулРабField;

        private string налПУДогТовКрField;

        private string налПУДогЛизингField;

        private string стоимНеНалField;

        [XmlAttributeAttribute()]
        public string ОКАТО
        {
            get
            {
                return this.оКАТОField;
            }
            set
            {
                this.оКАТОField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }

        /// <summary>
        /// DataType integer maps the string to xs:integer, which has no upper bound. The text is
        /// stored unchanged, and Раздел1 later parses it as a 32-bit int, so a large value is
        /// accepted here but fails there.
        /// </summary>
        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУ
        {
            get
            {
                return this.налПУField;
            }
            set
            {
                this.налПУField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУТов
        {
            get
            {
                return this.налПУТовField;
            }
            set
            {
                this.налПУТовField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУПродПер
        {
            get
            {
                return this.налПУПродПерField;
            }
            set
            {
                this.налПУПродПерField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУРезулРаб
        {
            get
            {
                return this.налПУРезулРабField;
            }
            set
            {
                this.налПУРезулРабField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУДогТовКр
        {
            get
            {
                return this.налПУДогТовКрField;
            }
            set
            {
                this.налПУДогТовКрField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string НалПУДогЛизинг
        {
            get
            {
                return this.налПУДогЛизингField;
            }
            set
            {
                this.налПУДогЛизингField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string СтоимНеНал
        {
            get
            {
                return this.стоимНеНалField;
            }
            set
            {
                this.стоимНеНалField = value;
            }
        }
    }

    /// <summary>
    /// One СумАкцПУ record: its НалБазаВид entries repeat directly inside it, and АкцПУ is an
    /// xs:integer held as text.
    /// </summary>
    public class ФайлДокументКНТМСЗСумАкцПУ
    {

        /// <summary>
        /// The list starts empty, so a record read without НалБазаВид elements still has a non-null
        /// list.
        /// </summary>
        public ФайлДокументКНТМСЗСумАкцПУ()
        {
            this.налБазаВидField = new List<ФайлДокументКНТМСЗСумАкцПУНалБазаВид>();
        }

        private List<ФайлДокументКНТМСЗСумАкцПУНалБазаВид> налБазаВидField;

        private string оКАТОField;

        private string кБКField;

        private string акцПУField;

        [XmlElementAttribute("НалБазаВид")]
        public List<ФайлДокументКНТМСЗСумАкцПУНалБазаВид> НалБазаВид
        {
            get
            {
                return this.налБазаВидField;
            }
            set
            {
                this.налБазаВидField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ОКАТО
        {
            get
            {
                return this.оКАТОField;
            }
            set
            {
                this.оКАТОField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string КБК
        {
            get
            {
                return this.кБКField;
            }
            set
            {
                this.кБКField = value;
            }
        }

        [XmlAttributeAttribute(DataType = "integer")]
        public string АкцПУ
        {
            get
            {
                return this.акцПУField;
            }
            set
            {
                this.акцПУField = value;
            }
        }
    }

    /// <summary>
    /// Nested under СумАкцПУ; its РасчНалБазаВид entries are repeated elements inside it, and the
    /// list starts empty.
    /// </summary>
    public class ФайлДокументКНТМСЗСумАкцПУНалБазаВид
    {

        public ФайлДокументКНТМСЗСумАкцПУНалБазаВид()
        {
            this.расчНалБазаВидField = new List<ФайлДокументКНТМСЗСумАкцПУНалБазаВидРасчНалБазаВид>();
        }

        private List<ФайлДокументКНТМСЗСумАкцПУНалБазаВидРасчНалБазаВид> расчНалБазаВидField;

        private string видПАТовField;

        private string оКЕИField;

        private decimal налБазаField;

        [XmlElementAttribute("РасчНалБазаВид")]
        public List<ФайлДокументКНТМСЗСумАкцПУНалБазаВидРасчНалБазаВид> РасчНалБазаВид
        {
            get
            {
                return this.расчНалБазаВидField;
            }
            set
            {
                this.расчНалБазаВидField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ВидПАТов
        {
            get
            {
                return this.видПАТовField;
            }
            set
            {
                this.видПАТовField = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ОКЕИ
        {
            get
            {
                return this.оКЕИField;
            }
            set
            {
                this.оКЕИField = value;
            }
        }

        /// <summary>
        /// Unlike the string amounts in СумНалПУ, НалБаза is a decimal. An absent attribute reads
        /// as 0, and since there is no matching Specified member it is always written, even when 0.
        /// </summary>
        [XmlAttributeAttribute()]
        public decimal НалБаза
        {
            get
            {
                return this.налБазаField;
            }
            set
            {
                this.налБазаField = value;
            }
        }
    }

    /// <summary>
    /// Leaf record whose three attributes XmlSerializer parses to decimal while reading. Each
    /// defaults to 0 when absent and is always written back. Text that is not a decimal makes
    /// Deserialize throw InvalidOperationException.
    /// </summary>
    public class ФайлДокументКНТМСЗСумАкцПУНалБазаВидРасчНалБазаВид
    {

        private decimal содЕдинField;

        private decimal колПродField;

        private decimal налБазаПрсчField;

        [XmlAttributeAttribute()]
        public decimal СодЕдин
        {
            get
            {
                return this.содЕдинField;
            }
            set
            {
                this.содЕдинField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal КолПрод
        {
            get
            {
                return this.колПродField;
            }
            set
            {
                this.колПродField = value;
            }
        }

        [XmlAttributeAttribute()]
        public decimal НалБазаПрсч
        {
            get
            {
                return this.налБазаПрсчField;
            }
            set
            {
                this.налБазаПрсчField = value;
            }
        }
    }
}
