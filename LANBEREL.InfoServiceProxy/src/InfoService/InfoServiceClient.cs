namespace LANBEREL.InfoServiceProxy.InfoService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class InfoServiceClient : System.ServiceModel.ClientBase<IInfoService>, IInfoService {
        
        public InfoServiceClient() {
        }
        
        public InfoServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public InfoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InfoServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public InfoServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void UnBlockAbonent(string email, string thumbprint) {
            base.Channel.UnBlockAbonent(email, thumbprint);
        }
        
        public bool IsFreeAbonentRegistration(string abonentThumbprint) {
            return base.Channel.IsFreeAbonentRegistration(abonentThumbprint);
        }
        
        public bool CanAbonentsMigrate(string[] abonentsIdentifiers) {
            return base.Channel.CanAbonentsMigrate(abonentsIdentifiers);
        }
        
        public bool CanAbonentsMigrateByEmails(string[] emails) {
            return base.Channel.CanAbonentsMigrateByEmails(emails);
        }
        
        public bool HasSupport(string[] abonentsInns) {
            return base.Channel.HasSupport(abonentsInns);
        }
        
        public ExtendedAbonentInfo GetExtendedAbonentInfo(string code) {
            return base.Channel.GetExtendedAbonentInfo(code);
        }
        
        public void SendLetterToSupport(string inn, string contact, string phone, string message) {
            base.Channel.SendLetterToSupport(inn, contact, phone, message);
        }
        
        public bool IsSOS(string taxCode) {
            return base.Channel.IsSOS(taxCode);
        }
        
        public PostServerInfo GetSelfPostServerInfo() {
            return base.Channel.GetSelfPostServerInfo();
        }
        
        public bool IsRepresentative(string thumbprint, string email, string inn) {
            return base.Channel.IsRepresentative(thumbprint, email, inn);
        }
        
        public System.Nullable<bool> IsAbonentRepresentative(string abonentIdentifier) {
            return base.Channel.IsAbonentRepresentative(abonentIdentifier);
        }
        
        public byte[] GetGPR3CertRawData() {
            return base.Channel.GetGPR3CertRawData();
        }
        
        public RepresentativePackagesInfo GetPackagesInfoForRepresentative(string representativeIdentifier) {
            return base.Channel.GetPackagesInfoForRepresentative(representativeIdentifier);
        }
        
        public int GetSendedPackagesCountForRepresentative(string representativeIdentifier) {
            return base.Channel.GetSendedPackagesCountForRepresentative(representativeIdentifier);
        }
        
        public string GetCriticalVersion(ClientType clientType) {
            return base.Channel.GetCriticalVersion(clientType);
        }
        
        public void Ping() {
            base.Channel.Ping();
        }
        
        public PFRInfo GetPFRInfo(string taxCode) {
            return base.Channel.GetPFRInfo(taxCode);
        }
        
        public PFRInfo GetAbonentPFRDepartment(string abonentRegNumber) {
            return base.Channel.GetAbonentPFRDepartment(abonentRegNumber);
        }
        
        public PfrAbonentSearchResult SearchPfrAbonent(string regNumber) {
            return base.Channel.SearchPfrAbonent(regNumber);
        }
        
        public PfrAbonentSearchResult SearchPfrAbonentByCert(string certThumbprint) {
            return base.Channel.SearchPfrAbonentByCert(certThumbprint);
        }
        
        public byte[] GetPfrEdoServiceCert() {
            return base.Channel.GetPfrEdoServiceCert();
        }
        
        public PFRInfo GetFsgsInfo(string fsgsDepRegNumber) {
            return base.Channel.GetFsgsInfo(fsgsDepRegNumber);
        }
        
        public int GetHashFsgsInfo(string fsgsDepRegNumber) {
            return base.Channel.GetHashFsgsInfo(fsgsDepRegNumber);
        }
        
        public PFRInfo GetAbonentFsgsDepartment(string email) {
            return base.Channel.GetAbonentFsgsDepartment(email);
        }
        
        public int GetFsgsHashSelfPostServerInfo() {
            return base.Channel.GetFsgsHashSelfPostServerInfo();
        }
        
        public FsgsAbonentSearchResult SearchFsgsAbonent(string okpo) {
            return base.Channel.SearchFsgsAbonent(okpo);
        }
        
        public FsgsAbonentSearchResult SearchFsgsAbonentByCert(string certThumbprint) {
            return base.Channel.SearchFsgsAbonentByCert(certThumbprint);
        }
        
        public PFRInfo GetAbonentPribevioDepartment(string abonentRegNumber) {
            return base.Channel.GetAbonentPribevioDepartment(abonentRegNumber);
        }
        
        public int GetPribevioHashSelfPostServerInfo() {
            return base.Channel.GetPribevioHashSelfPostServerInfo();
        }
        
        public int GetHashPribevioDepartment() {
            return base.Channel.GetHashPribevioDepartment();
        }
        
        public PribevioDepartmentInfo UpdatePribevioDepartment(string oldThumbprint) {
            return base.Channel.UpdatePribevioDepartment(oldThumbprint);
        }
        
        public PribevioAbonentInfo PribevioRegistration(byte[] cert) {
            return base.Channel.PribevioRegistration(cert);
        }
        
        public PribevioAbonentInfo PribevioRegistrationWithRegnumber(byte[] cert, string regNumber) {
            return base.Channel.PribevioRegistrationWithRegnumber(cert, regNumber);
        }
        
        public PribevioAbonentSearchResult SearchPribevioAbonent(string regNumber) {
            return base.Channel.SearchPribevioAbonent(regNumber);
        }
        
        public PribevioAbonentSearchResult SearchPribevioAbonentByCert(string certThumbprint) {
            return base.Channel.SearchPribevioAbonentByCert(certThumbprint);
        }
        
        public int GetTaxHashSelfPostServerInfo() {
            return base.Channel.GetTaxHashSelfPostServerInfo();
        }
        
        public TaxDepartmentInfo GetTaxDepartmentInfo(string taxCode) {
            return base.Channel.GetTaxDepartmentInfo(taxCode);
        }
        
        public TaxDepartmentUpdateInfo UpdateTaxDepartmentSelfPostServer(TaxDepartmentUpdateInfo info) {
            return base.Channel.UpdateTaxDepartmentSelfPostServer(info);
        }
        
        public TaxDepartmentUpdateInfo UpdateTaxDepartmentSelfPostServer2(TaxDepartmentUpdateInfo info) {
            return base.Channel.UpdateTaxDepartmentSelfPostServer2(info);
        }
        
        public string[] GetAllTaxDepartmentCodes() {
            return base.Channel.GetAllTaxDepartmentCodes();
        }
        
        public int GetHashAllTaxDepartmentCodes() {
            return base.Channel.GetHashAllTaxDepartmentCodes();
        }
        
        public TaxAbonentSearchResult SearchTaxAbonent(string abonentIdentifier) {
            return base.Channel.SearchTaxAbonent(abonentIdentifier);
        }
        
        public TaxAbonentSearchResult SearchTaxAbonentByCert(string certThumbprint) {
            return base.Channel.SearchTaxAbonentByCert(certThumbprint);
        }
        
        public EdoAbonentSearchResult SearchEdoAbonent(string inn) {
            return base.Channel.SearchEdoAbonent(inn);
        }
        
        public EdoAbonentSearchResult SearchEdoAbonentByCert(string certThumbprint) {
            return base.Channel.SearchEdoAbonentByCert(certThumbprint);
        }
        
        public AbonentSettingsConsulting GetConsultingConnectionInfo(string thumbprint) {
            return base.Channel.GetConsultingConnectionInfo(thumbprint);
        }
        
        public PostServerInfo GetConsultingPostServerInfo() {
            return base.Channel.GetConsultingPostServerInfo();
        }
        
        public bool HaveNewMessages(string email, string thumbprint) {
            return base.Channel.HaveNewMessages(email, thumbprint);
        }
        
        public int GetNewMessagesCount(string email, string thumbprint) {
            return base.Channel.GetNewMessagesCount(email, thumbprint);
        }
        
        public string GetAbonentId(string email) {
            return base.Channel.GetAbonentId(email);
        }
        
        public string GetAbonentEmail(string email) {
            return base.Channel.GetAbonentEmail(email);
        }
    }
}
