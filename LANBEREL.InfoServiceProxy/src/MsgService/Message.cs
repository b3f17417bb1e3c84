namespace LANBEREL.InfoServiceProxy.MsgService {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Message", Namespace="http://schemas.datacontract.org/2004/07/TORDALOR.PostServer.Model")]
    [System.SerializableAttribute()]
    public class Message : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long BinaryDataIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> FromIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XMailerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContentDisposition_FileNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTaxSenderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTaxReceiverField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTaxSystemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTaxTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTypeInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XMessageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> BodyIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte MessageDirectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> SendReceiveDateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ZipDataIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XMsgtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XMsgsubtypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> TopMessageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> TransportContainerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Binary TransportContainerHashValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Binary VersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> RelatedMessageIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> DocFlowIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocFlowTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DocFlowTransactionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XSubjectField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> ParticipantIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string XTaxCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CERepTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<long> DocumentExchangeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PFR_FormTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<byte> PFR_PackageVersionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<bool> ProtocolKindField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Message_To[] Message_TosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Tax[] TaxesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Message[] MessagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Message[] LinkedMessagesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Transfer[] TransfersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ProcessingQueueItem[] ProcessingQueueItemsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocFlowStatus DocFlowStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private Participant[] ParticipantsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BinaryData BinaryDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BinaryData BodyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BinaryData TransportContainerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BinaryData ZipDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ID {
            get {
                return this.IDField;
            }
            set {
                if ((this.IDField.Equals(value) != true)) {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public long BinaryDataID {
            get {
                return this.BinaryDataIDField;
            }
            set {
                if ((this.BinaryDataIDField.Equals(value) != true)) {
                    this.BinaryDataIDField = value;
                    this.RaisePropertyChanged("BinaryDataID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<long> FromID {
            get {
                return this.FromIDField;
            }
            set {
                if ((this.FromIDField.Equals(value) != true)) {
                    this.FromIDField = value;
                    this.RaisePropertyChanged("FromID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string FromAddress {
            get {
                return this.FromAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.FromAddressField, value) != true)) {
                    this.FromAddressField = value;
                    this.RaisePropertyChanged("FromAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string FromName {
            get {
                return this.FromNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FromNameField, value) != true)) {
                    this.FromNameField = value;
                    this.RaisePropertyChanged("FromName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Subject {
            get {
                return this.SubjectField;
            }
            set {
                if ((object.ReferenceEquals(this.SubjectField, value) != true)) {
                    this.SubjectField = value;
                    this.RaisePropertyChanged("Subject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string XMailer {
            get {
                return this.XMailerField;
            }
            set {
                if ((object.ReferenceEquals(this.XMailerField, value) != true)) {
                    this.XMailerField = value;
                    this.RaisePropertyChanged("XMailer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string ContentDisposition_FileName {
            get {
                return this.ContentDisposition_FileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentDisposition_FileNameField, value) != true)) {
                    this.ContentDisposition_FileNameField = value;
                    this.RaisePropertyChanged("ContentDisposition_FileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string XTaxSender {
            get {
                return this.XTaxSenderField;
            }
            set {
                if ((object.ReferenceEquals(this.XTaxSenderField, value) != true)) {
                    this.XTaxSenderField = value;
                    this.RaisePropertyChanged("XTaxSender");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string XTaxReceiver {
            get {
                return this.XTaxReceiverField;
            }
            set {
                if ((object.ReferenceEquals(this.XTaxReceiverField, value) != true)) {
                    this.XTaxReceiverField = value;
                    this.RaisePropertyChanged("XTaxReceiver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string XTaxSystem {
            get {
                return this.XTaxSystemField;
            }
            set {
                if ((object.ReferenceEquals(this.XTaxSystemField, value) != true)) {
                    this.XTaxSystemField = value;
                    this.RaisePropertyChanged("XTaxSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string XTaxType {
            get {
                return this.XTaxTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.XTaxTypeField, value) != true)) {
                    this.XTaxTypeField = value;
                    this.RaisePropertyChanged("XTaxType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string XTypeInfo {
            get {
                return this.XTypeInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.XTypeInfoField, value) != true)) {
                    this.XTypeInfoField = value;
                    this.RaisePropertyChanged("XTypeInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string MessageID {
            get {
                return this.MessageIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageIDField, value) != true)) {
                    this.MessageIDField = value;
                    this.RaisePropertyChanged("MessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string XMessageID {
            get {
                return this.XMessageIDField;
            }
            set {
                if ((object.ReferenceEquals(this.XMessageIDField, value) != true)) {
                    this.XMessageIDField = value;
                    this.RaisePropertyChanged("XMessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<long> BodyID {
            get {
                return this.BodyIDField;
            }
            set {
                if ((this.BodyIDField.Equals(value) != true)) {
                    this.BodyIDField = value;
                    this.RaisePropertyChanged("BodyID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public byte MessageDirection {
            get {
                return this.MessageDirectionField;
            }
            set {
                if ((this.MessageDirectionField.Equals(value) != true)) {
                    this.MessageDirectionField = value;
                    this.RaisePropertyChanged("MessageDirection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<System.DateTime> SendReceiveDateTime {
            get {
                return this.SendReceiveDateTimeField;
            }
            set {
                if ((this.SendReceiveDateTimeField.Equals(value) != true)) {
                    this.SendReceiveDateTimeField = value;
                    this.RaisePropertyChanged("SendReceiveDateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<long> ZipDataID {
            get {
                return this.ZipDataIDField;
            }
            set {
                if ((this.ZipDataIDField.Equals(value) != true)) {
                    this.ZipDataIDField = value;
                    this.RaisePropertyChanged("ZipDataID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string XMsgtype {
            get {
                return this.XMsgtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.XMsgtypeField, value) != true)) {
                    this.XMsgtypeField = value;
                    this.RaisePropertyChanged("XMsgtype");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string XMsgsubtype {
            get {
                return this.XMsgsubtypeField;
            }
            set {
                if ((object.ReferenceEquals(this.XMsgsubtypeField, value) != true)) {
                    this.XMsgsubtypeField = value;
                    this.RaisePropertyChanged("XMsgsubtype");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<long> TopMessageID {
            get {
                return this.TopMessageIDField;
            }
            set {
                if ((this.TopMessageIDField.Equals(value) != true)) {
                    this.TopMessageIDField = value;
                    this.RaisePropertyChanged("TopMessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<long> TransportContainerID {
            get {
                return this.TransportContainerIDField;
            }
            set {
                if ((this.TransportContainerIDField.Equals(value) != true)) {
                    this.TransportContainerIDField = value;
                    this.RaisePropertyChanged("TransportContainerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public Binary TransportContainerHashValue {
            get {
                return this.TransportContainerHashValueField;
            }
            set {
                if ((object.ReferenceEquals(this.TransportContainerHashValueField, value) != true)) {
                    this.TransportContainerHashValueField = value;
                    this.RaisePropertyChanged("TransportContainerHashValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public Binary Version {
            get {
                return this.VersionField;
            }
            set {
                if ((object.ReferenceEquals(this.VersionField, value) != true)) {
                    this.VersionField = value;
                    this.RaisePropertyChanged("Version");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public System.Nullable<long> RelatedMessageID {
            get {
                return this.RelatedMessageIDField;
            }
            set {
                if ((this.RelatedMessageIDField.Equals(value) != true)) {
                    this.RelatedMessageIDField = value;
                    this.RaisePropertyChanged("RelatedMessageID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<System.Guid> DocFlowID {
            get {
                return this.DocFlowIDField;
            }
            set {
                if ((this.DocFlowIDField.Equals(value) != true)) {
                    this.DocFlowIDField = value;
                    this.RaisePropertyChanged("DocFlowID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string DocFlowType {
            get {
                return this.DocFlowTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.DocFlowTypeField, value) != true)) {
                    this.DocFlowTypeField = value;
                    this.RaisePropertyChanged("DocFlowType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string DocFlowTransaction {
            get {
                return this.DocFlowTransactionField;
            }
            set {
                if ((object.ReferenceEquals(this.DocFlowTransactionField, value) != true)) {
                    this.DocFlowTransactionField = value;
                    this.RaisePropertyChanged("DocFlowTransaction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string XSubject {
            get {
                return this.XSubjectField;
            }
            set {
                if ((object.ReferenceEquals(this.XSubjectField, value) != true)) {
                    this.XSubjectField = value;
                    this.RaisePropertyChanged("XSubject");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.Nullable<long> ParticipantId {
            get {
                return this.ParticipantIdField;
            }
            set {
                if ((this.ParticipantIdField.Equals(value) != true)) {
                    this.ParticipantIdField = value;
                    this.RaisePropertyChanged("ParticipantId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public string XTaxCode {
            get {
                return this.XTaxCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.XTaxCodeField, value) != true)) {
                    this.XTaxCodeField = value;
                    this.RaisePropertyChanged("XTaxCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public int CERepType {
            get {
                return this.CERepTypeField;
            }
            set {
                if ((this.CERepTypeField.Equals(value) != true)) {
                    this.CERepTypeField = value;
                    this.RaisePropertyChanged("CERepType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public System.Nullable<long> DocumentExchangeID {
            get {
                return this.DocumentExchangeIDField;
            }
            set {
                if ((this.DocumentExchangeIDField.Equals(value) != true)) {
                    this.DocumentExchangeIDField = value;
                    this.RaisePropertyChanged("DocumentExchangeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public string PFR_FormType {
            get {
                return this.PFR_FormTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PFR_FormTypeField, value) != true)) {
                    this.PFR_FormTypeField = value;
                    this.RaisePropertyChanged("PFR_FormType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public System.Nullable<byte> PFR_PackageVersion {
            get {
                return this.PFR_PackageVersionField;
            }
            set {
                if ((this.PFR_PackageVersionField.Equals(value) != true)) {
                    this.PFR_PackageVersionField = value;
                    this.RaisePropertyChanged("PFR_PackageVersion");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Nullable<bool> ProtocolKind {
            get {
                return this.ProtocolKindField;
            }
            set {
                if ((this.ProtocolKindField.Equals(value) != true)) {
                    this.ProtocolKindField = value;
                    this.RaisePropertyChanged("ProtocolKind");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=38)]
        public Message_To[] Message_Tos {
            get {
                return this.Message_TosField;
            }
            set {
                if ((object.ReferenceEquals(this.Message_TosField, value) != true)) {
                    this.Message_TosField = value;
                    this.RaisePropertyChanged("Message_Tos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=39)]
        public Tax[] Taxes {
            get {
                return this.TaxesField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxesField, value) != true)) {
                    this.TaxesField = value;
                    this.RaisePropertyChanged("Taxes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
        public Message[] Messages {
            get {
                return this.MessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.MessagesField, value) != true)) {
                    this.MessagesField = value;
                    this.RaisePropertyChanged("Messages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
        public Message[] LinkedMessages {
            get {
                return this.LinkedMessagesField;
            }
            set {
                if ((object.ReferenceEquals(this.LinkedMessagesField, value) != true)) {
                    this.LinkedMessagesField = value;
                    this.RaisePropertyChanged("LinkedMessages");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=42)]
        public Transfer[] Transfers {
            get {
                return this.TransfersField;
            }
            set {
                if ((object.ReferenceEquals(this.TransfersField, value) != true)) {
                    this.TransfersField = value;
                    this.RaisePropertyChanged("Transfers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=43)]
        public ProcessingQueueItem[] ProcessingQueueItems {
            get {
                return this.ProcessingQueueItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessingQueueItemsField, value) != true)) {
                    this.ProcessingQueueItemsField = value;
                    this.RaisePropertyChanged("ProcessingQueueItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=44)]
        public DocFlowStatus DocFlowStatus {
            get {
                return this.DocFlowStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.DocFlowStatusField, value) != true)) {
                    this.DocFlowStatusField = value;
                    this.RaisePropertyChanged("DocFlowStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=45)]
        public Participant[] Participants {
            get {
                return this.ParticipantsField;
            }
            set {
                if ((object.ReferenceEquals(this.ParticipantsField, value) != true)) {
                    this.ParticipantsField = value;
                    this.RaisePropertyChanged("Participants");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=46)]
        public BinaryData BinaryData {
            get {
                return this.BinaryDataField;
            }
            set {
                if ((object.ReferenceEquals(this.BinaryDataField, value) != true)) {
                    this.BinaryDataField = value;
                    this.RaisePropertyChanged("BinaryData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=47)]
        public BinaryData Body {
            get {
                return this.BodyField;
            }
            set {
                if ((object.ReferenceEquals(this.BodyField, value) != true)) {
                    this.BodyField = value;
                    this.RaisePropertyChanged("Body");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=48)]
        public BinaryData TransportContainer {
            get {
                return this.TransportContainerField;
            }
            set {
                if ((object.ReferenceEquals(this.TransportContainerField, value) != true)) {
                    this.TransportContainerField = value;
                    this.RaisePropertyChanged("TransportContainer");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=49)]
        public BinaryData ZipData {
            get {
                return this.ZipDataField;
            }
            set {
                if ((object.ReferenceEquals(this.ZipDataField, value) != true)) {
                    this.ZipDataField = value;
                    this.RaisePropertyChanged("ZipData");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
