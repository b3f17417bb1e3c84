#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectModel.RegistryInfo_1_7_6 {
    using System.Xml.Serialization;

    /// <summary>
    /// Registry of sick-leave sheets and benefit statements, format 1.7.6.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl", IsNullable=false)]
    public partial class ROWSET {

        /// <summary>
        /// XmlElement on an array makes each item its own ROW element directly under the root, with
        /// no wrapping element. A null array writes no ROW elements at all, and two items write two
        /// sibling ROW elements in array order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ROW")]
        public ROWSETROW[] ROW { get; set; }

        /// <summary>
        /// Header values are written as attributes of the root element rather than as child
        /// elements. A null string leaves its attribute out entirely, so an unset header produces
        /// no attribute instead of an empty one.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string software { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version_software { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string author { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string phone { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string email { get; set; }

        /// <summary>
        /// These root-level employer attributes are independent of the row properties with the same
        /// names. Nothing in these classes copies one to the other, so a caller filling both must
        /// keep them consistent itself.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EMPL_INN { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EMPL_OGRN { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EMPL_KPP { get; set; }

    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWSETROW {

        /// <summary>
        /// Each untagged property becomes a child element named exactly as the property, and the
        /// serializer writes them in declaration order, so moving a property changes the element
        /// order of the output. A null string is skipped on write; any text, including an empty
        /// string, is written as is.
        /// </summary>
        public string APPROVE1 { get; set; }

        public string APPROVE1_ROLE { get; set; }

        public string APPROVE2 { get; set; }

        public string BATCH_NO { get; set; }

        public string TYPE_INFO { get; set; }

        public string SURNAME { get; set; }

        public string NAME { get; set; }

        public string PATRONIMIC { get; set; }

        public string SNILS { get; set; }

        public string INN_PERSON { get; set; }

        /// <summary>
        /// Dates, codes and identifiers are held as raw text: nothing here parses or checks their
        /// format. A value read in is returned exactly as it appeared, and a value written out must
        /// already be in the form the receiver expects.
        /// </summary>
        public string BIRTHDAY { get; set; }

        public string GENDER { get; set; }

        public string EMPLOYER { get; set; }

        public string EMPL_FLAG { get; set; }

        public string EMPL_REG_NO { get; set; }

        public string EMPL_PARENT_NO { get; set; }

        public string EMPL_INN { get; set; }

        public string EMPL_KPP { get; set; }

        public string EMPL_OGRN { get; set; }

        public string LN_CODE { get; set; }

        public string PRIMARY_FLAG { get; set; }

        public string DUPLICATE_FLAG { get; set; }

        public string LN_DATE { get; set; }

        public string LPU_NAME { get; set; }

        public string LPU_ADDRESS { get; set; }

        public string LPU_OGRN { get; set; }

        public string DATE1 { get; set; }

        public string DATE2 { get; set; }

        public string VOUCHER_NO { get; set; }

        public string VOUCHER_OGRN { get; set; }

        public string SERV1_AGE { get; set; }

        public string SERV1_MM { get; set; }

        public string SERV1_FIO { get; set; }

        public string SERV2_AGE { get; set; }

        public string SERV2_MM { get; set; }

        public string SERV2_FIO { get; set; }

        public string HOSPITAL_DT1 { get; set; }

        public string HOSPITAL_DT2 { get; set; }

        public string HOSPITAL_BREACH_DT { get; set; }

        public string MSE_DT1 { get; set; }

        public string MSE_DT2 { get; set; }

        public string MSE_DT3 { get; set; }

        public string OTHER_STATE_DT { get; set; }

        public string RETURN_DATE_LPU { get; set; }

        public string NEXT_LN_CODE { get; set; }

        public string TREAT1_DT1 { get; set; }

        public string TREAT1_DT2 { get; set; }

        public string TREAT1_DOCTOR_ROLE { get; set; }

        public string TREAT1_DOCTOR { get; set; }

        public string TREAT1_DOCTOR2_ROLE { get; set; }

        public string TREAT1_CHAIRMAN_VK { get; set; }

        public string TREAT2_DT1 { get; set; }

        public string TREAT2_DT2 { get; set; }

        public string TREAT2_DOCTOR_ROLE { get; set; }

        public string TREAT2_DOCTOR { get; set; }

        public string TREAT2_DOCTOR2_ROLE { get; set; }

        public string TREAT2_CHAIRMAN_VK { get; set; }

        public string TREAT3_DT1 { get; set; }

        public string TREAT3_DT2 { get; set; }

        public string TREAT3_DOCTOR_ROLE { get; set; }

        public string TREAT3_DOCTOR { get; set; }

        public string TREAT3_DOCTOR2_ROLE { get; set; }

        public string TREAT3_CHAIRMAN_VK { get; set; }

        public string RETURN_DATE_EMPL { get; set; }

        /// <summary>
        /// Amounts are strings too, so no number formatting or culture is applied. A value set as
        /// "1234.50" is written character for character, and a comma or missing decimals would pass
        /// through unchanged as well.
        /// </summary>
        public string BASE_AVG_SAL { get; set; }

        public string BASE_AVG_DAILY_SAL { get; set; }

        public string INSUR_YY { get; set; }

        public string INSUR_MM { get; set; }

        public string FORM1_DT { get; set; }

        public string EMPL_PAYMENT { get; set; }

        public string PRIBEVIO_PAYMENT { get; set; }

        public string PAYMENT { get; set; }

        public string LIVE_COND { get; set; }

        public string LIVE_COND_FLAG { get; set; }

        public string BASE_CALC_DAYS { get; set; }

        public string OWNER_FLAG { get; set; }

        public string KF_SHORT_DAY { get; set; }

        public string RESIDENT_FLAG { get; set; }

        public string RESIDENT_CODE { get; set; }

        public string ID_NO { get; set; }

        public string ID_DT { get; set; }

        public string ID_DEPT { get; set; }

        public string ADDR_GUID { get; set; }

        public string POST_INDEX { get; set; }

        public string ADDR_A1 { get; set; }

        public string ADDR_A2 { get; set; }

        public string ADDR_A3 { get; set; }

        public string ADDR_A4 { get; set; }

        public string ADDR_A5 { get; set; }

        public string ADDR_HOUSE { get; set; }

        public string ADDR_BUILDING { get; set; }

        public string ADDR_FLAT { get; set; }

        public string ADDR2_GUID { get; set; }

        public string POST_INDEX2 { get; set; }

        public string ADDR2_A1 { get; set; }

        public string ADDR2_A2 { get; set; }

        public string ADDR2_A3 { get; set; }

        public string ADDR2_A4 { get; set; }

        public string ADDR2_A5 { get; set; }

        public string ADDR2_HOUSE { get; set; }

        public string ADDR2_BUILDING { get; set; }

        public string ADDR2_FLAT { get; set; }

        public string ACCOUNT_NAME { get; set; }

        public string ACCOUNT { get; set; }

        public string ACCOUNT_BIC { get; set; }

        public string PAYCARD_NUM { get; set; }

        public string YEAR1 { get; set; }

        public string YEAR1_OLD { get; set; }

        public string YEAR2 { get; set; }

        public string YEAR2_OLD { get; set; }

        public string BASE_SUM1 { get; set; }

        public string BASE_SUM2 { get; set; }

        public string CERT_NO { get; set; }

        public string CERT_DT { get; set; }

        public string O_CERT_NO { get; set; }

        public string O_CERT_DT { get; set; }

        public string HOLID_ORD_NO { get; set; }

        public string HOLID_ORD_DT { get; set; }

        public string HOLID_DT_ST { get; set; }

        public string HOLID_DT_FN { get; set; }

        public string OTHER_CHILD_FLAG_BR { get; set; }

        public string OTHER_CHILD_FLAG_DT { get; set; }

        public string WARD_FLAG { get; set; }

        public string WARD_REF_NO { get; set; }

        public string WARD_REF_DT { get; set; }

        public string REF_12WEEK_NO { get; set; }

        public string REF_12WEEK_DT { get; set; }

        public string REF_24_NO { get; set; }

        public string REF_24_DT { get; set; }

        public string REF_FAMILY_NO { get; set; }

        public string REF_FAMILY_DT { get; set; }

        public string REF_NPAY_FATHER_NO { get; set; }

        public string REF_NPAY_FATHER_DT { get; set; }

        public string REF_NPAY_MOTHER_NO { get; set; }

        public string REF_NPAY_MOTHER_DT { get; set; }

        public string REF_NPAY_OTHER_NO { get; set; }

        public string REF_NPAY_OTHER_DT { get; set; }

        public string REF_NPAY_WORK_NO { get; set; }

        public string REF_NPAY_WORK_DT { get; set; }

        /// <summary>
        /// A non-nullable enum with no matching Specified flag is always written. An untouched row
        /// holds the enum default, which is the first member, so DOC_TYPE goes out as 0 unless a
        /// caller assigns another member; an absent element on read leaves that same default.
        /// </summary>
        public ROWSETROWDOC_TYPE DOC_TYPE { get; set; }

        public ROWSETROWLN_TYPE LN_TYPE { get; set; }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML, and the serializer uses it by naming
        /// convention to decide whether LN_TYPE is written. It must be set true for LN_TYPE to
        /// appear at all. On read it becomes true only when the element was present, which lets a
        /// caller tell a real 0 from a missing element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LN_TYPESpecified { get; set; }

        public ROWSETROWREASON1 REASON1 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REASON1Specified { get; set; }

        /// <summary>
        /// REASON2 and REASON3 each allow a single value, so the only choice a caller makes is
        /// whether the element appears, and the Specified flag below each one controls that.
        /// </summary>
        public ROWSETROWREASON2 REASON2 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REASON2Specified { get; set; }

        public ROWSETROWREASON3 REASON3 { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool REASON3Specified { get; set; }

        public ROWSETROWPREGN12W_FLAG PREGN12W_FLAG { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PREGN12W_FLAGSpecified { get; set; }

        /// <summary>
        /// With one member and no Specified flag, this element is written in every row, always as
        /// 0.
        /// </summary>
        public ROWSETROWHOSPITAL_BREACH_CODE HOSPITAL_BREACH_CODE { get; set; }

        /// <summary>
        /// Being nullable without a Specified flag, MSE_RESULT is still emitted when null, as an
        /// element marked xsi:nil, and such an element reads back as null.
        /// </summary>
        public System.Nullable<ROWSETROWMSE_RESULT> MSE_RESULT { get; set; }

        /// <summary>
        /// The three calculation-condition fields each have one member and no Specified flag, so
        /// every row carries all three, each written as 0.
        /// </summary>
        public ROWSETROWCALC_CONDITION1 CALC_CONDITION1 { get; set; }

        public ROWSETROWCALC_CONDITION2 CALC_CONDITION2 { get; set; }

        public ROWSETROWCALC_CONDITION3 CALC_CONDITION3 { get; set; }

        /// <summary>
        /// The default of this enum is its only member, Item14, whose underlying number is 0 but
        /// whose XML text is 14. So a row that never sets KF_REG still writes 14.
        /// </summary>
        public ROWSETROWKF_REG KF_REG { get; set; }

        /// <summary>
        /// Written only when SERV1_RELATION_CODESpecified is true; since the sole allowed text is
        /// 0, the flag alone decides the output.
        /// </summary>
        public ROWSETROWSERV1_RELATION_CODE SERV1_RELATION_CODE { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SERV1_RELATION_CODESpecified { get; set; }

        public ROWSETROWSERV2_RELATION_CODE SERV2_RELATION_CODE { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SERV2_RELATION_CODESpecified { get; set; }

        /// <summary>
        /// Always written. An unset value is the first member, Item7, so the element reads 7 unless
        /// another member is assigned.
        /// </summary>
        public ROWSETROWID_TYPE ID_TYPE { get; set; }

        public ROWSETROWPAYMENT_TYPE PAYMENT_TYPE { get; set; }

        public ROWSETROWYEAR_CHANGE_FLAG YEAR_CHANGE_FLAG { get; set; }

        public ROWSETROWREF_TYPE REF_TYPE { get; set; }

        /// <summary>
        /// Each array item becomes a separate PERIODS element inside the row, and each of those
        /// wraps its own PERIOD elements, giving a two-level nesting: ROW, then PERIODS, then
        /// PERIOD.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PERIODS")]
        public ROWSETROWPERIODS[] PERIODS { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWSETROWPERIODS {

        /// <summary>
        /// The property shares its name with the outer ROWSETROW.PERIODS, but here XmlElement names
        /// each item PERIOD, and the items are written as flat siblings inside one PERIODS element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("PERIOD")]
        public ROWSETROWPERIODSPERIOD[] PERIODS { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWSETROWPERIODSPERIOD {

        /// <summary>
        /// Period bounds and the average value are raw text with no parsing, so nothing checks that
        /// START_DATE precedes END_DATE.
        /// </summary>
        public string START_DATE { get; set; }

        public string END_DATE { get; set; }

        public string IDLE_AVERAGE { get; set; }

    }

    /// <summary>
    /// Each XmlEnum gives the exact text used in XML, so Item3 is written as 3 and reading 3 yields
    /// Item3. Text outside the listed values, such as 6, makes deserialization fail with an
    /// InvalidOperationException.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWDOC_TYPE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWLN_TYPE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    /// <summary>
    /// Members run from 0 to 15 in order without gaps, so here the underlying integer equals the
    /// XML text: casting 10 to this enum gives Item10, which is written as 10. That match does not
    /// hold in enums whose list starts above 0 or skips values.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWREASON1 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,

        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,

        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,

        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,

        [System.Xml.Serialization.XmlEnumAttribute("11")]
        Item11,

        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,

        [System.Xml.Serialization.XmlEnumAttribute("13")]
        Item13,

        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,

        [System.Xml.Serialization.XmlEnumAttribute("15")]
        Item15,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWREASON2 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWREASON3 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWPREGN12W_FLAG {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWHOSPITAL_BREACH_CODE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    /// <summary>
    /// Underlying numbers here start at 0 while the XML texts start at 31, so Item31 is 0 and
    /// Item37 is 6. Casting the integer 31 produces an undefined value, which the serializer cannot
    /// write and rejects with an exception; convert through the member names instead.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWMSE_RESULT {

        [System.Xml.Serialization.XmlEnumAttribute("31")]
        Item31,

        [System.Xml.Serialization.XmlEnumAttribute("32")]
        Item32,

        [System.Xml.Serialization.XmlEnumAttribute("33")]
        Item33,

        [System.Xml.Serialization.XmlEnumAttribute("34")]
        Item34,

        [System.Xml.Serialization.XmlEnumAttribute("35")]
        Item35,

        [System.Xml.Serialization.XmlEnumAttribute("36")]
        Item36,

        [System.Xml.Serialization.XmlEnumAttribute("37")]
        Item37,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWCALC_CONDITION1 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWCALC_CONDITION2 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWCALC_CONDITION3 {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWKF_REG {

        [System.Xml.Serialization.XmlEnumAttribute("14")]
        Item14,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWSERV1_RELATION_CODE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWSERV2_RELATION_CODE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    /// <summary>
    /// The listed texts skip numbers, so positions and texts differ: Item23 is the fifth member,
    /// with underlying value 4. Text such as 8 or 11 is not accepted on read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWID_TYPE {

        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,

        [System.Xml.Serialization.XmlEnumAttribute("9")]
        Item9,

        [System.Xml.Serialization.XmlEnumAttribute("10")]
        Item10,

        [System.Xml.Serialization.XmlEnumAttribute("12")]
        Item12,

        [System.Xml.Serialization.XmlEnumAttribute("23")]
        Item23,
    }

    /// <summary>
    /// Four payment texts, 0 through 3, in order, so underlying values and texts coincide; any
    /// other text fails to read.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWPAYMENT_TYPE {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWYEAR_CHANGE_FLAG {

        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
    }

    /// <summary>
    /// The list starts at 1, so the enum default Item1 has underlying value 0. Since REF_TYPE has
    /// no Specified flag, every row writes at least 1 even if the field is never set.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public enum ROWSETROWREF_TYPE {

        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,

        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2,

        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3,

        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4,

        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5,

        [System.Xml.Serialization.XmlEnumAttribute("6")]
        Item6,

        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7,

        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8,
    }
}
