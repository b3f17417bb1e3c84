/*
 * Loads form descriptions from an XML resource embedded in this assembly and turns each entry into
 * an IFormInfo. InitReader first reads the DefaultConfiguration element and keeps its name-creator
 * type name and check strategy, which FillEditorParams falls back to when an entry's editor leaves
 * them out. MoveToEntity and MoveToInfoEntity skip ahead to the next form or ReportingInfo
 * element. GetSingleFormInfo and GetSingleReportingInfo then deserialize the element under the
 * reader. Form entries look up their reporting info in _reportingInfosCache by identifier, and
 * their includes are built from the parent entry so they can copy its settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using LANBEREL.TalmetraCheck;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility;
using LANBEREL.Utility.Log;
using LANBEREL.Utility.Extensions;
using LANBEREL.TalmetraCore.Enums;
using LANBEREL.FormInfrastructure;
using LANBEREL.Tax.FormInfrastructure.Forms.Configuration;
using LANBEREL.Tax.FormInfrastructure.Forms.Entities;
using LANBEREL.Tax.FormInfrastructure.NameCreators;
using DefaultConfiguration = LANBEREL.Tax.FormInfrastructure.Forms.Configuration.DefaultConfiguration;
using SchemasSchemaNonCreate = LANBEREL.Tax.FormInfrastructure.Forms.Configuration.SchemasSchemaNonCreate;
using HtmlSchemaNonCreate = LANBEREL.Tax.FormInfrastructure.Forms.Configuration.HtmlSchemaNonCreate;

namespace LANBEREL.Tax.FormInfrastructure.Forms
{
	public class InfoFactory:
		FormInfoRepositoryXml<IFormInfo, ITaxReportingInfo>,
		IFactorySchemaInfo
	{		
		private string _defaultNameCreator;
		private CheckStrategyType _defaultCheckStrategy;

		public InfoFactory()
			:base()
		{
		}

		protected override Stream FormInfoXmlStream
		{
			// The resource name comes from application settings, and GetManifestResourceStream
			// returns null when no resource has that name.
			get { 
				return 
					GetType()
					.Assembly
					.GetManifestResourceStream(
						Properties.Settings.Default.SchemasResource);
			}
		}

		protected override IFormInfo GetSingleFormInfo(XmlReader reader)
		{
			XmlSerializer serializer;
			// The element name found by MoveToEntity chooses the serializer type. Any name not
			// matched below, including SchemaNonCreate, falls through to SchemasSchemaNonCreate.
			if (reader.Name == "Schema")
			{
				serializer = new XmlSerializer(typeof(SchemasSchema));
				var schema = (SchemasSchema)serializer.Deserialize(reader);
				FillEditorParams(schema);
				// Only Schema and HtmlSchema entries are marked as creatable by the user, and only
				// they carry a ReportingInfo identifier to look up.
				schema.SetCanCreateByUser(true);

				var rInfo =
					_reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);

				// With no matching reporting info, KND stays unset and the title comes from the
				// dictionary lookup by KND and version.
				if (rInfo != null)
				{ 
					schema.SetReportingInfo(rInfo);
					schema.SetKnd(rInfo.Knd);
				}

				// Includes copy the parent's reporting info when they are built, so they are built
				// after SetReportingInfo.
				if (schema.Includs.IsNotNull())
				{
					schema.SetIncluds(
						SetIncluds(schema.Includs, schema));
				}

				return schema;
			}
			
			if (reader.Name == "HtmlSchema")
			{
				serializer = new XmlSerializer(typeof(HtmlSchema));
				var schema = (HtmlSchema)serializer.Deserialize(reader);
				FillEditorParams(schema);				
				schema.SetCanCreateByUser(true);

				var rInfo =
					_reportingInfosCache.FirstOrDefault(i => i.Identifier == schema.ReportingInfo);

				if (rInfo != null)
				{
					schema.SetReportingInfo(rInfo);
					schema.SetKnd(rInfo.Knd);
				}

				if (schema.Includs.IsNotNull())
				{
					schema.SetIncluds(
						SetIncluds(schema.Includs, schema));
				}
				return schema;
			}

			if (reader.Name == "HtmlSchemaNonCreate")
			{
				serializer = new XmlSerializer(typeof(HtmlSchemaNonCreate));
				var schema = (HtmlSchemaNonCreate)serializer.Deserialize(reader);				
				// Non-create entries carry KND as their own XML attribute. The derived KND
				// property hides the base one, so this copies the attribute into the value that
				// IFormInfo exposes.
				schema.SetKnd(schema.KND);
				schema.SetCanCreateByUser(false);
				FillEditorParams(schema);

				if (schema.Includs.IsNotNull())
				{
					schema.SetIncluds(
						SetIncluds(schema.Includs, schema));
				}
				return schema;
			}

			serializer = new XmlSerializer(typeof(SchemasSchemaNonCreate));
			var schemaNonCreate = (SchemasSchemaNonCreate)serializer.Deserialize(reader);
			schemaNonCreate.SetKnd(schemaNonCreate.KND);
			schemaNonCreate.SetCanCreateByUser(false);
			FillEditorParams(schemaNonCreate);
			if (schemaNonCreate.Includs.IsNotNull())
			{
				schemaNonCreate.SetIncluds(
					SetIncluds(schemaNonCreate.Includs, schemaNonCreate));
			}
			return schemaNonCreate;
		}

		private IEnumerable<IFormInfo> SetIncluds(IncludeType include, IFormInfo parentSchema)
		{
			// Include entries become XamlIncludeDocument items first, then HtmlInclude entries
			// become HtmlIncludeDocument items, each in document order. When neither list is
			// present, the result is empty.
			ICollection<IFormInfo> inc = new List<IFormInfo>();
			if (include.Include != null)
			{
				foreach (IncludeTypeInclude i in include.Include)
				{
					IFormNameCreator nameCreator = null;
					// Each include gets its own name-creator instance, taken from the include's
					// editor or from the configured default.
					if (!String.IsNullOrEmpty(i.Editor.NameCreator))
					{
						nameCreator = ActivateNameCreator(i.Editor.NameCreator);
					}
					else
					{
						nameCreator = ActivateNameCreator(_defaultNameCreator);
					}
					inc.Add(new XamlIncludeDocument(nameCreator, i.Label, i.Schema, i.Form, i.Key, i.KND, i.Version, parentSchema));
				}
			}

			if (include.HtmlInclude != null)
			{
				foreach (IncludeTypeHtmlInclude i in include.HtmlInclude)
				{
					IFormNameCreator nameCreator = null;
					if (!String.IsNullOrEmpty(i.Editor.NameCreator))
					{
						nameCreator = ActivateNameCreator(i.Editor.NameCreator);
					}
					else
					{
						nameCreator = ActivateNameCreator(_defaultNameCreator);
					}
					inc.Add(new HtmlIncludeDocument(nameCreator, i.Label, i.Schema, i.HtmlName, i.Key, i.KND, i.Version,parentSchema));
				}
			}
						
			return inc;
		}				

		protected override bool MoveToEntity(System.Xml.XmlReader reader)
		{
			// Skips text, end tags and other elements until it reaches one of the four form entry
			// names, and returns false only at the end of the input.
			while (!reader.EOF && 
				(reader.NodeType != XmlNodeType.Element ||
				(
					(reader.Name != "Schema") && 
					(reader.Name != "SchemaNonCreate") &&
					(reader.Name != "HtmlSchema") && 
					(reader.Name != "HtmlSchemaNonCreate")
				)
				))
			{
				reader.Read();
			}
			if (!reader.EOF)
			{
				return true;
			}
			return false;
		}

		protected override bool MoveToInfoEntity(System.Xml.XmlReader reader)
		{
			while (!reader.EOF &&
				(reader.NodeType != XmlNodeType.Element ||
				(
					(reader.Name != "ReportingInfo")
				)
				))
			{
				reader.Read();
			}
			if (!reader.EOF)
			{
				return true;
			}
			return false;
		}

		protected override void InitReader(System.Xml.XmlReader reader)
		{
			base.InitReader(reader);

			// Elements before DefaultConfiguration are skipped. The defaults must be read here
			// because FillEditorParams and SetIncluds use them for every entry.
			while (!reader.EOF &&
				(reader.Name != "DefaultConfiguration"))
			{
					reader.Read();
			}
			var serializer = new XmlSerializer(typeof(DefaultConfiguration));
			var defConfig = (DefaultConfiguration)serializer.Deserialize(reader);
			_defaultCheckStrategy = defConfig.CheckStrategy;
			_defaultNameCreator = defConfig.NameCreator;
		}

		private IFormNameCreator ActivateNameCreator(string typeName)
		{ 
			// CreateInstance looks up typeName in the assembly that holds TaxNameCreator and needs
			// a public parameterless constructor. Unwrap turns the returned handle into the
			// object, and the cast throws if the object does not implement IFormNameCreator.
			return (IFormNameCreator)
			Activator.CreateInstance(
					typeof(TaxNameCreator).Assembly.FullName,
					typeName).Unwrap();
		}

		/// <summary>
		/// A null Editor, an unspecified TalmetraStrategy or an empty NameCreator each falls back to the
		/// defaults read in InitReader.
		/// </summary>
		private void FillEditorParams(SchemasBase schema)
		{
			var editor = schema.Editor;
			if (editor.IsNotNull())
			{
				// Only the Specified flag decides, so a TalmetraStrategy value present without
				// that flag is ignored.
				if (editor.TalmetraStrategySpecified)
				{
					schema.SetCheckStrategy(editor.TalmetraStrategy);
				}
				else
				{
					schema.SetCheckStrategy(_defaultCheckStrategy);
				}
				if (!String.IsNullOrEmpty(editor.NameCreator))
				{
					schema.SetNameCreator(ActivateNameCreator(editor.NameCreator));
				}
				else
				{
					schema.SetNameCreator(ActivateNameCreator(_defaultNameCreator));
				}
			}
			else
			{
				schema.SetCheckStrategy(_defaultCheckStrategy);
				schema.SetNameCreator(ActivateNameCreator(_defaultNameCreator));
			}
		}

		protected override ITaxReportingInfo GetSingleReportingInfo(System.Xml.XmlReader reader)
		{
			// GetSingleFormInfo finds a reporting info only if it is already in
			// _reportingInfosCache when the form entry is read. The taxpayer types, tax systems
			// and other taxes are converted and stored back on the info before it is returned.
			var serializer = new XmlSerializer(typeof(ReportingInfo));
			var info = (ReportingInfo)serializer.Deserialize(reader);
			info.SetTaxTypes(GetTypes(info.TaxpayerTypes));
			info.SetTaxSystems(GetSystems(info.TaxSystems));
			info.SetOtherTaxes(GetOtherTaxes(info.OtherTaxes));
			return info;

		}

	}
}
