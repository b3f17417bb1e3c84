/*
 * Plain data classes that XmlSerializer writes to and reads from the XML of the message service;
 * they hold no logic, only public auto-properties. Classes marked with XmlRoot are whole
 * documents, namely the count, get, put and read-confirmation requests with their responses, plus
 * the benefit, insured person, fault, history and termination notice documents. Classes without
 * XmlRoot appear only nested inside those documents. Each response holds an Items array in which
 * the serializer picks the element name from the runtime type of each entry, so a reply carries
 * either its payload or an error element. All types share one XML namespace, except the benefit
 * approval elements, which each keep their own.
 */
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.Sedo
{
    /// <summary>
    /// Information about the sending software.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class SystemInfo
    {
        /// <summary>
        /// A null string is left out of the XML entirely, and a missing element reads back as null;
        /// the same holds for every string property in these classes.
        /// </summary>
        public string software { get; set; }

        public string softwareVersion { get; set; }

        /// <summary>
        /// The serializer writes the elements in declaration order, so software, softwareVersion
        /// and specVersion always appear in that sequence.
        /// </summary>
        public string specVersion { get; set; }
    }

    /// <summary>
    /// Way a message is exchanged with the service.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum interactionType
    {
        /// <summary>
        /// Without XmlEnum attributes, the member names SYNC and ASYNC are the XML text themselves,
        /// so renaming a member changes what is written and what can be read back.
        /// </summary>
        SYNC,
        ASYNC
    }

    /// <summary>
    /// Request of the number of messages waiting for an insurer.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("getCntMessageRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class GetCntMessageRequest
    {
        /// <summary>
        /// Declared as int rather than as the interactionType enum, so it is written as decimal
        /// text such as 0 or 1, not as SYNC or ASYNC. Being a value type, it is always written, as
        /// 0 when never set.
        /// </summary>
        public int interactionType { get; set; }

        /// <summary>
        /// A null systemInfo leaves out the whole element; otherwise its non-null strings nest
        /// inside it.
        /// </summary>
        public SystemInfo systemInfo { get; set; }

        /// <summary>
        /// The property name Item never reaches the XML, because the serializer writes and reads it
        /// as the regNum element.
        /// </summary>
        [XmlElement("regNum")]
        public string Item { get; set; }
    }

    /// <summary>
    /// Request of one message.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("getMessageRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class GetMessageRequest
    {
        /// <summary>
        /// Same int encoding as in GetCntMessageRequest: decimal text, always present.
        /// </summary>
        public int interactionType { get; set; }

        public SystemInfo systemInfo { get; set; }

        /// <summary>
        /// Mapped to regNum, as in the count request.
        /// </summary>
        [XmlElement("regNum")]
        public string Item { get; set; }

        /// <summary>
        /// Written after regNum because of declaration order; a null uuid leaves the element out.
        /// </summary>
        public string uuid { get; set; }
    }

    /// <summary>
    /// A message that an insurer sends.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("putMessageRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class PutMessageRequest
    {
        /// <summary>
        /// Typed as the enum, so the XML carries SYNC or ASYNC; an unset value goes out as SYNC,
        /// the zero member.
        /// </summary>
        public interactionType interactionType { get; set; }

        public SystemInfo systemInfo { get; set; }

        [XmlElement("regNum")]
        public string Item { get; set; }

        public string messageType { get; set; }

        /// <summary>
        /// Kept as plain string text; this class neither encodes the body nor checks it against
        /// messageType.
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// Short information about a waiting message.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class MessageInfo
    {
        /// <summary>
        /// Identifies one waiting message; on read it is whatever text the service sent.
        /// </summary>
        public string uuid { get; set; }

        public string messageType { get; set; }

        /// <summary>
        /// A bool is always written, as true or false, and a missing element reads back as false.
        /// </summary>
        public bool needConfirm { get; set; }
    }

    /// <summary>
    /// List of waiting messages.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class MessageList
    {
        /// <summary>
        /// Set on its own; nothing here ties it to the length of messageList, so the two can
        /// differ.
        /// </summary>
        public int messageCount { get; set; }

        /// <summary>
        /// Produces a messageList wrapper element that holds one messageInfo child per entry. With
        /// IsNullable false, null entries are skipped rather than written as nil, and a null array
        /// leaves out the wrapper too.
        /// </summary>
        [XmlArrayItem("messageInfo", IsNullable = false)]
        public MessageInfo[] messageList { get; set; }
    }

    /// <summary>
    /// Error reported by the service.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class ErrorType
    {
        /// <summary>
        /// code, message and details are optional strings; any of them may be null after reading.
        /// </summary>
        public string code { get; set; }

        public string message { get; set; }

        public string details { get; set; }
    }

    /// <summary>
    /// Answer to a request of the number of messages.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("getCntMessageResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class MessageListResponseType
    {
        /// <summary>
        /// A choice between messageList and error. On write the serializer names each entry by its
        /// runtime type, so a MessageList becomes messageList and an ErrorType becomes error, and
        /// an entry of any other type makes serialization throw. On read each element comes back as
        /// an instance of its type, so callers test each entry's type.
        /// </summary>
        [XmlElement("messageList", typeof(MessageList))]
        [XmlElement("error", typeof(ErrorType))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// One message of the service; message holds its content in base64.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class SedoMessage
    {
        /// <summary>
        /// The same uuid, messageType and message trio as in MessageInfo and PutMessageRequest,
        /// here carrying the fetched content.
        /// </summary>
        public string uuid { get; set; }

        public string messageType { get; set; }

        /// <summary>
        /// Held as received; this class does not decode the base64 text.
        /// </summary>
        public string message { get; set; }
    }

    /// <summary>
    /// Answer to a request of one message.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("getMessageResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class SedoMessageResponseType
    {
        /// <summary>
        /// Same choice scheme as MessageListResponseType, with sedoMessage in place of messageList.
        /// </summary>
        [XmlElement("sedoMessage", typeof(SedoMessage))]
        [XmlElement("error", typeof(ErrorType))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// Identifier that the service gave a received message.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class SedoUuid
    {
        /// <summary>
        /// The only payload of a successful put reply.
        /// </summary>
        public string uuid { get; set; }
    }

    /// <summary>
    /// Answer to a sent message.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("putMessageResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class SedoUuidResponseType
    {
        /// <summary>
        /// Same choice scheme, with sedoUuid as the payload, so a reply reads back as SedoUuid or
        /// ErrorType entries.
        /// </summary>
        [XmlElement("sedoUuid", typeof(SedoUuid))]
        [XmlElement("error", typeof(ErrorType))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// Confirmation that notices were read.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("confirmMessageReadRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class ConfirmMessageReadRequestType
    {
        /// <summary>
        /// XmlElement on an array gives repeated uuid elements directly under the root, with no
        /// wrapper, unlike MessageList.messageList. A null or empty array yields an empty root
        /// element.
        /// </summary>
        [XmlElement("uuid")]
        public string[] uuids { get; set; }
    }

    /// <summary>
    /// Result of a read confirmation.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum StatusType
    {
        /// <summary>
        /// The names are the XML text, spelled exactly as here; any other text in the input makes
        /// deserialization throw.
        /// </summary>
        Confirmated,
        NotConfirmated
    }

    /// <summary>
    /// Result of the confirmation of one notice.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class ConfirmResult
    {
        public string uuid { get; set; }

        /// <summary>
        /// Always written; an unset status goes out as Confirmated, the zero member.
        /// </summary>
        public StatusType status { get; set; }
    }

    /// <summary>
    /// Answer to a read confirmation.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("confirmMessageReadResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class ConfirmMessageReadResponseType
    {
        /// <summary>
        /// Repeated confirmResult elements with no wrapper; the array order is the XML order.
        /// </summary>
        [XmlElement("confirmResult")]
        public ConfirmResult[] confirmResults { get; set; }
    }

    /// <summary>
    /// Request of the fund to check, confirm or correct the data of a proactive benefit payment.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("confirmationRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class confirmationRequest
    {
        /// <summary>
        /// A null socialAssistNum leaves the element out.
        /// </summary>
        public string socialAssistNum { get; set; }

        /// <summary>
        /// Always written as true or false, because bool is a value type.
        /// </summary>
        public bool recalculation { get; set; }

        /// <summary>
        /// One element out of four, each in its own namespace. The runtime type of Item picks both
        /// the element name and the namespace, so Item must hold one of the four types or be null.
        /// A null Item writes no element, and any other type makes serialization throw.
        /// </summary>
        [XmlElement("benefit1Approve", typeof(Benefit1ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
        [XmlElement("benefit2Approve", typeof(Benefit2ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
        [XmlElement("benefit4Approve", typeof(Benefit4ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
        [XmlElement("benefit5Approve", typeof(Benefit5ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
        public object Item { get; set; }
    }

    /// <summary>
    /// Insurer's answer to a confirmation request.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("approveSocialAssist", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class approveSocialAssist
    {
        /// <summary>
        /// A null responseOn leaves the element out.
        /// </summary>
        public string responseOn { get; set; }

        public string socialAssistNum { get; set; }

        /// <summary>
        /// Always written, as false when never set.
        /// </summary>
        public bool recalculation { get; set; }

        /// <summary>
        /// Same four-way choice as in confirmationRequest, decided by the runtime type of Item.
        /// </summary>
        [XmlElement("benefit1Approve", typeof(Benefit1ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit1:v01")]
        [XmlElement("benefit2Approve", typeof(Benefit2ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit2:v01")]
        [XmlElement("benefit4Approve", typeof(Benefit4ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit4:v01")]
        [XmlElement("benefit5Approve", typeof(Benefit5ApproveType), Namespace = "urn:ru:pribevio:integration:types:proactive:benefit5:v01")]
        public object Item { get; set; }
    }

    /// <summary>
    /// Result of the processing of an answer to a confirmation request.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("approveSocialAssistResult", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class approveSocialAssistResult
    {
        /// <summary>
        /// The whole content of this result document; when it is null, the root element is written
        /// empty.
        /// </summary>
        public string responseOn { get; set; }
    }

    /// <summary>
    /// Result of the registration of an insured person's data.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum InsuredPersonStatusType
    {
        Accepted,
        Rejected
    }

    /// <summary>
    /// Result of the registration of an insured person's data.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("insuredPersonResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class insuredPersonResponse
    {
        /// <summary>
        /// A null responseOn leaves the element out.
        /// </summary>
        public string responseOn { get; set; }

        /// <summary>
        /// Accepted and Rejected are the XML text; an unset status means Accepted, the zero member.
        /// </summary>
        public InsuredPersonStatusType status { get; set; }
    }

    /// <summary>
    /// Error in a message that the insurer sent.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("invalidDataFault", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class InvalidDataFault
    {
        /// <summary>
        /// uuidInbound and message are optional strings; either may be null after reading.
        /// </summary>
        public string uuidInbound { get; set; }

        public string message { get; set; }
    }

    /// <summary>
    /// Mismatch of an insured person's data with the pension fund's data.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("insuredPersonMismatch", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class InsuredPersonMismatchType
    {
        /// <summary>
        /// The only field; a null snils gives an empty root element.
        /// </summary>
        public string snils { get; set; }
    }

    /// <summary>
    /// Data of an insured person.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("insuredPerson", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class InsuredPersonType
    {
        /// <summary>
        /// A null snils leaves the element out.
        /// </summary>
        public string snils { get; set; }

        /// <summary>
        /// A null fullName leaves out the whole element.
        /// </summary>
        public FullName fullName { get; set; }

        /// <summary>
        /// DataType date makes the serializer write only the yyyy-MM-dd part and drop the time; an
        /// unset value goes out as 0001-01-01.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime birthDate { get; set; }

        /// <summary>
        /// Each string entry becomes its own inn element, so zero, one or many can be sent. The
        /// array is declared as object[], but only string entries are allowed; any other type makes
        /// serialization throw.
        /// </summary>
        [XmlElement("inn", typeof(string))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// State of the confirmation of the main kind of activity.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum enumOKVEDStatus
    {
        /// <summary>
        /// The five names are written as they stand; input must match one of them exactly, or
        /// reading fails.
        /// </summary>
        Verified,
        Unverified,
        Unverifiable,
        InError,
        Inaccessible
    }

    /// <summary>
    /// One state of a request.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class requestState
    {
        /// <summary>
        /// Always written; an unset status goes out as Verified, the zero member.
        /// </summary>
        public enumOKVEDStatus status { get; set; }
    }

    /// <summary>
    /// States of a request.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class requestHistoryProcessingResult
    {
        /// <summary>
        /// Repeated claimStatusInfo elements with no wrapper, each holding one requestState.
        /// </summary>
        [XmlElement("claimStatusInfo")]
        public requestState[] claimStatusInfo { get; set; }
    }

    /// <summary>
    /// History of the states of a request.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("requestHistoryResponse", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class requestHistoryResponse
    {
        /// <summary>
        /// A null processingResult leaves the response root empty.
        /// </summary>
        public requestHistoryProcessingResult processingResult { get; set; }
    }

    /// <summary>
    /// Kind of an identity document.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum IdType1
    {
        /// <summary>
        /// XmlEnum maps each member to number text in the XML: the text 7 reads as Item7, and Item7
        /// writes as 7. Text outside the five listed values makes deserialization throw.
        /// </summary>
        [XmlEnum("7")]
        Item7,
        [XmlEnum("9")]
        Item9,
        [XmlEnum("10")]
        Item10,
        [XmlEnum("12")]
        Item12,
        [XmlEnum("23")]
        Item23
    }

    /// <summary>
    /// Kind of the leave that ends.
    /// </summary>
    [System.Serializable]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public enum NoticeTerminationRequestTypeRowHolidType
    {
        /// <summary>
        /// The same mapping scheme, for values 0 to 4; Item0 is the default, so an unset holidType
        /// goes out as 0.
        /// </summary>
        [XmlEnum("0")]
        Item0,
        [XmlEnum("1")]
        Item1,
        [XmlEnum("2")]
        Item2,
        [XmlEnum("3")]
        Item3,
        [XmlEnum("4")]
        Item4
    }

    /// <summary>
    /// One notice about the end of a parental leave.
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    public partial class NoticeTerminationRequestTypeRow
    {
        /// <summary>
        /// AnonymousType true means this class has no named schema type; it exists only as the
        /// content of a row element.
        /// </summary>
        public string emplRegNo { get; set; }

        public string emplParentNo { get; set; }

        public string emplINN { get; set; }

        public string emplKPP { get; set; }

        public string employer { get; set; }

        public NoticeTerminationRequestTypeRowHolidType holidType { get; set; }

        public string holidTypeInfo { get; set; }

        public string surname { get; set; }

        public string name { get; set; }

        public string patronimic { get; set; }

        /// <summary>
        /// Date only, as with birthDate; it is always written, as 0001-01-01 when unset.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime birthday { get; set; }

        public string SNILS { get; set; }

        public string INNPerson { get; set; }

        /// <summary>
        /// IdType1 is a value type, so IDType is always written; when unset it is Item7, written as
        /// 7.
        /// </summary>
        public IdType1 IDType { get; set; }

        public string IDNo { get; set; }

        /// <summary>
        /// Always written in date form, like birthday.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime IDDt { get; set; }

        public string IDDept { get; set; }

        /// <summary>
        /// A nullable date: when it is null, the serializer still writes the element, marked
        /// xsi:nil, instead of leaving it out.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime? ID1FnDt { get; set; }

        /// <summary>
        /// Not nullable, so ID3Type is always written, as 7 when never set, even if ID3No and ID3Dt
        /// are empty.
        /// </summary>
        public IdType1 ID3Type { get; set; }

        public string ID3No { get; set; }

        /// <summary>
        /// Null is written as a nil element, as with ID1FnDt.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime? ID3Dt { get; set; }

        /// <summary>
        /// postIndex and the address strings are each left out when null.
        /// </summary>
        public string postIndex { get; set; }

        public string addrA1 { get; set; }

        public string addrA2 { get; set; }

        public string addrA3 { get; set; }

        public string addrA4 { get; set; }

        public string addrA5 { get; set; }

        public string addrHouse { get; set; }

        public string addrBuilding { get; set; }

        public string addrFlat { get; set; }

        public string holidNo { get; set; }

        /// <summary>
        /// holidDt and holidDtEx are nullable dates, written as nil elements when null.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime? holidDt { get; set; }

        [XmlElement(DataType = "date")]
        public System.DateTime? holidDtEx { get; set; }
    }

    /// <summary>
    /// Notices about the end of parental leaves (message 104).
    /// </summary>
    [System.Serializable]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(Namespace = "http://www.pribevio.ru/integration/types/sedo/v01")]
    [XmlRoot("noticeTerminationRequest", Namespace = "http://www.pribevio.ru/integration/types/sedo/v01", IsNullable = false)]
    public partial class NoticeTerminationRequestType
    {
        /// <summary>
        /// Repeated row elements sit directly under noticeTerminationRequest with no wrapper; the
        /// array order is the XML order, and a null array writes no rows.
        /// </summary>
        [XmlElement("row")]
        public NoticeTerminationRequestTypeRow[] row { get; set; }

        /// <summary>
        /// phone and email come after all rows, because the serializer keeps declaration order; a
        /// null value leaves its element out.
        /// </summary>
        public string phone { get; set; }

        public string email { get; set; }
    }
}
