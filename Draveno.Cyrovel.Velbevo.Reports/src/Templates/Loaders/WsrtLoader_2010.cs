using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Loaders {
	/// <summary>
	/// Загрузчик шаблонов для схемы 2010 года.
	/// </summary>
	public class WsrtLoader_2010 : IWsrtLoader {
		/// <summary>
		/// Пространство имен схемы.
		/// </summary>
		private const string NAMESPACE_URI = "http://tempuri.org/ValidationSchema2010.xsd";

		/// <summary>
		/// Путь к файлу схемы.
		/// </summary>
		private const string SCHEMA_PATH = "Draveno.Cyrovel.Velbevo.Reports.Resources.Xsd.ValidationSchema2010.xsd";

		/// <summary>
		/// Compiled once per process and shared by all loader instances.
		/// </summary>
		private static readonly XmlSchemaSet s_SchemaSet;

		/// <summary>
		/// Инициализирует экземпляр.
		/// </summary>
		static WsrtLoader_2010() {
			// An embedded resource that is missing makes stream null and the type initializer
			// fails, so every use of this loader then throws.
			s_SchemaSet = new XmlSchemaSet();
			using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(SCHEMA_PATH)) {
				// A callback is passed so schema warnings and errors are reported to it instead of
				// throwing while the schema is read.
				var xsd = XmlSchema.Read(stream, StaticValidationCallback);
				s_SchemaSet.Add(xsd);
			}
			s_SchemaSet.Compile();
		}

		#region IWsrtLoader Members

		/// <summary>
		/// Проверяет, можно ли загрузить шаблон.
		/// </summary>
		/// <param name="template">Путь к файлу шаблона.</param>
		/// <param name="validationErrors">Ошибки при проверке.</param>
		/// <returns>Возвращает <see langword="true" />, если шаблон корректен по схеме.</returns>
		public bool CanLoad(string template, out string validationErrors) {
			return CanLoadInternal(template, out validationErrors);
		}
		/// <summary>
		/// Проверяет, можно ли загрузить шаблон.
		/// </summary>
		/// <param name="template">Поток с данными шаблона.</param>
		/// <param name="validationErrors">Ошибки при проверке.</param>
		/// <returns>Возвращает <see langword="true" />, если шаблон корректен по схеме.</returns>
		public bool CanLoad(System.IO.Stream template, out string validationErrors) {
			return CanLoadInternal(template, out validationErrors);
		}

		/// <summary>
		/// Проверяет, можно ли загрузить шаблон.
		/// </summary>
		/// <param name="template">Распознаватель данных шаблона.</param>
		/// <param name="validationErrors">Ошибки при проверке.</param>
		/// <returns>Возвращает <see langword="true" />, если шаблон корректен по схеме.</returns>
		public bool CanLoad(System.IO.TextReader template, out string validationErrors) {
			return CanLoadInternal(template, out validationErrors);
		}

		/// <summary>
		/// Проверяет, можно ли загрузить шаблон.
		/// </summary>
		/// <param name="template">Искомый тип.</param>
		/// <param name="validationErrors">Ошибки при проверке.</param>
		/// <returns>Возвращает <see langword="true" />, если шаблон корректен по схеме.</returns>
		private bool CanLoadInternal(object template, out string validationErrors) {
			// Settings are built per call; only the compiled schema set is shared.
			var settings = new XmlReaderSettings {
				ValidationType = ValidationType.Schema,
				Schemas = s_SchemaSet
			};
			var isValid = true;
			var errors = string.Empty;

			// Warnings are ignored; only errors mark the template invalid. Errors are not
			// collected, so validationErrors stays empty.
			settings.ValidationEventHandler += (sender, args) => {
				if (args.Severity != XmlSeverityType.Error)
					return;
				isValid = false;
			};

			var nsManager = new XmlNamespaceManager(new NameTable());
			// The schema namespace becomes the default one, so a template without an xmlns
			// declaration is still validated against this schema.
			nsManager.AddNamespace(string.Empty, NAMESPACE_URI);
			var context = new XmlParserContext(null, nsManager, null, XmlSpace.None);
			XmlReader reader = null;
			try {
				if (template is string) {
					reader = XmlReader.Create((string)template, settings, context);
				}
				else if (template is Stream) {
					reader = XmlReader.Create((Stream)template, settings, context);
				}
				else if (template is TextReader) {
					reader = XmlReader.Create((TextReader)template, settings, context);
				}
				if (reader == null) {
					// Types other than path, Stream and TextReader are refused; a null template
					// makes GetType throw a NullReferenceException here instead.
					throw new InvalidOperationException("неподдерживаемый тип: " + template.GetType());
				}
				while (reader.Read());
			} finally {
				if (reader != null) {
					// Closing the reader may also close a stream passed in by the caller,
					// depending on reader settings.
					reader.Close();
				}
			}
			validationErrors = errors;
			return isValid;
		}

		/// <summary>
		/// Статический обработчик события валидации, вызываемого при обработке схемы.
		/// </summary>
		/// <remarks>Настоящий обработчик событий предназначен для предотвращения стандартного поведения, при котором
		/// вызывается событие XmlReader.SchemaValidationEventArgs. Исключительная ситуация, вызываемая при использовании
		/// обработчика по умолчанию, не возникает при загрузке схемы, поскольку область видимости схемы ограничивается
		/// пространством имен.</remarks>
		private static void StaticValidationCallback(object sender, ValidationEventArgs e) {
			//Загружается схема, что не приводит к вызову исключительной ситуации.
		}

		/// <summary>
		/// Читает данные шаблона.
		/// </summary>
		/// <param name="template">Данные шаблона.</param>
		/// <returns>Возвращает прочитанные данные в виде объекта <see cref="WsrtTemplate" />.</returns>
		public WsrtTemplate Load(object template) {
			XmlReader reader = null;
			try {
				if (template is string) {
					// Loading neither validates against the schema nor applies the default
					// namespace; CanLoad is the place for that check.
					reader = XmlReader.Create(template as string);
				}
				else if (template is Stream) {
					reader = XmlReader.Create(template as Stream);
				}
				else if (template is TextReader) {
					reader = XmlReader.Create(template as TextReader);
				}
				if (reader == null) {
					throw new InvalidOperationException("неподдерживаемый тип: " + template.GetType());
				}
				return LoadByReader(reader);
			} finally {
				if (reader != null) {
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Читает данные шаблона.
		/// </summary>
		/// <param name="reader">Данные шаблона.</param>
		/// <returns>Возвращает прочитанные данные в виде объекта <see cref="WsrtTemplate" />.</returns>
		private static WsrtTemplate LoadByReader(XmlReader reader) {
			var template = (WsrtTemplate)new XmlSerializer(typeof(WsrtTemplate)).Deserialize(reader);
			// Restores the links back to the owner that XmlSerializer cannot set, such as title
			// items' OwnerTemplate.
			template.UpdateInternalLinks();
			return template;
		}

		#endregion

	}
}
