using System;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_094
{
    /// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
	[System.Xml.Serialization.XmlRootAttribute("F4REPORT", Namespace="http://fz122.pribevio.ru", IsNullable=false)]
	public partial class F4ReportType {
		
		private TitleType tITLEField;
		
		private F4infoType f4INFOField;
		
		private F4CalcType[] f4CALCField;
		
		private F4DogovType[] f4DOGOVField;
		
		/// <remarks/>
		public TitleType TITLE {
			get {
				return this.tITLEField;
			}
			set {
				this.tITLEField = value;
			}
		}
		
		/// <remarks/>
		public F4infoType F4INFO {
			get {
				return this.f4INFOField;
			}
			set {
				this.f4INFOField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("F4CALC")]
		public F4CalcType[] F4CALC {
			get {
				return this.f4CALCField;
			}
			set {
				this.f4CALCField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlElementAttribute("F4DOGOV")]
		public F4DogovType[] F4DOGOV {
			get {
				return this.f4DOGOVField;
			}
			set {
				this.f4DOGOVField = value;
			}
		}
	}
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
	public partial class TitleType {
		
		private string rEG_NUMField;
		
		private string kPS_NUMField;
		
		private string yEAR_NUMField;
		
		private TitleTypeQUART_NUM qUART_NUMField;
		
		private string numCorrField;
		
		private TitleTypeLIKV lIKVField;
		
		private bool lIKVFieldSpecified;
		
		private string nAMEField;
		
		private string iNNField;
		
		private string kPPField;
		
		private string oGRNField;
		
		private string pHONEField;
		
		private string pOSTCODEField;
		
		private string sUBJECTField;
		
		private string rEGIONField;
		
		private string cITYField;
		
		private string sTREETField;
		
		private string hOUSEField;
		
		private string bUILDINGField;
		
		private string fLATField;
		
		private string oKVEDField;
		
		private string t1R1C1Field;
		
		private string t1R1C2Field;
		
		private string t1R4C2Field;
		
		private string t1R6C2Field;
		
		private TitleTypeUpoln upolnField;
		
		private bool upolnFieldSpecified;
		
		private string cEOField;
		
		private System.DateTime cRE_DATEField;
		
		private bool cRE_DATEFieldSpecified;
		
		private TitleTypeBO_IF bO_IFField;
		
		private bool bO_IFFieldSpecified;
		
		private string upolnDocField;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string REG_NUM {
			get {
				return this.rEG_NUMField;
			}
			set {
				this.rEG_NUMField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string KPS_NUM {
			get {
				return this.kPS_NUMField;
			}
			set {
				this.kPS_NUMField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="gYear")]
		public string YEAR_NUM {
			get {
				return this.yEAR_NUMField;
			}
			set {
				this.yEAR_NUMField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TitleTypeQUART_NUM QUART_NUM {
			get {
				return this.qUART_NUMField;
			}
			set {
				this.qUART_NUMField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string NumCorr {
			get {
				return this.numCorrField;
			}
			set {
				this.numCorrField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TitleTypeLIKV LIKV {
			get {
				return this.lIKVField;
			}
			set {
				this.lIKVField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool LIKVSpecified {
			get {
				return this.lIKVFieldSpecified;
			}
			set {
				this.lIKVFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string NAME {
			get {
				return this.nAMEField;
			}
			set {
				this.nAMEField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string INN {
			get {
				return this.iNNField;
			}
			set {
				this.iNNField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string KPP {
			get {
				return this.kPPField;
			}
			set {
				this.kPPField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string OGRN {
			get {
				return this.oGRNField;
			}
			set {
				this.oGRNField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string PHONE {
			get {
				return this.pHONEField;
			}
			set {
				this.pHONEField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string POSTCODE {
			get {
				return this.pOSTCODEField;
			}
			set {
				this.pOSTCODEField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string SUBJECT {
			get {
				return this.sUBJECTField;
			}
			set {
				this.sUBJECTField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string REGION {
			get {
				return this.rEGIONField;
			}
			set {
				this.rEGIONField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CITY {
			get {
				return this.cITYField;
			}
			set {
				this.cITYField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string STREET {
			get {
				return this.sTREETField;
			}
			set {
				this.sTREETField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string HOUSE {
			get {
				return this.hOUSEField;
			}
			set {
				this.hOUSEField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string BUILDING {
			get {
				return this.bUILDINGField;
			}
			set {
				this.bUILDINGField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string FLAT {
			get {
				return this.fLATField;
			}
			set {
				this.fLATField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string OKVED {
			get {
				return this.oKVEDField;
			}
			set {
				this.oKVEDField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string T1R1C1 {
			get {
				return this.t1R1C1Field;
			}
			set {
				this.t1R1C1Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string T1R1C2 {
			get {
				return this.t1R1C2Field;
			}
			set {
				this.t1R1C2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string T1R4C2 {
			get {
				return this.t1R4C2Field;
			}
			set {
				this.t1R4C2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string T1R6C2 {
			get {
				return this.t1R6C2Field;
			}
			set {
				this.t1R6C2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TitleTypeUpoln Upoln {
			get {
				return this.upolnField;
			}
			set {
				this.upolnField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool UpolnSpecified {
			get {
				return this.upolnFieldSpecified;
			}
			set {
				this.upolnFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string CEO {
			get {
				return this.cEOField;
			}
			set {
				this.cEOField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
		public System.DateTime CRE_DATE {
			get {
				return this.cRE_DATEField;
			}
			set {
				this.cRE_DATEField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool CRE_DATESpecified {
			get {
				return this.cRE_DATEFieldSpecified;
			}
			set {
				this.cRE_DATEFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public TitleTypeBO_IF BO_IF {
			get {
				return this.bO_IFField;
			}
			set {
				this.bO_IFField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool BO_IFSpecified {
			get {
				return this.bO_IFFieldSpecified;
			}
			set {
				this.bO_IFFieldSpecified = value;
			}
		}
		
		/// <remarks/>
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
	
	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fz122.pribevio.ru")]
	public partial class F4DogovType {
		
		private string rEG_NUM_PField;
		
		private string iNNField;
		
		private string kPPField;
		
		private string oKVED_PField;
		
		private string wRK_PField;
		
		private string wRKINV_PField;
		
		private decimal fOT_PField;
		
		private bool fOT_PFieldSpecified;
		
		private decimal fOTINV_PField;
		
		private bool fOTINV_PFieldSpecified;
		
		private decimal c1Field;
		
		private bool c1FieldSpecified;
		
		private decimal i1Field;
		
		private bool i1FieldSpecified;
		
		private decimal c2Field;
		
		private bool c2FieldSpecified;
		
		private decimal i2Field;
		
		private bool i2FieldSpecified;
		
		private decimal c3Field;
		
		private bool c3FieldSpecified;
		
		private decimal i3Field;
		
		private bool i3FieldSpecified;
		
		private decimal rATE_MIS_PField;
		
		private bool rATE_MIS_PFieldSpecified;
		
		private decimal rATE_DEC_PField;
		
		private bool rATE_DEC_PFieldSpecified;
		
		private decimal rATE_INC_PField;
		
		private bool rATE_INC_PFieldSpecified;
		
		private decimal mIS_ALL_PField;
		
		private bool mIS_ALL_PFieldSpecified;
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string REG_NUM_P {
			get {
				return this.rEG_NUM_PField;
			}
			set {
				this.rEG_NUM_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string INN {
			get {
				return this.iNNField;
			}
			set {
				this.iNNField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string KPP {
			get {
				return this.kPPField;
			}
			set {
				this.kPPField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string OKVED_P {
			get {
				return this.oKVED_PField;
			}
			set {
				this.oKVED_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string WRK_P {
			get {
				return this.wRK_PField;
			}
			set {
				this.wRK_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute(DataType="integer")]
		public string WRKINV_P {
			get {
				return this.wRKINV_PField;
			}
			set {
				this.wRKINV_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal FOT_P {
			get {
				return this.fOT_PField;
			}
			set {
				this.fOT_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FOT_PSpecified {
			get {
				return this.fOT_PFieldSpecified;
			}
			set {
				this.fOT_PFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal FOTINV_P {
			get {
				return this.fOTINV_PField;
			}
			set {
				this.fOTINV_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool FOTINV_PSpecified {
			get {
				return this.fOTINV_PFieldSpecified;
			}
			set {
				this.fOTINV_PFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal C1 {
			get {
				return this.c1Field;
			}
			set {
				this.c1Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool C1Specified {
			get {
				return this.c1FieldSpecified;
			}
			set {
				this.c1FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal I1 {
			get {
				return this.i1Field;
			}
			set {
				this.i1Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool I1Specified {
			get {
				return this.i1FieldSpecified;
			}
			set {
				this.i1FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal C2 {
			get {
				return this.c2Field;
			}
			set {
				this.c2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool C2Specified {
			get {
				return this.c2FieldSpecified;
			}
			set {
				this.c2FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal I2 {
			get {
				return this.i2Field;
			}
			set {
				this.i2Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool I2Specified {
			get {
				return this.i2FieldSpecified;
			}
			set {
				this.i2FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal C3 {
			get {
				return this.c3Field;
			}
			set {
				this.c3Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool C3Specified {
			get {
				return this.c3FieldSpecified;
			}
			set {
				this.c3FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal I3 {
			get {
				return this.i3Field;
			}
			set {
				this.i3Field = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool I3Specified {
			get {
				return this.i3FieldSpecified;
			}
			set {
				this.i3FieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal RATE_MIS_P {
			get {
				return this.rATE_MIS_PField;
			}
			set {
				this.rATE_MIS_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RATE_MIS_PSpecified {
			get {
				return this.rATE_MIS_PFieldSpecified;
			}
			set {
				this.rATE_MIS_PFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal RATE_DEC_P {
			get {
				return this.rATE_DEC_PField;
			}
			set {
				this.rATE_DEC_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RATE_DEC_PSpecified {
			get {
				return this.rATE_DEC_PFieldSpecified;
			}
			set {
				this.rATE_DEC_PFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal RATE_INC_P {
			get {
				return this.rATE_INC_PField;
			}
			set {
				this.rATE_INC_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool RATE_INC_PSpecified {
			get {
				return this.rATE_INC_PFieldSpecified;
			}
			set {
				this.rATE_INC_PFieldSpecified = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal MIS_ALL_P {
			get {
				return this.mIS_ALL_PField;
			}
			set {
				this.mIS_ALL_PField = value;
			}
		}
		
		/// <remarks/>
		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool MIS_ALL_PSpecified {
			get {
				return this.mIS_ALL_PFieldSpecified;
			}
			set {
				this.mIS_ALL_PFieldSpecified = value;
			}
		}
	}

	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
	public enum TitleTypeQUART_NUM {

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("3")]
		Item3,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("6")]
		Item6,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("9")]
		Item9,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("12")]
		Item12,
	}


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
	public enum TitleTypeLIKV {

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("0")]
		Item0,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		Item1,
	}


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
	public enum TitleTypeUpoln {

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		Item1,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("2")]
		Item2,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("3")]
		Item3,
	}


	/// <remarks/>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fz122.pribevio.ru")]
	public enum TitleTypeBO_IF {

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("1")]
		Item1,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("2")]
		Item2,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("3")]
		Item3,

		/// <remarks/>
		[System.Xml.Serialization.XmlEnumAttribute("4")]
		Item4,
	}
}
