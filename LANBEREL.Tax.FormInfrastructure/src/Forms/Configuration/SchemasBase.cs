using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.TalmetraCheck;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Repository.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Configuration
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
	[System.SerializableAttribute()]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.forms.example/Schema/tax/configuration")]
	public abstract partial class SchemasBase : IFormInfo
	{
		private IFormNameCreator _nameCreator;
		private CheckStrategyType _checkStrategy;
		private string _knd;
		private IEnumerable<IFormInfo> _includs;
		private IReportingInfo _reportingInfo;
		private bool _canCreatedByUser;
		private IncludeType includsField;
		private EditorType editorField;
		private Restriction[] restrictionField;
		private string[] periodsField;
		private List<TalmetraTranslationType> talmetraTranslationTypesField;
        private string keyField;
		private decimal versionField;
		private bool versionFieldSpecified;
		private System.DateTime startField;
		private System.DateTime endField;
		private bool endFieldSpecified;
		private string schemaField;
		private string descriptionSchemaField;
		private bool isProvisionField;
        private bool isPdfAField;
        

		public abstract string FormResource { get; }

		public void SetNameCreator(IFormNameCreator nameCreator)
		{
			_nameCreator = nameCreator;
		}

		public void SetCheckStrategy(CheckStrategyType strategy)
		{
			_checkStrategy = strategy;
		}

		public void SetKnd(string knd)
		{
			_knd = knd;
		}

		public void SetIncluds(IEnumerable<IFormInfo> includs)
		{
			_includs = includs;
		}

		public void SetReportingInfo(IReportingInfo reportingInfo)
		{
			_reportingInfo = reportingInfo;
		}

		public void SetCanCreateByUser(bool canCreateByUser)
		{
			_canCreatedByUser = canCreateByUser;
		}

		string IFormInfo.Key
		{
			get { return this.Key; }
		}

		public string KND
		{
			get { return _knd; }
		}

		

		decimal? IFormInfo.Version
		{
			get 
			{
				if (this.VersionSpecified)
				{
					return Version;
				}
				return null;
			}
		}

		System.DateTime IFormInfo.Start
		{
			get { return this.Start; }
		}


		DateTime? IFormInfo.End
		{
			get
			{
				if (this.EndSpecified)
				{
					return this.End;
				}
				return null;
			}
		}

		string IFormInfo.SchemaResource
		{
			get { return this.Schema; }
		}

		string IFormInfo.Label
		{
			get { return GetTitle(); }
		}

		IFormNameCreator IFormInfo.NameCreator
		{
			get { return _nameCreator; }
		}

		CheckStrategyType IFormInfo.CheckStrategy
		{
			get { return _checkStrategy; }
		}

		public bool CanCreatedByUser
		{
			get { return _canCreatedByUser; }
		}

		public override string ToString()
		{
			return GetTitle();
		}

		IEnumerable<IFormInfo> IFormInfo.Includs
		{
			get { return _includs ?? Enumerable.Empty<IFormInfo>(); }
		}

		IReportingInfo IFormInfo.ReportingInfo
		{
			get { return _reportingInfo; }
		}

		public IEnumerable<string> PeriodsCodes
		{
			get 
			{
				if (this.Periods == null)
				{
					if (_reportingInfo == null)
					{
						return new List<string>();
					}
					return _reportingInfo.PeriodCodes;
				}
				return this.Periods.ToList();
			}
		}

		bool IFormInfo.IsProvision
		{
			get 
			{
				return IsProvision;
			}
		}

	    bool IFormInfo.IsPdfA
	    {
	        get
	        {
                return IsPdfA;
            }
	    }

	    private string GetTitle()
		{
			if (_reportingInfo == null)
			{
				return GetNameFromDictionary();
			}
			return _reportingInfo.Label;
		}

		private string GetNameFromDictionary()
		{
			return Dictionary.NameByKndAndVersion(_knd, this.Version);
		}
		
		public IncludeType Includs 
		{
			get { return includsField; }
			set { includsField = value; }
		}


		public EditorType Editor 
		{
			get { return editorField; }
			set { editorField = value; }
		}


		[System.Xml.Serialization.XmlElementAttribute("Restriction")]
		public Restriction[] Restriction 
		{
			get { return restrictionField; }
			set { restrictionField = value; }
		}


		[System.Xml.Serialization.XmlArrayItemAttribute("Period", IsNullable=false)]
		public string[] Periods 
		{
			get { return periodsField; }
			set { periodsField = value; }
		}

		[System.Xml.Serialization.XmlArrayItemAttribute("TalmetraTranslationType", IsNullable = false)]
		public List<TalmetraTranslationType> TalmetraTranslationTypes
		{
			get { return talmetraTranslationTypesField; }
			set { talmetraTranslationTypesField = value; }
		}

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "anyURI")]
		public string Key 
		{
			get { return keyField; }
			set { keyField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public decimal Version 
		{
			get { return versionField; }
			set { versionField = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool VersionSpecified 
		{
			get { return versionFieldSpecified; }
			set { versionFieldSpecified = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
		public System.DateTime Start 
		{
			get { return startField; }
			set { startField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType="date")]
		public System.DateTime End 
		{
			get { return endField; }
			set { endField = value; }
		}

		[System.Xml.Serialization.XmlIgnoreAttribute()]
		public bool EndSpecified 
		{
			get { return endFieldSpecified; }
			set { endFieldSpecified = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
		public string Schema 
		{
			get { return schemaField; }
			set { schemaField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string DescriptionSchema 
		{
			get { return descriptionSchemaField; }
			set { descriptionSchemaField = value; }
		}

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public bool IsProvision 
		{
			get { return isProvisionField; }
			set { isProvisionField = value; }
		}

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool IsPdfA
        {
            get
            {
                return isPdfAField;
            }
            set
            {
                isPdfAField = value;
            }
        }
	}
}
