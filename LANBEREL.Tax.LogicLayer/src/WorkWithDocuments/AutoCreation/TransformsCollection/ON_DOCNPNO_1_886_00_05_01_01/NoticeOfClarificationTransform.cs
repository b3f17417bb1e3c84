/*
 * Fills a notice object's document block from the XML of a source document: the name of the
 * processed file, the sender and the recipient tax authority's code. TransformObject reads the
 * source stream from the environment and loads it once into an XElement tree. It copies values
 * from the first matching elements into the entity it was given, then returns that entity. Lookups
 * use element names with no namespace, so only unqualified elements in the source match.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_DOCNPNO_1_886_00_05_01_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_DOCNPNO_1_886_00_05_01_01
{
	public class NoticeOfClarificationTransform : ObjectiveDocumentTransform<Файл>
	{
		private ISearchParamEngineService _searchSvc;

		public NoticeOfClarificationTransform(IAutoCreationEnvironment env)
			: base(env)
		{
			_searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
		}

		protected override Файл TransformObject(Файл entityObject)
		{
			using (var xmlReader = XmlReader.Create(_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream))
			{
				var xdoc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);

				// Item is created only when empty, and an existing Item of another type would make
				// the cast below throw InvalidCastException.
				if (entityObject.Документ.Item == null)
				{
					entityObject.Документ.Item = new ФайлДокументДокПредстНО();
				}

				var predstTypeItem = (ФайлДокументДокПредстНО)entityObject.Документ.Item;

				// Descendants searches the whole tree below the root, and only the first match in
				// document order is used.
				var sourceFileElement = xdoc.Descendants(XName.Get("ИмяОбрабФайла")).FirstOrDefault();
				if (sourceFileElement.IsNotNull())
				{
					predstTypeItem.Item = sourceFileElement.Value;
				}

				var docElement = xdoc.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
				if (docElement.IsNotNull())
				{
					// Whenever СвОтпр exists, the sender is reset to an empty ОтпрПолТип, which
					// stays as it is when neither sender kind is found.
					entityObject.Документ.СвОтпрДок = new ОтпрПолТип();
					var docInOtpr = docElement.Descendants(XName.Get("ОтпрФЛ")).FirstOrDefault();

					if (docInOtpr.IsNotNull())
					{
						entityObject.Документ.СвОтпрДок = new ОтпрПолТип
						{
							Item = new СвФЛТип
							{
								ИННФЛ = docInOtpr.Attribute(XName.Get("ИННФЛ")).With<XAttribute, string>(a => a.Value),
								ФИО = docInOtpr.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
								{
									Имя = docInOtpr.Element(XName.Get("ФИО")).With<XElement, string>(e => e.Attribute(XName.Get("Имя")).With<XAttribute, string>(a => a.Value)),
									Фамилия = docInOtpr.Element(XName.Get("ФИО")).With<XElement, string>(e => e.Attribute(XName.Get("Фамилия")).With<XAttribute, string>(a => a.Value)),
									Отчество = docInOtpr.Element(XName.Get("ФИО")).With<XElement, string>(e => e.Attribute(XName.Get("Отчество")).With<XAttribute, string>(a => a.Value)),
									
								} : null,
							}
						};
					}

					// Checked after ОтпрФЛ, so when both kinds are present the legal entity
					// overwrites the individual.
					var docInOrg = docElement.Descendants(XName.Get("ОтпрЮЛ")).FirstOrDefault();
					if (docInOrg.IsNotNull())
					{
						entityObject.Документ.СвОтпрДок = new ОтпрПолТип
						{
							Item = new СвЮЛТип
							{
								ИННЮЛ = docInOrg.Attribute(XName.Get("ИННЮЛ")).With<XAttribute, string>(a => a.Value),
								КПП = docInOrg.Attribute(XName.Get("КПП")).With<XAttribute, string>(a => a.Value),
								НаимОрг = docInOrg.Attribute(XName.Get("НаимОрг")).With<XAttribute, string>(a => a.Value)
							}
						};
					}
				}

				// Descendants skips the root itself, so a root element named Документ is not
				// matched here.
				var docElementInfo = xdoc.Descendants(XName.Get("Документ")).FirstOrDefault();
				if (docElementInfo.IsNotNull())
				{
					entityObject.Документ.СвПолДок = new ОтпрПолТип
					{
						Item = new ОтпрПолТипОтпрНО
						{
							КодНО = docElementInfo.Attribute(XName.Get("КодНО")).With<XAttribute, string>(a => a.Value)
						}
					};
				}
			}

			return entityObject;
		}
	}
}
