/*
 * XML-serializable classes for format 2.00 sick-leave exchange with the fund. One pair covers a
 * single sheet: GetPrivateLNDataRequest asks for it, and GetPrivateLNDataResponse returns it under
 * fileOperationsLnUserGetPrivateLNDataOut, then data, outRowset and responseRow. The same response
 * can also be wrapped in Envelope for export. A second pair sends a registry:
 * PrParseReestrFileRequest goes through request, pXmlFile and rowset down to repeated row
 * elements, and PrParseReestrFileResponse answers through wsResult, info and infoRowset down to
 * per-sheet errors. Root elements are in the fund's namespace, while most children are unqualified
 * and carry no namespace.
 */
#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00 {
    using System.Xml.Serialization;

    /// <summary>
    /// Request of one sick-leave sheet (getPrivateLNData).
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    [System.Xml.Serialization.XmlRootAttribute("getPrivateLNDataRequest", Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01", IsNullable=false)]
    public partial class GetPrivateLNDataRequest {

        /// <summary>
        /// The C# name is regNum, but the element is written and read as pRegNum.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pRegNum", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string regNum { get; set; }

        /// <summary>
        /// Unqualified: the element is written without a namespace even though its parent is
        /// qualified; the same holds for snils.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lnCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string snils { get; set; }
    }

    /// <summary>
    /// Answer with one sick-leave sheet (getPrivateLNData).
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    [System.Xml.Serialization.XmlRootAttribute("getPrivateLNDataResponse", Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01", IsNullable=false)]
    public partial class GetPrivateLNDataResponse {

        /// <summary>
        /// The element name is the property name as it stands; its type,
        /// FileOperationsLnUserGetLNDataOut, is named differently.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public FileOperationsLnUserGetLNDataOut fileOperationsLnUserGetPrivateLNDataOut { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class FileOperationsLnUserGetLNDataOut {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string requestId { get; set; }

        /// <summary>
        /// Always written, and read as 0 when absent; the code does not interpret the value here.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status { get; set; }

        /// <summary>
        /// Text that accompanies status; null leaves it out.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mess { get; set; }

        /// <summary>
        /// Null when the answer carries no data element, so callers have to check it before
        /// reaching outRowset.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Data data { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class Data {

        /// <summary>
        /// Next step down toward responseRow.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public OutRowset outRowset { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class OutRowset {

        /// <summary>
        /// Unlike its siblings, this element has no Unqualified form and names the fund's namespace
        /// explicitly, so it is written qualified.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
        public ResponseRow responseRow { get; set; }
    }

    /// <summary>
    /// SOAP envelope in which a sheet of format 2.00 is exported to a file.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.xmlsoap.org/soap/envelope/", IsNullable=false)]
    public partial class Envelope {

        /// <summary>
        /// Body element in the SOAP envelope namespace.
        /// </summary>
        public EnvelopeBody Body { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://schemas.xmlsoap.org/soap/envelope/")]
    public partial class EnvelopeBody {

        /// <summary>
        /// Holds the same GetPrivateLNDataResponse type that can also stand as a root on its own,
        /// but here it is written as a qualified child of Body.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
        public GetPrivateLNDataResponse getPrivateLNDataResponse { get; set; }
    }

    /// <summary>
    /// Request that sends a registry of sheets to the fund (prParseReestrFile).
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    [System.Xml.Serialization.XmlRootAttribute("prParseReestrFileRequest", Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01", IsNullable=false)]
    public partial class PrParseReestrFileRequest {

        /// <summary>
        /// The whole registry payload is carried under this single unqualified request element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public PrParseReestrFileType request { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class PrParseReestrFileType {

        /// <summary>
        /// As in the single-sheet request, the C# regNum is written as pRegNum.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("pRegNum", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string regNum { get; set; }

        /// <summary>
        /// An extra wrapper level: pXmlFile contains rowset, which contains the rows.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RowsetWrapper pXmlFile { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class RowsetWrapper {

        /// <summary>
        /// Null writes no rowset, leaving pXmlFile empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Rowset rowset { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class Rowset {

        /// <summary>
        /// IsNullable true means a null value is written as an empty element marked xsi:nil instead
        /// of being left out; the other header strings follow the same rule.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string version { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string software { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string version_software { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string author { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string email { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string phone { get; set; }

        /// <summary>
        /// XmlElement without a wrapper: each item becomes a sibling row element directly inside
        /// rowset, unlike OUT_ROWSET in format 1.00. A null or empty array writes no row elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("row", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public RowsetRow[] row { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class RowsetRow {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string approve1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string approve2 { get; set; }

        /// <summary>
        /// Written only while baseAvgDailySalSpecified is true, and reading sets that flag when the
        /// element is present; for example, 0 with the flag false writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double baseAvgDailySal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseAvgDailySalSpecified { get; set; }

        /// <summary>
        /// The same value-and-Specified pairing as baseAvgDailySal.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double baseAvgSal { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseAvgSalSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string calcCondition1 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string calcCondition2 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string calcCondition3 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string calcCondition4 { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string correctionNote { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string correctionReason { get; set; }

        /// <summary>
        /// Date-only and nullable: a value writes just the date, and null writes a nil-marked
        /// element; dt2Ln works the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> dt1Ln { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> dt2Ln { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string employer { get; set; }

        /// <summary>
        /// A non-nullable bool is always written, as true or false, and reads as false when absent;
        /// there is no Specified flag to suppress it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public bool emplFlag { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string emplParentNo { get; set; }

        /// <summary>
        /// Same Specified pairing: set emplPaymentSpecified, or the amount is not sent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double emplPayment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emplPaymentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string emplRegNo { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string emplRegNo2 { get; set; }

        /// <summary>
        /// Date-only and nillable, like dt1Ln.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> form1Dt { get; set; }

        /// <summary>
        /// Same Specified pairing as the other amounts.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double pribevioPayment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pribevioPaymentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string innPerson { get; set; }

        /// <summary>
        /// Nullable and nillable: null writes an xsi:nil element instead of omitting it; insurYy,
        /// notInsurMm and notInsurYy behave the same way.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int> insurMm { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int> insurYy { get; set; }

        /// <summary>
        /// Nillable string, so a row with no lnCode still carries the element, marked nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string lnCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int> notInsurMm { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public System.Nullable<int> notInsurYy { get; set; }

        /// <summary>
        /// The last amount with a Specified pair; leaving paymentSpecified false omits it even when
        /// the value is non-zero.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public double payment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, DataType="date", IsNullable=true)]
        public System.Nullable<System.DateTime> returnDateEmpl { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=true)]
        public string snils { get; set; }

        /// <summary>
        /// Serialized as a namespace-qualified attribute of row rather than as a child element, in
        /// the WS-Security utility namespace. A null value writes no attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Answer of the fund to a sent registry (prParseReestrFile).
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    [System.Xml.Serialization.XmlRootAttribute("prParseReestrFileResponse", Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01", IsNullable=false)]
    public partial class PrParseReestrFileResponse {

        /// <summary>
        /// The whole answer sits under this one unqualified element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public WsResult wsResult { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class WsResult {

        /// <summary>
        /// Always present after reading, as 0 when the element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string mess { get; set; }

        /// <summary>
        /// Null when the answer has no info block, and then there are no per-sheet results to read.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Info info { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class Info {

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string regNum { get; set; }

        /// <summary>
        /// Plain string kept as received; nothing in these classes interprets it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string state { get; set; }

        /// <summary>
        /// Each item is written as a separate infoRowset element directly inside info, so the
        /// element name is repeated once per sheet and no wrapper is used.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("infoRowset", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InfoInfoRow[] infoRowset { get; set; }
    }

    /// <summary>
    /// The fund's answer about one sent sheet.
    /// </summary>
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class InfoInfoRow {

        /// <summary>
        /// Not nillable: a null lnCode is simply left out rather than written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lnCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string lnState { get; set; }

        /// <summary>
        /// Repeated errors elements with no wrapper; a row with no errors reads as null rather than
        /// as an empty array.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("errors", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public InfoInfoRowError[] errors { get; set; }
    }

    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class InfoInfoRowError {

        /// <summary>
        /// Both strings are plain elements; when null they are left out of the XML.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string errCode { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string errMess { get; set; }
    }
}
