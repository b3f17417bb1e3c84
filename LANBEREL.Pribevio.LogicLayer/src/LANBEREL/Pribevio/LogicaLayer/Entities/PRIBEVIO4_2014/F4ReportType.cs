namespace LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2014
{
    using LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013;
    using TitleTypeUpoln = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2012.TitleTypeUpoln;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlRootAttribute("F4REPORT", Namespace="", IsNullable=false)]
    public class F4ReportType
    {
        private TitleType tITLEField;

        private F4inf1Type f4INF1Field;

        private F4infoType f4INFOField;

        private F4decodeType[] f4DECODEField;

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public TitleType TITLE
        {
            get
            {
                return this.tITLEField;
            }
            set
            {
                this.tITLEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public F4inf1Type F4INF1
        {
            get
            {
                return this.f4INF1Field;
            }
            set
            {
                this.f4INF1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public F4infoType F4INFO
        {
            get
            {
                return this.f4INFOField;
            }
            set
            {
                this.f4INFOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("F4DECODE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public F4decodeType[] F4DECODE
        {
            get
            {
                return this.f4DECODEField;
            }
            set
            {
                this.f4DECODEField = value;
            }
        }

        public static F4ReportType Create(System.IO.Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(F4ReportType));
            var settings = new System.Xml.XmlReaderSettings { XmlResolver = null };
            using (var reader = System.Xml.XmlReader.Create(declarationContent, settings))
            {
                return (F4ReportType)serializer.Deserialize(reader);
            }
        }

        public class ТитульныйЛистТип
        {
            private readonly TitleType _title;

            public ТитульныйЛистТип(TitleType title)
            {
                _title = title;
            }

            public int Численность_работников { get { return System.Xml.XmlConvert.ToInt32(_title.T1R1C2); } }
        }

        public ТитульныйЛистТип ТитульныйЛист { get { return TITLE.With(x => new ТитульныйЛистТип(x));} }

        public class Раздел1Тип
        {
            private readonly F4inf1Type _f4inf1Type;

            public Раздел1Тип(F4inf1Type f4inf1Type)
            {
                _f4inf1Type = f4inf1Type;
            }

            public class Таблица1Тип
            {
                private readonly F4inf1Type _f4inf1Type;

                public Таблица1Тип(F4inf1Type f4inf1Type)
                {
                    _f4inf1Type = f4inf1Type;
                }

                public class Строка1Тип
                {
                    private readonly F4inf1Type _f4inf1Type;

                    public Строка1Тип(F4inf1Type f4inf1Type)
                    {
                        _f4inf1Type = f4inf1Type;
                    }

                    public double Графа3 { get { return System.Convert.ToDouble(_f4inf1Type.S2R1); } }
                }

                public Строка1Тип Строка1 { get { return _f4inf1Type.With(x => new Строка1Тип(x)); } }

                public class Строка2Тип
                {
                    private readonly F4inf1Type _f4inf1Type;

                    public Строка2Тип(F4inf1Type f4inf1Type)
                    {
                        _f4inf1Type = f4inf1Type;
                    }

                    public class Графа3Тип
                    {
                        private F4inf1Type _f4inf1Type;

                        public Графа3Тип(F4inf1Type f4inf1Type)
                        {
                            _f4inf1Type = f4inf1Type;
                        }

                        public double За_последние_три_месяца_отчетного_периода
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.Ch1 + _f4inf1Type.Ch2 + _f4inf1Type.Ch3); }
                        }

                        public double Начислено_к_уплате_страховых_взносов
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.S2R3) + За_последние_три_месяца_отчетного_периода; }
                        }
                    }

                    public Графа3Тип Графа3 { get { return _f4inf1Type.With(x => new Графа3Тип(x)); } }
                }

                public Строка2Тип Строка2 { get { return _f4inf1Type.With(x => new Строка2Тип(x)); } }

                public class Строка15Тип
                {
                    private F4inf1Type _f4inf1Type;

                    public Строка15Тип(F4inf1Type f4inf1Type)
                    {
                        _f4inf1Type = f4inf1Type;
                    }

                    public class Графа3Тип
                    {
                        private F4inf1Type _f4inf1Type;

                        public Графа3Тип(F4inf1Type f4inf1Type)
                        {
                            _f4inf1Type = f4inf1Type;
                        }

                        public double За_последние_три_месяца_отчетного_периода
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.Re1 + _f4inf1Type.Re2 + _f4inf1Type.Re3); }
                        }

                        public double Расходы_на_цели_обязательного_страхования
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.S2R21) + За_последние_три_месяца_отчетного_периода; }
                        }
                    }

                    public Графа3Тип Графа3 { get { return _f4inf1Type.With(x => new Графа3Тип(x)); } }
                }

                public Строка15Тип Строка15 { get { return _f4inf1Type.With(x => new Строка15Тип(x));} }
            }

            public Таблица1Тип Таблица1 { get { return _f4inf1Type.With(x => new Таблица1Тип(x)); } }

            public class Таблица3Тип
            {
                private F4inf1Type _f4inf1Type;

                public Таблица3Тип(F4inf1Type f4inf1Type)
                {
                    _f4inf1Type = f4inf1Type;
                }

                public class Строка1Тип
                {
                    private F4inf1Type _f4inf1Type;

                    public Строка1Тип(F4inf1Type f4inf1Type)
                    {
                        _f4inf1Type = f4inf1Type;
                    }

                    public double Графа3 { get { return System.Convert.ToDouble(_f4inf1Type.S1); } }
                } 

                public Строка1Тип Строка1 { get { return _f4inf1Type.With(x => new Строка1Тип(x)); } }

                public class Строка2Тип
                {
                    private F4inf1Type _f4inf1Type;

                    public Строка2Тип(F4inf1Type f4inf1Type)
                    {
                        _f4inf1Type = f4inf1Type;
                    }

                    public double Графа3 { get { return System.Convert.ToDouble(_f4inf1Type.S2); } }
                } 

                public Строка2Тип Строка2 { get { return _f4inf1Type.With(x => new Строка2Тип(x)); } }
            }

            public Таблица3Тип Таблица3 { get { return _f4inf1Type.With(x => new Таблица3Тип(x)); } }
        }

        public Раздел1Тип Раздел1 { get { return F4INF1.With(x => new Раздел1Тип(x));} }

        public class Раздел2Тип
        {
            private readonly F4infoType _f4infoType;

            public Раздел2Тип(F4infoType f4infoType)
            {
                _f4infoType = f4infoType;
            }

            public class Таблица7Тип
            {
                private readonly F4infoType _f4infoType;

                public Таблица7Тип(F4infoType f4infoType)
                {
                    _f4infoType = f4infoType;
                }

                public class Строка2Тип
                {
                    private readonly F4infoType _f4inf1Type;

                    public Строка2Тип(F4infoType f4infoType)
                    {
                        _f4inf1Type = f4infoType;
                    }

                    public class Графа3Тип
                    {
                        private readonly F4infoType _f4inf1Type;

                        public Графа3Тип(F4infoType f4infoType)
                        {
                            _f4inf1Type = f4infoType;
                        }

                        public double За_последние_три_месяца_отчетного_периода
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.T7R5C1 + _f4inf1Type.T7R6C1 + _f4inf1Type.T7R7C1); }
                        }

                        public double Начислено_к_уплате_страховых_взносов
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.T7R3C1) + За_последние_три_месяца_отчетного_периода; }
                        }
                    }

                    public Графа3Тип Графа3 { get { return _f4inf1Type.With(x => new Графа3Тип(x));} }
                }

                public Строка2Тип Строка2 { get { return _f4infoType.With(x => new Строка2Тип(x));} }

                public class Строка15Тип
                {
                    private F4infoType _f4inf1Type;

                    public Строка15Тип(F4infoType f4infoType)
                    {
                        _f4inf1Type = f4infoType;
                    }

                    public class Графа3Тип
                    {
                        private readonly F4infoType _f4inf1Type;

                        public Графа3Тип(F4infoType f4infoType)
                        {
                            _f4inf1Type = f4infoType;
                        }

                        public double За_последние_три_месяца_отчетного_периода
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.T7R23C1 + _f4inf1Type.T7R24C1 + _f4inf1Type.T7R25C1); }
                        }

                        public double Расходы_на_цели_обязательного_страхования
                        {
                            get { return System.Convert.ToDouble(_f4inf1Type.T7R21C1) + За_последние_три_месяца_отчетного_периода; }
                        }
                    }

                    public Графа3Тип Графа3 { get { return _f4inf1Type.With(x => new Графа3Тип(x));} }
                }

                public Строка15Тип Строка15 { get { return _f4infoType.With(x => new Строка15Тип(x));} }
            }

            public Таблица7Тип Таблица7 { get { return _f4infoType.With(x => new Таблица7Тип(x));} }
        }

        public Раздел2Тип Раздел2 { get { return F4INFO.With(x => new Раздел2Тип(x));} }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TitleType {
        
        private string numCorrField;
        
        private string numDotField;
        
        private TaxTypePart1 taxTypeField;
        
        private TaxTypePart2 taxType2Field;
        
        private TaxTypePart3 taxType3Field;
        
        private string t1R1C2Field;
        
        private string t1R2C2Field;
        
        private string t1R4C2Field;
        
        private string t1R6C2Field;
        
        private string rEG_NUMField;
        
        private string kPS_NUMField;
        
        private string dOP_NUMField;
        
        private string iNNField;
        
        private string kPPField;
        
        private string oGRNField;
        
        private string oKOPFField;
        
        private string oKATOField;
        
        private string oKPOField;
        
        private string oKFSField;
        
        private string oKVEDField;
        
        private TitleTypeQUART_NUM qUART_NUMField;
        
        private string yEAR_NUMField;
        
        private string nAMEField;
        
        private System.DateTime cRE_DATEField;
        
        private bool cRE_DATEFieldSpecified;
        
        private string wROField;
        
        private string cEOField;
        
        private string cFOField;
        
        private string aUTHORField;
        
        private string pHONEField;
        
        private string cADDRField;
        
        private string eMAILField;
        
        private TitleTypeLIKV lIKVField;
        
        private bool lIKVFieldSpecified;
        
        private TitleTypeUpoln upolnField;
        
        private bool upolnFieldSpecified;
        
        private string upolnDocField;
        
        public TitleType() {
            this.numDotField = "0";
            this.taxType2Field = TaxTypePart2.Item00;
            this.taxType3Field = TaxTypePart3.Item00;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string NumCorr {
            get {
                return this.numCorrField;
            }
            set {
                this.numCorrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        [System.ComponentModel.DefaultValueAttribute("0")]
        public string NumDot {
            get {
                return this.numDotField;
            }
            set {
                this.numDotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TaxTypePart1 TaxType {
            get {
                return this.taxTypeField;
            }
            set {
                this.taxTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TaxTypePart2.Item00)]
        public TaxTypePart2 TaxType2 {
            get {
                return this.taxType2Field;
            }
            set {
                this.taxType2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(TaxTypePart3.Item00)]
        public TaxTypePart3 TaxType3 {
            get {
                return this.taxType3Field;
            }
            set {
                this.taxType3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T1R1C2 {
            get {
                return this.t1R1C2Field;
            }
            set {
                this.t1R1C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T1R2C2 {
            get {
                return this.t1R2C2Field;
            }
            set {
                this.t1R2C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T1R4C2 {
            get {
                return this.t1R4C2Field;
            }
            set {
                this.t1R4C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string T1R6C2 {
            get {
                return this.t1R6C2Field;
            }
            set {
                this.t1R6C2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REG_NUM {
            get {
                return this.rEG_NUMField;
            }
            set {
                this.rEG_NUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string KPS_NUM {
            get {
                return this.kPS_NUMField;
            }
            set {
                this.kPS_NUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string DOP_NUM {
            get {
                return this.dOP_NUMField;
            }
            set {
                this.dOP_NUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string INN {
            get {
                return this.iNNField;
            }
            set {
                this.iNNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string KPP {
            get {
                return this.kPPField;
            }
            set {
                this.kPPField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OGRN {
            get {
                return this.oGRNField;
            }
            set {
                this.oGRNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string OKOPF {
            get {
                return this.oKOPFField;
            }
            set {
                this.oKOPFField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKATO {
            get {
                return this.oKATOField;
            }
            set {
                this.oKATOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKPO {
            get {
                return this.oKPOField;
            }
            set {
                this.oKPOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string OKFS {
            get {
                return this.oKFSField;
            }
            set {
                this.oKFSField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED {
            get {
                return this.oKVEDField;
            }
            set {
                this.oKVEDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeQUART_NUM QUART_NUM {
            get {
                return this.qUART_NUMField;
            }
            set {
                this.qUART_NUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
        public string YEAR_NUM {
            get {
                return this.yEAR_NUMField;
            }
            set {
                this.yEAR_NUMField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
        public System.DateTime CRE_DATE {
            get {
                return this.cRE_DATEField;
            }
            set {
                this.cRE_DATEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CRE_DATESpecified {
            get {
                return this.cRE_DATEFieldSpecified;
            }
            set {
                this.cRE_DATEFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string WRO {
            get {
                return this.wROField;
            }
            set {
                this.wROField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CEO {
            get {
                return this.cEOField;
            }
            set {
                this.cEOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CFO {
            get {
                return this.cFOField;
            }
            set {
                this.cFOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AUTHOR {
            get {
                return this.aUTHORField;
            }
            set {
                this.aUTHORField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PHONE {
            get {
                return this.pHONEField;
            }
            set {
                this.pHONEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string CADDR {
            get {
                return this.cADDRField;
            }
            set {
                this.cADDRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string EMAIL {
            get {
                return this.eMAILField;
            }
            set {
                this.eMAILField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeLIKV LIKV {
            get {
                return this.lIKVField;
            }
            set {
                this.lIKVField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LIKVSpecified {
            get {
                return this.lIKVFieldSpecified;
            }
            set {
                this.lIKVFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TitleTypeUpoln Upoln {
            get {
                return this.upolnField;
            }
            set {
                this.upolnField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpolnSpecified {
            get {
                return this.upolnFieldSpecified;
            }
            set {
                this.upolnFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string UpolnDoc {
            get {
                return this.upolnDocField;
            }
            set {
                this.upolnDocField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class F4decodeType
    {
        private string oKVEDField;

        private string iD_RISCField;

        private decimal rATE_MISField;

        private string rATE_DECField;

        private string rATE_INCField;

        private decimal fOTField;

        private bool fOTFieldSpecified;

        private decimal c1Field;

        private bool c1FieldSpecified;

        private decimal c2Field;

        private bool c2FieldSpecified;

        private decimal c3Field;

        private bool c3FieldSpecified;

        private decimal fOTINVField;

        private bool fOTINVFieldSpecified;

        private decimal i1Field;

        private bool i1FieldSpecified;

        private decimal i2Field;

        private bool i2FieldSpecified;

        private decimal i3Field;

        private bool i3FieldSpecified;

        private decimal ncField;

        private bool ncFieldSpecified;

        private decimal rECKONField;

        private bool rECKONFieldSpecified;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OKVED
        {
            get
            {
                return this.oKVEDField;
            }
            set
            {
                this.oKVEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string ID_RISC
        {
            get
            {
                return this.iD_RISCField;
            }
            set
            {
                this.iD_RISCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RATE_MIS
        {
            get
            {
                return this.rATE_MISField;
            }
            set
            {
                this.rATE_MISField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_DEC
        {
            get
            {
                return this.rATE_DECField;
            }
            set
            {
                this.rATE_DECField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
        public string RATE_INC
        {
            get
            {
                return this.rATE_INCField;
            }
            set
            {
                this.rATE_INCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOT
        {
            get
            {
                return this.fOTField;
            }
            set
            {
                this.fOTField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTSpecified
        {
            get
            {
                return this.fOTFieldSpecified;
            }
            set
            {
                this.fOTFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C1
        {
            get
            {
                return this.c1Field;
            }
            set
            {
                this.c1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C1Specified
        {
            get
            {
                return this.c1FieldSpecified;
            }
            set
            {
                this.c1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C2
        {
            get
            {
                return this.c2Field;
            }
            set
            {
                this.c2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C2Specified
        {
            get
            {
                return this.c2FieldSpecified;
            }
            set
            {
                this.c2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal C3
        {
            get
            {
                return this.c3Field;
            }
            set
            {
                this.c3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified
        {
            get
            {
                return this.c3FieldSpecified;
            }
            set
            {
                this.c3FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FOTINV
        {
            get
            {
                return this.fOTINVField;
            }
            set
            {
                this.fOTINVField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FOTINVSpecified
        {
            get
            {
                return this.fOTINVFieldSpecified;
            }
            set
            {
                this.fOTINVFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I1
        {
            get
            {
                return this.i1Field;
            }
            set
            {
                this.i1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I1Specified
        {
            get
            {
                return this.i1FieldSpecified;
            }
            set
            {
                this.i1FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I2
        {
            get
            {
                return this.i2Field;
            }
            set
            {
                this.i2Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I2Specified
        {
            get
            {
                return this.i2FieldSpecified;
            }
            set
            {
                this.i2FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal I3
        {
            get
            {
                return this.i3Field;
            }
            set
            {
                this.i3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool I3Specified
        {
            get
            {
                return this.i3FieldSpecified;
            }
            set
            {
                this.i3FieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal NC
        {
            get
            {
                return this.ncField;
            }
            set
            {
                this.ncField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NCSpecified
        {
            get
            {
                return this.ncFieldSpecified;
            }
            set
            {
                this.ncFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal RECKON
        {
            get
            {
                return this.rECKONField;
            }
            set
            {
                this.rECKONField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RECKONSpecified
        {
            get
            {
                return this.rECKONFieldSpecified;
            }
            set
            {
                this.rECKONFieldSpecified = value;
            }
        }
    }
}
