/*
 * Builds the reply document from an incoming request. It parses the source stream as XML and names
 * the base file after the source file. It copies the request's receiver into the reply's sender
 * block and the request's sender tax office code into the reply's receiver block. It then scans
 * message entries to decide whether the base file is named as a clarification request. The stream,
 * inventory type and source file name all come from the shared environment, and the passed object
 * is changed in place and returned.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using System.Xml.Linq;
	using LANBEREL.FormInfrastructure.SearchParamEngine;
	using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
	using LANBEREL.Tax.LogicLayer.Enums;
	using LANBEREL.Utility.Extensions;

	/// <summary>
	///     Трансформация запроса на пояснение/документы для подготовки ответа
	/// </summary>
	public class RequirementTransform : ObjectiveDocumentTransform<Файл>
	{
		/// <summary>
		/// Taken from the environment in the constructor; the as cast leaves it null when that
		/// parameter holds some other type.
		/// </summary>
		private readonly ISearchParamEngineService _searchSvc;

		/// <summary>
		///     Конструктор
		/// </summary>
		/// <param name="env">Контекст</param>
		public RequirementTransform(IAutoCreationEnvironment env)
			: base(env)
		{
			_searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
		}

		/// <summary>
		///     Заполняет необходимые поля запроса на пояснения
		/// </summary>
		/// <param name="entityObject">Объект</param>
		protected override Файл TransformObject(Файл entityObject)
		{
			Stream stream = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
			// The explicit cast throws unless the parameter holds an InventoryType value.
			InventoryType type = (InventoryType)_environment.GetParam(AutoCreationEnvironmentParams.InventoryTypeParam);

			using (XmlReader reader = XmlReader.Create(stream))
			{
				// Names below are looked up with no namespace, so only unqualified elements match,
				// and each FirstOrDefault takes the first match anywhere in the tree.
				XContainer doc = XElement.Load(reader, LoadOptions.PreserveWhitespace);

				// Default naming: a source path ending in X.xml gives X; the message loop below
				// may replace this.
				entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИмяФайлОткрыт;
				entityObject.Документ.ИдФайлОсн.Item           = Path.GetFileNameWithoutExtension(_environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string);

				XElement receiver = doc.Descendants(XName.Get("СвПолуч")).FirstOrDefault();
				if (receiver.IsNotNull())
				{
					// Roles swap for the reply: the request's receiver becomes the sender here.
					entityObject.Документ.СвОтпр         = new ФайлДокументСвОтпр();
					// Any attribute value other than "2" selects Item1.
					entityObject.Документ.СвОтпр.ПризОтпрУП =
						receiver.Attribute(XName.Get("ПризПолучУП")).With(a => a.Value) == "2" ? ФайлДокументСвОтпрПризОтпрУП.Item2 : ФайлДокументСвОтпрПризОтпрУП.Item1;

					XElement applicator = receiver.Descendants(XName.Get("ПолучФЛ")).FirstOrDefault();

					if (applicator.IsNotNull())
					{
						entityObject.Документ.СвОтпр.Item = new СвФЛТип
						{
							ИННФЛ = applicator.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
							ФИО   = applicator.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
							{
								Имя       = applicator.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
								Фамилия   = applicator.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
								Отчество  = applicator.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
							} : null
						};
					}

					// When both an individual and an organisation element exist, this assignment
					// runs last and the organisation data wins.
					XElement applicant = receiver.Descendants(XName.Get("ПолучЮЛ")).FirstOrDefault();

					if (applicant.IsNotNull())
					{
						entityObject.Документ.СвОтпр.Item = new СвЮЛТип
						{
							ИННЮЛ  = applicant.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
							КПП    = applicant.Attribute(XName.Get("КПП")).With(a => a.Value),
							НаимОрг= applicant.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
						};
					}
				}

				// The request's sender becomes the reply's receiver, and only its tax office code
				// is copied.
				XElement sender = doc.Descendants(XName.Get("СвОтпр")).FirstOrDefault();
				if (sender.IsNotNull())
				{
					entityObject.Документ.СвПолуч = new ФайлДокументСвПолуч
					{
						КодНО = sender.Attribute(XName.Get("КодНО")).With(a => a.Value)
					};
				}

				var messages = doc.Descendants(XName.Get("ИнфСообДок"));
				var sourceFileName = _environment.GetParam(AutoCreationEnvironmentParams.SourceFileName) as string;

				if (messages.IsNotNull())
				{
					// Iterates the child elements of every ИнфСообДок element, not those elements
					// themselves.
					foreach (XElement message in messages.Elements())
					{
						if (!message.IsNotNull()) continue;

						// For a clarification inventory, an entry with this prefix must name the
						// same file as the source, compared without extensions (X.xml and X.pdf
						// both give X). A mismatch skips the entry; a match clears Item and
						// switches the base identifier to the clarification-request file name.
						if (type == InventoryType.ClarificationInventory && message.Value.StartsWith("1165050"))
						{
							if (Path.GetFileNameWithoutExtension(sourceFileName) != Path.GetFileNameWithoutExtension(message.Value))
							{
								continue;
							}

							entityObject.Документ.ИдФайлОсн.Item = string.Empty;
							entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИмяФайлТребПояс;
							entityObject.Документ.ИдФайлОсн.ИмяФайлТребПояс      = Path.GetFileNameWithoutExtension(sourceFileName);
						}
						else if (message.Value.StartsWith("1165050") && Path.GetFileNameWithoutExtension(sourceFileName) == Path.GetFileNameWithoutExtension(message.Value))
						{
							entityObject.Документ.ИдФайлОсн.ItemElementName = ItemChoiceType.ИмяФайлОткрыт;
							entityObject.Документ.ИдФайлОсн.Item                 = Path.GetFileNameWithoutExtension(sourceFileName);
						}
					}
				}
			}

			return entityObject;
		}
	}
}
