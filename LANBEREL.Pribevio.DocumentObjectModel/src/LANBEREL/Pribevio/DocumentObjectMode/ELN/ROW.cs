#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectMode.ELN {
    using System.Xml.Serialization;

    /// <summary>
    /// Sick-leave sheet of format 1.00: one ROW of the fund's registry.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    [System.Xml.Serialization.XmlRootAttribute("ROW", Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl", IsNullable=false)]
    public partial class ROW {

        public string SNILS { get; set; }

        public string INN_PERSON { get; set; }

        public string SURNAME { get; set; }

        public string NAME { get; set; }

        public string PATRONIMIC { get; set; }

        public string BOZ_FLAG { get; set; }

        public string LPU_EMPLOYER { get; set; }

        /// <summary>
        /// Nullable, so the value stays null when the element is absent on reading.
        /// </summary>
        public System.Nullable<int> LPU_EMPL_FLAG { get; set; }

        public string LN_CODE { get; set; }

        public string PREV_LN_CODE { get; set; }

        /// <summary>
        /// A plain int is always written, and an absent element reads as 0; the same holds for
        /// DUPLICATE_FLAG and GENDER.
        /// </summary>
        public int PRIMARY_FLAG { get; set; }

        public int DUPLICATE_FLAG { get; set; }

        /// <summary>
        /// DataType date writes only the date part. Because the value is not nullable it is always
        /// written: a DateTime left unset goes out as 0001-01-01.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime LN_DATE { get; set; }

        public string LPU_NAME { get; set; }

        public string LPU_ADDRESS { get; set; }

        public string LPU_OGRN { get; set; }

        /// <summary>
        /// Same date-only, always-written rule as LN_DATE.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BIRTHDAY { get; set; }

        public int GENDER { get; set; }

        public string REASON1 { get; set; }

        public string REASON2 { get; set; }

        public string REASON3 { get; set; }

        public string PARENT_CODE { get; set; }

        /// <summary>
        /// Without DataType date, a set value is written as a full dateTime with its time part,
        /// unlike LN_DATE.
        /// </summary>
        public System.Nullable<System.DateTime> DATE1 { get; set; }

        public System.Nullable<System.DateTime> DATE2 { get; set; }

        public string VOUCHER_NO { get; set; }

        public string VOUCHER_OGRN { get; set; }

        public System.Nullable<int> SERV1_AGE { get; set; }

        public System.Nullable<int> SERV1_MM { get; set; }

        public string SERV1_RELATION_CODE { get; set; }

        public string SERV1_FIO { get; set; }

        public System.Nullable<int> SERV2_AGE { get; set; }

        public System.Nullable<int> SERV2_MM { get; set; }

        public string SERV2_RELATION_CODE { get; set; }

        public string SERV2_FIO { get; set; }

        public System.Nullable<int> PREGN12W_FLAG { get; set; }

        public System.Nullable<System.DateTime> HOSPITAL_DT1 { get; set; }

        public System.Nullable<System.DateTime> HOSPITAL_DT2 { get; set; }

        /// <summary>
        /// A reference-type child: when it is null, XmlSerializer writes no HOSPITAL_BREACH
        /// element.
        /// </summary>
        public ROWHOSPITAL_BREACH HOSPITAL_BREACH { get; set; }

        public System.Nullable<System.DateTime> MSE_DT1 { get; set; }

        public System.Nullable<System.DateTime> MSE_DT2 { get; set; }

        public System.Nullable<System.DateTime> MSE_DT3 { get; set; }

        public System.Nullable<int> MSE_INVALID_GROUP { get; set; }

        /// <summary>
        /// XmlArrayItem makes TREAT_PERIODS a wrapper element with one TREAT_FULL_PERIOD child per
        /// item. A null array writes no wrapper, and IsNullable false forbids nil items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("TREAT_FULL_PERIOD", IsNullable=false)]
        public ROWTREAT_FULL_PERIOD[] TREAT_PERIODS { get; set; }

        /// <summary>
        /// Nested result block; like HOSPITAL_BREACH, it is left out of the XML when it is null.
        /// </summary>
        public ROWLN_RESULT LN_RESULT { get; set; }

        public string EMPLOYER { get; set; }

        public System.Nullable<int> EMPL_FLAG { get; set; }

        public string EMPL_REG_NO { get; set; }

        public string EMPL_PARENT_NO { get; set; }

        public string EMPL_REG_NO2 { get; set; }

        public string APPROVE1 { get; set; }

        public string APPROVE2 { get; set; }

        /// <summary>
        /// Paired with BASE_AVG_SALSpecified: the element is written only while that flag is true,
        /// and reading sets the flag when the element is present. For example, assigning 1500.5
        /// without setting the flag writes nothing.
        /// </summary>
        public double BASE_AVG_SAL { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_SALSpecified { get; set; }

        /// <summary>
        /// Same value-and-Specified pairing as BASE_AVG_SAL.
        /// </summary>
        public double BASE_AVG_DAILY_SAL { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BASE_AVG_DAILY_SALSpecified { get; set; }

        public System.Nullable<int> INSUR_YY { get; set; }

        public System.Nullable<int> INSUR_MM { get; set; }

        public System.Nullable<int> NOT_INSUR_YY { get; set; }

        public System.Nullable<int> NOT_INSUR_MM { get; set; }

        public string CALC_CONDITION1 { get; set; }

        public string CALC_CONDITION2 { get; set; }

        public string CALC_CONDITION3 { get; set; }

        public string CALC_CONDITION4 { get; set; }

        public System.Nullable<System.DateTime> FORM1_DT { get; set; }

        public System.Nullable<System.DateTime> RETURN_DATE_EMPL { get; set; }

        public System.Nullable<System.DateTime> DT1_LN { get; set; }

        public System.Nullable<System.DateTime> DT2_LN { get; set; }

        /// <summary>
        /// The three payments each follow the same Specified pairing, so each one must be flagged
        /// before it is written.
        /// </summary>
        public double EMPL_PAYMENT { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EMPL_PAYMENTSpecified { get; set; }

        public double PRIBEVIO_PAYMENT { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PRIBEVIO_PAYMENTSpecified { get; set; }

        public double PAYMENT { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PAYMENTSpecified { get; set; }

        public string CORRECTION_REASON { get; set; }

        public string CORRECTION_NOTE { get; set; }

        public string LN_STATE { get; set; }

        /// <summary>
        /// Plain string; null leaves the element out.
        /// </summary>
        public string LN_HASH { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWHOSPITAL_BREACH {

        public string HOSPITAL_BREACH_CODE { get; set; }

        /// <summary>
        /// Date-only and not nullable, so whenever HOSPITAL_BREACH is present this date is always
        /// written.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime HOSPITAL_BREACH_DT { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWLN_RESULT {

        /// <summary>
        /// All four members are nullable or strings, so any of them may be absent inside LN_RESULT.
        /// </summary>
        public System.Nullable<System.DateTime> RETURN_DATE_LPU { get; set; }

        public string MSE_RESULT { get; set; }

        public System.Nullable<System.DateTime> OTHER_STATE_DT { get; set; }

        public string NEXT_LN_CODE { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWTREAT_FULL_PERIOD {

        public string TREAT_CHAIRMAN_ROLE { get; set; }

        public string TREAT_CHAIRMAN { get; set; }

        /// <summary>
        /// The single nested period of one TREAT_FULL_PERIOD; null leaves it out.
        /// </summary>
        public ROWTREAT_PERIOD TREAT_PERIOD { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class ROWTREAT_PERIOD {

        /// <summary>
        /// Both bounds are date-only and not nullable, so a present TREAT_PERIOD always carries
        /// both.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TREAT_DT1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TREAT_DT2 { get; set; }

        public string TREAT_DOCTOR_ROLE { get; set; }

        public string TREAT_DOCTOR { get; set; }
    }

    /// <summary>
    /// SOAP envelope of the fund's getLNData answer, in which sheets of format 1.00 are exported
    /// as a registry.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xmlsoap.org/soap/envelope/", IsNullable=false)]
    public partial class Envelope {

        /// <summary>
        /// Body element, in the SOAP envelope namespace declared on the class.
        /// </summary>
        public EnvelopeBody Body { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
    public partial class EnvelopeBody {

        /// <summary>
        /// The XML name comes from this attribute and not from the property's type name, so the
        /// element reads getLNDataResponse while its type is getPrivateLNDataResponse.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("getLNDataResponse", Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
        public getPrivateLNDataResponse getLNDataResponse { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class getPrivateLNDataResponse {

        /// <summary>
        /// The element name in the attribute differs from the C# property name; renaming the
        /// property does not change the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("FileOperationsLnUser_getLNData_Out")]
        public FileOperationsLnUser_getLNData_Out FileOperationsLnUserGetPrivateLNDataOut { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class FileOperationsLnUser_getLNData_Out {

        public string REQUEST_ID { get; set; }

        /// <summary>
        /// Holds the rowset; a null DATA means the answer carries no rows.
        /// </summary>
        public DATA DATA { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://ru/ibs/pribevio/ln/ws/FileOperationsLn.wsdl")]
    public partial class DATA {

        /// <summary>
        /// Wrapper OUT_ROWSET containing one ROW element per sheet; null items are not allowed.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("ROW", IsNullable=false)]
        public ROW[] OUT_ROWSET { get; set; }
    }
}
