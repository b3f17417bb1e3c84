/*
 * Describes a form that is included inside a parent form entry, exposed as an IFormInfo value. The
 * constructor takes the include's own name creator, label, resources, key, KND and version. It
 * copies the dates, check strategy, user-creation flag, includes, reporting info, periods and
 * remaining flags from the parent. Afterwards only DescriptionSchema and TalmetraTranslationTypes
 * can be changed, since they are the only properties with public setters. The two subclasses add
 * no behaviour and only mark whether the form resource is a XAML one or an HTML one.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.Repository.Entities;
using LANBEREL.TalmetraCheck;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.FormInfrastructure;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
	public class IncludeDotument : IFormInfo
	{
		public IncludeDotument(
			IFormNameCreator NameCreator,
			string Label,
			string SchemaResource,
			string FormResource,
			string Key,
			string KND,
			decimal? Version,
			IFormInfo parentSchema
			)
		{
			this.NameCreator = NameCreator;
			this.Label = Label;
			this.SchemaResource = SchemaResource;
			this.FormResource = FormResource;
			this.Key = Key;
			this.KND = KND;
			this.Version = Version;

			
			Start = parentSchema.Start;
			End = parentSchema.End;
			CheckStrategy = parentSchema.CheckStrategy;
			CanCreatedByUser = parentSchema.CanCreatedByUser;
			// The parent is read through IFormInfo. When InfoFactory builds includes, the parent's
			// own includes are not set yet, so a SchemasBase parent gives an empty sequence here.
			Includs = parentSchema.Includs;
			ReportingInfo = parentSchema.ReportingInfo;
			PeriodsCodes = parentSchema.PeriodsCodes;
			DescriptionSchema = parentSchema.DescriptionSchema;
			TalmetraTranslationTypes = parentSchema.TalmetraTranslationTypes;
            IsProvision = parentSchema.IsProvision;
            IsPdfA = parentSchema.IsPdfA;
		}

		public IFormNameCreator NameCreator
		{
			get;
			private set;
		}

		public string Label
		{
			get;
			private set;
		}

		public string SchemaResource
		{
			get;
			private set;
		}

		public string FormResource
		{
			get;
			private set;
		}

		public string Key
		{
			get;
			private set;
		}

		public string KND
		{
			get;
			private set;
		}

		public decimal? Version
		{
			get;
			private set;
		}

		public DateTime Start
		{
			get;
			private set;
		}

		public DateTime? End
		{
			get;
			private set;
		}

		public CheckStrategyType CheckStrategy
		{
			get;
			private set;
		}

		public bool CanCreatedByUser
		{
			get;
			private set;
		}

		public IEnumerable<IFormInfo> Includs
		{
			get;
			private set;
		}

		public IReportingInfo ReportingInfo
		{
			get;
			private set;
		}

		public IEnumerable<string> PeriodsCodes
		{
			get;
			private set;
		}

		public string DescriptionSchema { get; set; }
        public List<TalmetraTranslationType> TalmetraTranslationTypes { get; set; }
        public bool IsProvision { get; }
        public bool IsPdfA { get; }
    }

	/// <summary>
	/// InfoFactory builds this for Include entries and passes the entry's Form value as
	/// FormResource.
	/// </summary>
	public class XamlIncludeDocument : IncludeDotument
	{
		public XamlIncludeDocument(
			IFormNameCreator NameCreator,
			string Label,
			string SchemaResource,
			string FormResource,
			string Key,
			string KND,
			decimal? Version,
			IFormInfo parentSchema)
			:base(NameCreator, Label, SchemaResource, FormResource, Key, KND, Version, parentSchema)
		{ 
		}
	}

	/// <summary>
	/// InfoFactory builds this for HtmlInclude entries and passes the entry's HtmlName as
	/// FormResource.
	/// </summary>
	public class HtmlIncludeDocument : IncludeDotument
	{
		public HtmlIncludeDocument(
			IFormNameCreator NameCreator,
			string Label,
			string SchemaResource,
			string FormResource,
			string Key,
			string KND,
			decimal? Version,
			IFormInfo parentSchema)
			:base(NameCreator, Label, SchemaResource, FormResource, Key, KND, Version, parentSchema)
		{ 

		}
	}
}
