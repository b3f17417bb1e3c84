// Rows of sections 8, 8.1 and 9 of the demand (format 5.04) that the conversion to the answer
// reads: the book rows and their payment documents, in the shape of the format's other sections.
namespace LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01 {

    public partial class ФайлДокументПрилТребНДССведРазд8 {
        /// <summary>
        /// Each array item is written as its own КнПокСтр element directly inside this section,
        /// with no wrapper element around the list. A null array writes no rows, so code that reads
        /// the rows should allow for null as well as for an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнПокСтр")]
        public ФайлДокументПрилТребНДССведРазд8КнПокСтр[] КнПокСтр { get; set; }
    }

    public partial class ФайлДокументПрилТребНДССведРазд81 {
        /// <summary>
        /// Rows of 8.1 have their own row type. It has the same members as the section 8 row but is
        /// a separate class, so a row of one section can only be moved to the other by copying
        /// member by member.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнПокДЛСтр")]
        public ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр[] КнПокДЛСтр { get; set; }
    }

    public partial class ФайлДокументПрилТребНДССведРазд9 {
        /// <summary>
        /// Same layout as the section 8 list: repeated КнПродСтр elements with no wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КнПродСтр")]
        public ФайлДокументПрилТребНДССведРазд9КнПродСтр[] КнПродСтр { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд8КнПокСтр {
        /// <summary>
        /// Repeated КодВидОпер elements, one string each, kept exactly as the text in the document.
        /// The serializer does not check them against any list of codes.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        /// <summary>
        /// Each payment document is a separate ДокПдтвУпл element that carries its number and date
        /// as attributes, and several may follow one another.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвУпл")]
        public ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл[] ДокПдтвУпл { get; set; }

        /// <summary>
        /// This date, like every date in these rows, is a plain string. No parsing or format check
        /// happens during serialization, so any comparison or sorting must parse the text itself.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДатаУчТов")]
        public string[] ДатаУчТов { get; set; }

        /// <summary>
        /// Through the Item member of СвУчСдТип, each СвПрод holds either an СведИП or an СведЮЛ
        /// element. The runtime type of Item decides which element name is written, and an Item of
        /// any other type makes serialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СвПрод")]
        public СвУчСдТип[] СвПрод { get; set; }

        /// <summary>
        /// No attribute renames this member, so it is written as a single child element named
        /// СвПос. A null value leaves it out.
        /// </summary>
        public СвУчСдТип СвПос { get; set; }

        /// <summary>
        /// The attributes from here on sit on the КнПокСтр element itself. Each is a string, so
        /// even the row number is taken as text with no numeric check, and a null value omits the
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод { get; set; }

        /// <summary>
        /// These number and date pairs are independent attributes. Nothing here ties a date to its
        /// number, so either may arrive without the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ { get; set; }

        /// <summary>
        /// Kept as written, so leading zeros survive because the value is never converted to a
        /// number.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомТД { get; set; }

        /// <summary>
        /// This is a non-nullable decimal with no companion Specified member, so it is always
        /// written, as 0 when unset. On reading, a missing attribute leaves 0, so absence cannot be
        /// told apart from zero. Text that is not a valid xs:decimal makes deserialization throw.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПокупВ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд8КнПокСтрДокПдтвУпл {
        /// <summary>
        /// A document element whose number and date are both null is still written, as an empty
        /// ДокПдтвУпл element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвУпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвУпл { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр {
        /// <summary>
        /// The 8.1 row repeats the section 8 row member for member. Code that treats both sections
        /// alike has to be changed in both types.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвУпл")]
        public ФайлДокументПрилТребНДССведРазд81КнПокДЛСтрДокПдтвУпл[] ДокПдтвУпл { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("ДатаУчТов")]
        public string[] ДатаУчТов { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("СвПрод")]
        public СвУчСдТип[] СвПрод { get; set; }

        public СвУчСдТип СвПос { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомТД { get; set; }

        /// <summary>
        /// Same rule as the section 8 value: always written, 0 when unset, and 0 when missing on
        /// read.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПокупВ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд81КнПокДЛСтрДокПдтвУпл {
        /// <summary>
        /// A separate type for 8.1 payment documents, with the same two attributes as the section 8
        /// type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвУпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвУпл { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд9КнПродСтр {
        /// <summary>
        /// The section 9 row follows the purchase rows but has no ДатаУчТов or НомТД. Its
        /// counterparts are in СвПокуп and its payment documents in ДокПдтвОпл.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("КодВидОпер")]
        public string[] КодВидОпер { get; set; }

        /// <summary>
        /// These payment documents use the attribute names НомДокПдтвОпл and ДатаДокПдтвОпл, the
        /// same as the section 9.1 payment document type, not the names used in the purchase rows.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДокПдтвОпл")]
        public ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл[] ДокПдтвОпл { get; set; }

        /// <summary>
        /// Each СвПокуп holds either an СведИП or an СведЮЛ element, chosen by the runtime type of
        /// Item, as for СвПрод above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("СвПокуп")]
        public СвУчСдТип[] СвПокуп { get; set; }

        public СвУчСдТип СвПос { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомерПор { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаКСчФПрод { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаИспрКСчФ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ОКВ { get; set; }

        /// <summary>
        /// Like the purchase value, this attribute is always written, 0 if unset, and reads back as
        /// 0 when missing.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal СтоимПродСФВ { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class ФайлДокументПрилТребНДССведРазд9КнПродСтрДокПдтвОпл {
        /// <summary>
        /// A string attribute, so both the number and the date keep their exact text, and a null
        /// value drops the attribute from the output.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string НомДокПдтвОпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ДатаДокПдтвОпл { get; set; }
    }

}
