#pragma warning disable 1591

namespace LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    [System.Xml.Serialization.XmlRootAttribute("responseRow", Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01", IsNullable=false)]
    public partial class ResponseRow {
        
        private string snilsField;
        
        private string surnameField;
        
        private string nameField;
        
        private string patronymicField;
        
        private int genderField;
        
        private System.DateTime birthdayField;
        
        private string lnCodeField;
        
        private string prevLnCodeField;
        
        private bool primaryFlagField;
        
        private bool duplicateFlagField;
        
        private System.DateTime lnDateField;
        
        private string lpuNameField;
        
        private string lpuAddressField;
        
        private string lpuOgrnField;
        
        private string reason1Field;
        
        private string reason2Field;
        
        private string reason3Field;
        
        private System.DateTime date1Field;
        
        private bool date1SpecifiedField;
        
        private System.DateTime date2Field;
        
        private bool date2SpecifiedField;
        
        private string voucherNoField;
        
        private string voucherOgrnField;
        
        private ResponseRowServFullData[] servDataField;
        
        private bool pregn12wFlagField;
        
        private bool pregn12wFlagSpecifiedField;
        
        private System.DateTime hospitalDt1Field;
        
        private bool hospitalDt1SpecifiedField;
        
        private System.DateTime hospitalDt2Field;
        
        private bool hospitalDt2SpecifiedField;
        
        private HospitalBreachInfo hospitalBreachField;
        
        private System.DateTime mseDt1Field;
        
        private bool mseDt1SpecifiedField;
        
        private System.DateTime mseDt2Field;
        
        private bool mseDt2SpecifiedField;
        
        private System.DateTime mseDt3Field;
        
        private bool mseDt3SpecifiedField;
        
        private int mseInvalidGroupField;
        
        private bool mseInvalidGroupSpecifiedField;
        
        private TreatFullPeriod[] treatPeriodsField;
        
        private LnResult lnResultField;
        
        private string lnStateField;
        
        private string employerField;
        
        private bool emplFlagField;
        
        private bool emplFlagSpecifiedField;
        
        private string emplRegNoField;
        
        private string emplParentNoField;
        
        private string emplRegNo2Field;
        
        private string approve1Field;
        
        private string approve2Field;
        
        private double baseAvgSalField;
        
        private bool baseAvgSalSpecifiedField;
        
        private double baseAvgDailySalField;
        
        private bool baseAvgDailySalSpecifiedField;
        
        private int insurYyField;
        
        private bool insurYySpecifiedField;
        
        private int insurMmField;
        
        private bool insurMmSpecifiedField;
        
        private int notInsurYyField;
        
        private bool notInsurYySpecifiedField;
        
        private int notInsurMmField;
        
        private bool notInsurMmSpecifiedField;
        
        private string calcCondition1Field;
        
        private string calcCondition2Field;
        
        private string calcCondition3Field;
        
        private string calcCondition4Field;
        
        private System.DateTime form1DtField;
        
        private bool form1DtSpecifiedField;
        
        private System.DateTime returnDateEmplField;
        
        private bool returnDateEmplSpecifiedField;
        
        private System.DateTime dt1LnField;
        
        private bool dt1LnSpecifiedField;
        
        private System.DateTime dt2LnField;
        
        private bool dt2LnSpecifiedField;
        
        private double emplPaymentField;
        
        private bool emplPaymentSpecifiedField;
        
        private double pribevioPaymentField;
        
        private bool pribevioPaymentSpecifiedField;
        
        private double paymentField;
        
        private bool paymentSpecifiedField;
        
        private string innPersonField;
        
        private string correctionReasonField;
        
        private string correctionNoteField;
        
        public string snils {
            get {
                return this.snilsField;
            }
            set {
                this.snilsField = value;
            }
        }
        
        public string surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string patronymic {
            get {
                return this.patronymicField;
            }
            set {
                this.patronymicField = value;
            }
        }
        
        public int gender {
            get {
                return this.genderField;
            }
            set {
                this.genderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime birthday {
            get {
                return this.birthdayField;
            }
            set {
                this.birthdayField = value;
            }
        }
        
        public string lnCode {
            get {
                return this.lnCodeField;
            }
            set {
                this.lnCodeField = value;
            }
        }
        
        public string prevLnCode {
            get {
                return this.prevLnCodeField;
            }
            set {
                this.prevLnCodeField = value;
            }
        }
        
        public bool primaryFlag {
            get {
                return this.primaryFlagField;
            }
            set {
                this.primaryFlagField = value;
            }
        }
        
        public bool duplicateFlag {
            get {
                return this.duplicateFlagField;
            }
            set {
                this.duplicateFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime lnDate {
            get {
                return this.lnDateField;
            }
            set {
                this.lnDateField = value;
            }
        }
        
        public string lpuName {
            get {
                return this.lpuNameField;
            }
            set {
                this.lpuNameField = value;
            }
        }
        
        public string lpuAddress {
            get {
                return this.lpuAddressField;
            }
            set {
                this.lpuAddressField = value;
            }
        }
        
        public string lpuOgrn {
            get {
                return this.lpuOgrnField;
            }
            set {
                this.lpuOgrnField = value;
            }
        }
        
        public string reason1 {
            get {
                return this.reason1Field;
            }
            set {
                this.reason1Field = value;
            }
        }
        
        public string reason2 {
            get {
                return this.reason2Field;
            }
            set {
                this.reason2Field = value;
            }
        }
        
        public string reason3 {
            get {
                return this.reason3Field;
            }
            set {
                this.reason3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime date1 {
            get {
                return this.date1Field;
            }
            set {
                this.date1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool date1Specified {
            get {
                return this.date1SpecifiedField;
            }
            set {
                this.date1SpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime date2 {
            get {
                return this.date2Field;
            }
            set {
                this.date2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool date2Specified {
            get {
                return this.date2SpecifiedField;
            }
            set {
                this.date2SpecifiedField = value;
            }
        }
        
        public string voucherNo {
            get {
                return this.voucherNoField;
            }
            set {
                this.voucherNoField = value;
            }
        }
        
        public string voucherOgrn {
            get {
                return this.voucherOgrnField;
            }
            set {
                this.voucherOgrnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("servFullData", IsNullable=false)]
        public ResponseRowServFullData[] servData {
            get {
                return this.servDataField;
            }
            set {
                this.servDataField = value;
            }
        }
        
        public bool pregn12wFlag {
            get {
                return this.pregn12wFlagField;
            }
            set {
                this.pregn12wFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pregn12wFlagSpecified {
            get {
                return this.pregn12wFlagSpecifiedField;
            }
            set {
                this.pregn12wFlagSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime hospitalDt1 {
            get {
                return this.hospitalDt1Field;
            }
            set {
                this.hospitalDt1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hospitalDt1Specified {
            get {
                return this.hospitalDt1SpecifiedField;
            }
            set {
                this.hospitalDt1SpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime hospitalDt2 {
            get {
                return this.hospitalDt2Field;
            }
            set {
                this.hospitalDt2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hospitalDt2Specified {
            get {
                return this.hospitalDt2SpecifiedField;
            }
            set {
                this.hospitalDt2SpecifiedField = value;
            }
        }
        
        public HospitalBreachInfo hospitalBreach {
            get {
                return this.hospitalBreachField;
            }
            set {
                this.hospitalBreachField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime mseDt1 {
            get {
                return this.mseDt1Field;
            }
            set {
                this.mseDt1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mseDt1Specified {
            get {
                return this.mseDt1SpecifiedField;
            }
            set {
                this.mseDt1SpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime mseDt2 {
            get {
                return this.mseDt2Field;
            }
            set {
                this.mseDt2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mseDt2Specified {
            get {
                return this.mseDt2SpecifiedField;
            }
            set {
                this.mseDt2SpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime mseDt3 {
            get {
                return this.mseDt3Field;
            }
            set {
                this.mseDt3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mseDt3Specified {
            get {
                return this.mseDt3SpecifiedField;
            }
            set {
                this.mseDt3SpecifiedField = value;
            }
        }
        
        public int mseInvalidGroup {
            get {
                return this.mseInvalidGroupField;
            }
            set {
                this.mseInvalidGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mseInvalidGroupSpecified {
            get {
                return this.mseInvalidGroupSpecifiedField;
            }
            set {
                this.mseInvalidGroupSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("treatFullPeriod", IsNullable=false)]
        public TreatFullPeriod[] treatPeriods {
            get {
                return this.treatPeriodsField;
            }
            set {
                this.treatPeriodsField = value;
            }
        }
        
        public LnResult lnResult {
            get {
                return this.lnResultField;
            }
            set {
                this.lnResultField = value;
            }
        }
        
        public string lnState {
            get {
                return this.lnStateField;
            }
            set {
                this.lnStateField = value;
            }
        }
        
        public string employer {
            get {
                return this.employerField;
            }
            set {
                this.employerField = value;
            }
        }
        
        public bool emplFlag {
            get {
                return this.emplFlagField;
            }
            set {
                this.emplFlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emplFlagSpecified {
            get {
                return this.emplFlagSpecifiedField;
            }
            set {
                this.emplFlagSpecifiedField = value;
            }
        }
        
        public string emplRegNo {
            get {
                return this.emplRegNoField;
            }
            set {
                this.emplRegNoField = value;
            }
        }
        
        public string emplParentNo {
            get {
                return this.emplParentNoField;
            }
            set {
                this.emplParentNoField = value;
            }
        }
        
        public string emplRegNo2 {
            get {
                return this.emplRegNo2Field;
            }
            set {
                this.emplRegNo2Field = value;
            }
        }
        
        public string approve1 {
            get {
                return this.approve1Field;
            }
            set {
                this.approve1Field = value;
            }
        }
        
        public string approve2 {
            get {
                return this.approve2Field;
            }
            set {
                this.approve2Field = value;
            }
        }
        
        public double baseAvgSal {
            get {
                return this.baseAvgSalField;
            }
            set {
                this.baseAvgSalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseAvgSalSpecified {
            get {
                return this.baseAvgSalSpecifiedField;
            }
            set {
                this.baseAvgSalSpecifiedField = value;
            }
        }
        
        public double baseAvgDailySal {
            get {
                return this.baseAvgDailySalField;
            }
            set {
                this.baseAvgDailySalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool baseAvgDailySalSpecified {
            get {
                return this.baseAvgDailySalSpecifiedField;
            }
            set {
                this.baseAvgDailySalSpecifiedField = value;
            }
        }
        
        public int insurYy {
            get {
                return this.insurYyField;
            }
            set {
                this.insurYyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool insurYySpecified {
            get {
                return this.insurYySpecifiedField;
            }
            set {
                this.insurYySpecifiedField = value;
            }
        }
        
        public int insurMm {
            get {
                return this.insurMmField;
            }
            set {
                this.insurMmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool insurMmSpecified {
            get {
                return this.insurMmSpecifiedField;
            }
            set {
                this.insurMmSpecifiedField = value;
            }
        }
        
        public int notInsurYy {
            get {
                return this.notInsurYyField;
            }
            set {
                this.notInsurYyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notInsurYySpecified {
            get {
                return this.notInsurYySpecifiedField;
            }
            set {
                this.notInsurYySpecifiedField = value;
            }
        }
        
        public int notInsurMm {
            get {
                return this.notInsurMmField;
            }
            set {
                this.notInsurMmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool notInsurMmSpecified {
            get {
                return this.notInsurMmSpecifiedField;
            }
            set {
                this.notInsurMmSpecifiedField = value;
            }
        }
        
        public string calcCondition1 {
            get {
                return this.calcCondition1Field;
            }
            set {
                this.calcCondition1Field = value;
            }
        }
        
        public string calcCondition2 {
            get {
                return this.calcCondition2Field;
            }
            set {
                this.calcCondition2Field = value;
            }
        }
        
        public string calcCondition3 {
            get {
                return this.calcCondition3Field;
            }
            set {
                this.calcCondition3Field = value;
            }
        }
        
        public string calcCondition4 {
            get {
                return this.calcCondition4Field;
            }
            set {
                this.calcCondition4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime form1Dt {
            get {
                return this.form1DtField;
            }
            set {
                this.form1DtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool form1DtSpecified {
            get {
                return this.form1DtSpecifiedField;
            }
            set {
                this.form1DtSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime returnDateEmpl {
            get {
                return this.returnDateEmplField;
            }
            set {
                this.returnDateEmplField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnDateEmplSpecified {
            get {
                return this.returnDateEmplSpecifiedField;
            }
            set {
                this.returnDateEmplSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime dt1Ln {
            get {
                return this.dt1LnField;
            }
            set {
                this.dt1LnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dt1LnSpecified {
            get {
                return this.dt1LnSpecifiedField;
            }
            set {
                this.dt1LnSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime dt2Ln {
            get {
                return this.dt2LnField;
            }
            set {
                this.dt2LnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dt2LnSpecified {
            get {
                return this.dt2LnSpecifiedField;
            }
            set {
                this.dt2LnSpecifiedField = value;
            }
        }
        
        public double emplPayment {
            get {
                return this.emplPaymentField;
            }
            set {
                this.emplPaymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool emplPaymentSpecified {
            get {
                return this.emplPaymentSpecifiedField;
            }
            set {
                this.emplPaymentSpecifiedField = value;
            }
        }
        
        public double pribevioPayment {
            get {
                return this.pribevioPaymentField;
            }
            set {
                this.pribevioPaymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pribevioPaymentSpecified {
            get {
                return this.pribevioPaymentSpecifiedField;
            }
            set {
                this.pribevioPaymentSpecifiedField = value;
            }
        }
        
        public double payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paymentSpecified {
            get {
                return this.paymentSpecifiedField;
            }
            set {
                this.paymentSpecifiedField = value;
            }
        }
        
        public string innPerson {
            get {
                return this.innPersonField;
            }
            set {
                this.innPersonField = value;
            }
        }
        
        public string correctionReason {
            get {
                return this.correctionReasonField;
            }
            set {
                this.correctionReasonField = value;
            }
        }
        
        public string correctionNote {
            get {
                return this.correctionNoteField;
            }
            set {
                this.correctionNoteField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.pribevio.ru/integration/types/eln/ins/v01")]
    public partial class ResponseRowServFullData {
        
        private string surnameField;
        
        private string nameField;
        
        private string patronymicField;
        
        private string servRelationCodeField;
        
        private int servAgeField;
        
        private bool servAgeSpecifiedField;
        
        private int servMmField;
        
        private bool servMmSpecifiedField;
        
        public string surname {
            get {
                return this.surnameField;
            }
            set {
                this.surnameField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string patronymic {
            get {
                return this.patronymicField;
            }
            set {
                this.patronymicField = value;
            }
        }
        
        public string servRelationCode {
            get {
                return this.servRelationCodeField;
            }
            set {
                this.servRelationCodeField = value;
            }
        }
        
        public int servAge {
            get {
                return this.servAgeField;
            }
            set {
                this.servAgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool servAgeSpecified {
            get {
                return this.servAgeSpecifiedField;
            }
            set {
                this.servAgeSpecifiedField = value;
            }
        }
        
        public int servMm {
            get {
                return this.servMmField;
            }
            set {
                this.servMmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool servMmSpecified {
            get {
                return this.servMmSpecifiedField;
            }
            set {
                this.servMmSpecifiedField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/v01")]
    public partial class TreatFullPeriod {
        
        private string treatChairmanRoleField;
        
        private string treatChairmanField;
        
        private TreatPeriod treatPeriodField;
        
        public string treatChairmanRole {
            get {
                return this.treatChairmanRoleField;
            }
            set {
                this.treatChairmanRoleField = value;
            }
        }
        
        public string treatChairman {
            get {
                return this.treatChairmanField;
            }
            set {
                this.treatChairmanField = value;
            }
        }
        
        public TreatPeriod treatPeriod {
            get {
                return this.treatPeriodField;
            }
            set {
                this.treatPeriodField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/v01")]
    public partial class LnResult {
        
        private string mseResultField;
        
        private System.DateTime otherStateDtField;
        
        private bool otherStateDtSpecifiedField;
        
        private System.DateTime returnDateLpuField;
        
        private bool returnDateLpuSpecifiedField;
        
        private string nextLnCodeField;
        
        public string mseResult {
            get {
                return this.mseResultField;
            }
            set {
                this.mseResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime otherStateDt {
            get {
                return this.otherStateDtField;
            }
            set {
                this.otherStateDtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool otherStateDtSpecified {
            get {
                return this.otherStateDtSpecifiedField;
            }
            set {
                this.otherStateDtSpecifiedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime returnDateLpu {
            get {
                return this.returnDateLpuField;
            }
            set {
                this.returnDateLpuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool returnDateLpuSpecified {
            get {
                return this.returnDateLpuSpecifiedField;
            }
            set {
                this.returnDateLpuSpecifiedField = value;
            }
        }
        
        public string nextLnCode {
            get {
                return this.nextLnCodeField;
            }
            set {
                this.nextLnCodeField = value;
            }
        }
    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.pribevio.ru/integration/types/eln/v01")]
    public partial class HospitalBreachInfo {
        
        private string hospitalBreachCodeField;
        
        private System.DateTime hospitalBreachDtField;
        
        public string hospitalBreachCode {
            get {
                return this.hospitalBreachCodeField;
            }
            set {
                this.hospitalBreachCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime hospitalBreachDt {
            get {
                return this.hospitalBreachDtField;
            }
            set {
                this.hospitalBreachDtField = value;
            }
        }
    }
}
