/*
 * Rebuilds a registry object from the source XML stream held by the auto-creation environment,
 * filling the passed object in place and returning it. TransformObject collects "Документ"
 * elements found at any depth into ФайлДокумент entries with recipient and agent details. It then
 * copies the root's "СвРекв" attributes and the root's own attributes onto the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.NO_NDFL2_1_399_00_05_05_01_registry;

using LANBEREL.Utility.Extensions;
using LANBEREL.Infrastructure.Interface;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.NO_NDFL2_registry
{
	public class CreateRegistryTransform_5_05 : ObjectiveDocumentTransform<Файл>
	{
		#region Construction

		public CreateRegistryTransform_5_05(IAutoCreationEnvironment env)
			: base(env)
		{
		}

		#endregion

		#region Overrides

		protected override Файл TransformObject(Файл entityObject)
		{
			// The reader is disposed when the using block ends, so all reading of the XML must
			// stay inside it.
			using (var inputStream = XmlReader.Create((_environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as System.IO.Stream)))
			{
				var docXml = XElement.Load(inputStream, LoadOptions.PreserveWhitespace);

				var docsXml = new List<XElement>();
				// Names are built without a namespace, so only elements in no namespace match;
				// "Документ" elements at any depth are collected, not just direct children.
				docsXml = docXml.Descendants(XName.Get("Документ")).ToList();
				// Drops any previous document list before rebuilding it.
				entityObject.Документ = new ФайлДокумент[0];

				var docs = new List<ФайлДокумент>();
				foreach (var docXml1 in docsXml)
				{
					var НДФЛ6 = docXml1.Element(XName.Get("ПолучДох"));
					var ОрганизацияИП = docXml1.Element(XName.Get("СвНА"));

					// A missing attribute gives null through ?. instead of throwing.
					var doc = new ФайлДокумент()
					{
						НомСпр = docXml1.Attribute(XName.Get("НомСпр"))?.Value,
						ДатаДок = docXml1.Attribute(XName.Get("ДатаДок"))?.Value,
						КодНО = docXml1.Attribute(XName.Get("КодНО"))?.Value
					};
					// The recipient block and its nested name are built only when the matching
					// element exists; otherwise the property stays null.
					doc.ПолучДох = НДФЛ6.IsNotNull()
						? new ФайлДокументПолучДох()
						{
							ДатаРожд = НДФЛ6.Attribute(XName.Get("ДатаРожд"))?.Value,
							ФИО = НДФЛ6.Element(XName.Get("ФИО")).IsNotNull()
								? new ФайлДокументПолучДохФИО()
								{
									Имя = НДФЛ6.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
									Фамилия = НДФЛ6.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
									Отчество = НДФЛ6.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
								}
								: null,
						}
						: null;
					// The individual and the organization agent parts are checked separately, so
					// either, both or neither can be filled from the same "СвНА".
					doc.СвНА = ОрганизацияИП.IsNotNull()
						? new ФайлДокументСвНА()
						{
							СвНАФЛ = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).IsNotNull()
								? new ФайлДокументСвНАСвНАФЛ()
								{
									ИННФЛ = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).With(e => e.Attribute(XName.Get("ИННФЛ")).With(a => a.Value)),
									ФИО = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).Element(XName.Get("ФИО")).IsNotNull()
										? new ФайлДокументСвНАСвНАФЛФИО()
										{
											Имя = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
											Фамилия = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
											Отчество = ОрганизацияИП.Element(XName.Get("СвНАФЛ")).Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value)),
										}
										: null,
								}
								: null,
							СвНАЮЛ = ОрганизацияИП.Element(XName.Get("СвНАЮЛ")).IsNotNull()
								? new ФайлДокументСвНАСвНАЮЛ()
								{
									ИННЮЛ = ОрганизацияИП.Element(XName.Get("СвНАЮЛ")).With(e => e.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value)),
									КПП = ОрганизацияИП.Element(XName.Get("СвНАЮЛ")).With(e => e.Attribute(XName.Get("КПП")).With(a => a.Value)),
									НаимОрг = ОрганизацияИП.Element(XName.Get("СвНАЮЛ")).With(e => e.Attribute(XName.Get("НаимОрг")).With(a => a.Value))
								}
								: null,
						}
						: null;
					docs.Add(doc);
				}
				// Replaces the placeholder empty array with documents in source order.
				entityObject.Документ = docs.ToArray();

				// Element looks only among the root's direct children.
				var infoUnit = docXml.Element(XName.Get("СвРекв"));
				entityObject.СвРекв = new ФайлСвРекв()
				{
					ОКТМО = infoUnit.Attribute(XName.Get("ОКТМО"))?.Value,
					ОтчетГод = infoUnit.Attribute(XName.Get("ОтчетГод"))?.Value,
					ПризнакФ = infoUnit.Attribute(XName.Get("ПризнакФ"))?.Value
				};
				// Missing root attributes leave these properties null.
				entityObject.ИдФайл = docXml.Attribute(XName.Get("ИдФайл"))?.Value;
				entityObject.НРеестр = docXml.Attribute(XName.Get("НРеестр"))?.Value;
			}
			// Returns the same instance that was passed in.
			return entityObject;
		}

		#endregion
	}
}
