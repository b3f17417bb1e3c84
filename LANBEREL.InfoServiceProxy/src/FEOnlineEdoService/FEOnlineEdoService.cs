namespace LANBEREL.InfoServiceProxy.FEOnlineEdoService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsEdoFilterConditions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string innField;
        
        private System.DateTime fromdateField;
        
        private bool fromdateFieldSpecified;
        
        private System.DateTime todateField;
        
        private bool todateFieldSpecified;
        
        private string statusField;
        
        private string directionField;
        
        private bool unreadField;
        
        private bool unreadFieldSpecified;
        
        private string subjectField;
        
        private string contractorField;
        
        private System.DateTime document_dateField;
        
        private bool document_dateFieldSpecified;
        
        private string document_numberField;
        
        private float document_total_priceField;
        
        private bool document_total_priceFieldSpecified;
        
        public string inn {
            get {
                return this.innField;
            }
            set {
                this.innField = value;
                this.RaisePropertyChanged("inn");
            }
        }
        
        public System.DateTime fromdate {
            get {
                return this.fromdateField;
            }
            set {
                this.fromdateField = value;
                this.RaisePropertyChanged("fromdate");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool fromdateSpecified {
            get {
                return this.fromdateFieldSpecified;
            }
            set {
                this.fromdateFieldSpecified = value;
                this.RaisePropertyChanged("fromdateSpecified");
            }
        }
        
        public System.DateTime todate {
            get {
                return this.todateField;
            }
            set {
                this.todateField = value;
                this.RaisePropertyChanged("todate");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool todateSpecified {
            get {
                return this.todateFieldSpecified;
            }
            set {
                this.todateFieldSpecified = value;
                this.RaisePropertyChanged("todateSpecified");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
                this.RaisePropertyChanged("direction");
            }
        }
        
        public bool unread {
            get {
                return this.unreadField;
            }
            set {
                this.unreadField = value;
                this.RaisePropertyChanged("unread");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool unreadSpecified {
            get {
                return this.unreadFieldSpecified;
            }
            set {
                this.unreadFieldSpecified = value;
                this.RaisePropertyChanged("unreadSpecified");
            }
        }
        
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
                this.RaisePropertyChanged("subject");
            }
        }
        
        public string contractor {
            get {
                return this.contractorField;
            }
            set {
                this.contractorField = value;
                this.RaisePropertyChanged("contractor");
            }
        }
        
        public System.DateTime document_date {
            get {
                return this.document_dateField;
            }
            set {
                this.document_dateField = value;
                this.RaisePropertyChanged("document_date");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool document_dateSpecified {
            get {
                return this.document_dateFieldSpecified;
            }
            set {
                this.document_dateFieldSpecified = value;
                this.RaisePropertyChanged("document_dateSpecified");
            }
        }
        
        public string document_number {
            get {
                return this.document_numberField;
            }
            set {
                this.document_numberField = value;
                this.RaisePropertyChanged("document_number");
            }
        }
        
        public float document_total_price {
            get {
                return this.document_total_priceField;
            }
            set {
                this.document_total_priceField = value;
                this.RaisePropertyChanged("document_total_price");
            }
        }
        
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool document_total_priceSpecified {
            get {
                return this.document_total_priceFieldSpecified;
            }
            set {
                this.document_total_priceFieldSpecified = value;
                this.RaisePropertyChanged("document_total_priceSpecified");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsSignatureStampData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string serialNumberField;
        
        private string ownerSNField;
        
        private string ownerGField;
        
        private string ownerOField;
        
        private string validFromField;
        
        private string validToField;
        
        private string issuerCNField;
        
        private string logoField;
        
        private string colorField;
        
        public string serialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
                this.RaisePropertyChanged("serialNumber");
            }
        }
        
        public string ownerSN {
            get {
                return this.ownerSNField;
            }
            set {
                this.ownerSNField = value;
                this.RaisePropertyChanged("ownerSN");
            }
        }
        
        public string ownerG {
            get {
                return this.ownerGField;
            }
            set {
                this.ownerGField = value;
                this.RaisePropertyChanged("ownerG");
            }
        }
        
        public string ownerO {
            get {
                return this.ownerOField;
            }
            set {
                this.ownerOField = value;
                this.RaisePropertyChanged("ownerO");
            }
        }
        
        public string validFrom {
            get {
                return this.validFromField;
            }
            set {
                this.validFromField = value;
                this.RaisePropertyChanged("validFrom");
            }
        }
        
        public string validTo {
            get {
                return this.validToField;
            }
            set {
                this.validToField = value;
                this.RaisePropertyChanged("validTo");
            }
        }
        
        public string issuerCN {
            get {
                return this.issuerCNField;
            }
            set {
                this.issuerCNField = value;
                this.RaisePropertyChanged("issuerCN");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string logo {
            get {
                return this.logoField;
            }
            set {
                this.logoField = value;
                this.RaisePropertyChanged("logo");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
                this.RaisePropertyChanged("color");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsEdoDoc : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string fileNameField;
        
        private string contentField;
        
        private bool resignRequiredField;
        
        private string documentTypeField;
        
        private string documentUserDescriptionField;
        
        private string detachedSignatureField;
        
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
                this.RaisePropertyChanged("FileName");
            }
        }
        
        public string Content {
            get {
                return this.contentField;
            }
            set {
                this.contentField = value;
                this.RaisePropertyChanged("Content");
            }
        }
        
        public bool ResignRequired {
            get {
                return this.resignRequiredField;
            }
            set {
                this.resignRequiredField = value;
                this.RaisePropertyChanged("ResignRequired");
            }
        }
        
        public string DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("DocumentType");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DocumentUserDescription {
            get {
                return this.documentUserDescriptionField;
            }
            set {
                this.documentUserDescriptionField = value;
                this.RaisePropertyChanged("DocumentUserDescription");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string DetachedSignature {
            get {
                return this.detachedSignatureField;
            }
            set {
                this.detachedSignatureField = value;
                this.RaisePropertyChanged("DetachedSignature");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsInvoiceSenderInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string innField;
        
        private string kppField;
        
        private string nameField;
        
        private string doctypeField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string inn {
            get {
                return this.innField;
            }
            set {
                this.innField = value;
                this.RaisePropertyChanged("inn");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string kpp {
            get {
                return this.kppField;
            }
            set {
                this.kppField = value;
                this.RaisePropertyChanged("kpp");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string doctype {
            get {
                return this.doctypeField;
            }
            set {
                this.doctypeField = value;
                this.RaisePropertyChanged("doctype");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsCertificateData : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string thumbprintField;
        
        private string positionField;
        
        private string innField;
        
        private string nameField;
        
        private string fIOField;
        
        private string cert_file_dataField;
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string thumbprint {
            get {
                return this.thumbprintField;
            }
            set {
                this.thumbprintField = value;
                this.RaisePropertyChanged("thumbprint");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
                this.RaisePropertyChanged("position");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string inn {
            get {
                return this.innField;
            }
            set {
                this.innField = value;
                this.RaisePropertyChanged("inn");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string FIO {
            get {
                return this.fIOField;
            }
            set {
                this.fIOField = value;
                this.RaisePropertyChanged("FIO");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string cert_file_data {
            get {
                return this.cert_file_dataField;
            }
            set {
                this.cert_file_dataField = value;
                this.RaisePropertyChanged("cert_file_data");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsInvoiceInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string statusField;
        
        private string packageIdField;
        
        private wsCertificateData certInfoField;
        
        private string[] changesField;
        
        private string mailIdField;
        
        private string izformalizedField;
        
        private string directionField;
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
                this.RaisePropertyChanged("status");
            }
        }
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string packageId {
            get {
                return this.packageIdField;
            }
            set {
                this.packageIdField = value;
                this.RaisePropertyChanged("packageId");
            }
        }
        
        public wsCertificateData certInfo {
            get {
                return this.certInfoField;
            }
            set {
                this.certInfoField = value;
                this.RaisePropertyChanged("certInfo");
            }
        }
        
        public string[] changes {
            get {
                return this.changesField;
            }
            set {
                this.changesField = value;
                this.RaisePropertyChanged("changes");
            }
        }
        
        public string mailId {
            get {
                return this.mailIdField;
            }
            set {
                this.mailIdField = value;
                this.RaisePropertyChanged("mailId");
            }
        }
        
        public string izformalized {
            get {
                return this.izformalizedField;
            }
            set {
                this.izformalizedField = value;
                this.RaisePropertyChanged("izformalized");
            }
        }
        
        public string direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
                this.RaisePropertyChanged("direction");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsAddContractorConditions : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string innField;
        
        private string main_kppField;
        
        private string contactor_company_codeField;
        
        private string contactor_nameField;
        
        public string inn {
            get {
                return this.innField;
            }
            set {
                this.innField = value;
                this.RaisePropertyChanged("inn");
            }
        }
        
        public string main_kpp {
            get {
                return this.main_kppField;
            }
            set {
                this.main_kppField = value;
                this.RaisePropertyChanged("main_kpp");
            }
        }
        
        public string contactor_company_code {
            get {
                return this.contactor_company_codeField;
            }
            set {
                this.contactor_company_codeField = value;
                this.RaisePropertyChanged("contactor_company_code");
            }
        }
        
        public string contactor_name {
            get {
                return this.contactor_nameField;
            }
            set {
                this.contactor_nameField = value;
                this.RaisePropertyChanged("contactor_name");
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:EdoControllerwsdl")]
    public class wsContractor : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string idField;
        
        private string company_nameField;
        
        private string innField;
        
        private string kppField;
        
        [System.Xml.Serialization.SoapElementAttribute(DataType="integer")]
        public string id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
                this.RaisePropertyChanged("id");
            }
        }
        
        public string company_name {
            get {
                return this.company_nameField;
            }
            set {
                this.company_nameField = value;
                this.RaisePropertyChanged("company_name");
            }
        }
        
        public string inn {
            get {
                return this.innField;
            }
            set {
                this.innField = value;
                this.RaisePropertyChanged("inn");
            }
        }
        
        public string kpp {
            get {
                return this.kppField;
            }
            set {
                this.kppField = value;
                this.RaisePropertyChanged("kpp");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class EdoControllerPortTypeClient : System.ServiceModel.ClientBase<EdoControllerPortType>, EdoControllerPortType {
        
        public EdoControllerPortTypeClient() {
        }
        
        public EdoControllerPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public EdoControllerPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EdoControllerPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public EdoControllerPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string login(string name, string password) {
            return base.Channel.login(name, password);
        }
        
        public bool getSessionState(string session) {
            return base.Channel.getSessionState(session);
        }
        
        public string[] getFilteredDocumentList(wsEdoFilterConditions condition) {
            return base.Channel.getFilteredDocumentList(condition);
        }
        
        public object getDocumentData(string id, string attribute) {
            return base.Channel.getDocumentData(id, attribute);
        }
        
        public string getInvoiceXML(string id) {
            return base.Channel.getInvoiceXML(id);
        }
        
        public string getInvoicePDF(string id) {
            return base.Channel.getInvoicePDF(id);
        }
        
        public string getZippedInvoiceWithSignature(string id) {
            return base.Channel.getZippedInvoiceWithSignature(id);
        }
        
        public string getZippedInvoicePDF(string id) {
            return base.Channel.getZippedInvoicePDF(id);
        }
        
        public string GetZippedDocuments(string id) {
            return base.Channel.GetZippedDocuments(id);
        }
        
        public wsContractor[] getContractorsList() {
            return base.Channel.getContractorsList();
        }
        
        public void addContractor(wsAddContractorConditions condition) {
            base.Channel.addContractor(condition);
        }
        
        public void sendRejectedRoamingInvite(wsAddContractorConditions condition) {
            base.Channel.sendRejectedRoamingInvite(condition);
        }
        
        public void sendAcceptedRoamingInvite(wsAddContractorConditions condition) {
            base.Channel.sendAcceptedRoamingInvite(condition);
        }
        
        public string delContractor(wsAddContractorConditions condition) {
            return base.Channel.delContractor(condition);
        }
        
        public wsInvoiceInfo getInvoiceInfo(string id) {
            return base.Channel.getInvoiceInfo(id);
        }
        
        public wsInvoiceSenderInfo getInvoiceSenderInfo(string id) {
            return base.Channel.getInvoiceSenderInfo(id);
        }
        
        public void sendElaborationNotice(string id, string reason) {
            base.Channel.sendElaborationNotice(id, reason);
        }
        
        public string[] getInvoiceIDs(string inn, string kpp, string type, System.DateTime fromDate, System.DateTime toDate) {
            return base.Channel.getInvoiceIDs(inn, kpp, type, fromDate, toDate);
        }
        
        public string[] sendDoc(wsEdoDoc[] documents, string recipient, string subject, string text) {
            return base.Channel.sendDoc(documents, recipient, subject, text);
        }
        
        public string sendUpdDocument(string document, string edoId, string filename) {
            return base.Channel.sendUpdDocument(document, edoId, filename);
        }
        
        public string PrintPdfWithSignatures(string docData, string docName, bool signOnEveryPage, bool scaleToFit, wsSignatureStampData[] stampData) {
            return base.Channel.PrintPdfWithSignatures(docData, docName, signOnEveryPage, scaleToFit, stampData);
        }
        
        public string PrintPdfWithSignatures2(string docData, string docName, bool signOnEveryPage, bool scaleToFit, wsSignatureStampData[] stampData) {
            return base.Channel.PrintPdfWithSignatures2(docData, docName, signOnEveryPage, scaleToFit, stampData);
        }
        
        public string[] GetAllStatusDoc() {
            return base.Channel.GetAllStatusDoc();
        }
        
        public string[] GetAllDirectionsDoc() {
            return base.Channel.GetAllDirectionsDoc();
        }
        
        public string[] GetAllAttrDoc() {
            return base.Channel.GetAllAttrDoc();
        }
    }
}
