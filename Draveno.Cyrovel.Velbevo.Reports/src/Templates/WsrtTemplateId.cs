using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{

	/// <summary>
	/// Lightweight template identity that can be read from just the root element's attributes
	/// without loading the whole template.
	/// </summary>
	[XmlRoot("templateId")]
	public class WsrtTemplateId : IComparable<WsrtTemplateId>, IComparable
	{
		private int _id;
		private Guid _guid;
		private long _code;
		private string _version;
		private string _okud;
		
		[XmlIgnore]
		public int Id
		{
			get
			{
				return _id;
			}
		}

		[XmlIgnore]
		public Guid Guid
		{
			get
			{
				return _guid;
			}
		}

		[XmlAttribute("code")]
		public long Code
		{
			get
			{
				return _code;
			}
			set
			{
				_code = value;
			}
		}

		[XmlAttribute("version")]
		public string Version
		{
			get
			{
				return _version;
			}
			set
			{
				_version = value;
			}
		}

		[XmlAttribute("OKUD")]
		public string Okud
		{
			get
			{
				return _okud;
			}
			set
			{
				_okud = value;
			}
		}

		[XmlAttribute("idp")]
		public WsrtPeriodType PeriodType { get; set; }

		public int CompareTo(object obj)
		{
			var id = obj as WsrtTemplateId;
			if (id != null)
			{
				return CompareTo(id);
			}
			return -1;
		}

		/// <summary>
		/// Guids decide the order when both are set. Otherwise equal positive ids count as equal.
		/// Otherwise the comparison falls back to code, then to version ignoring case, where a null
		/// version sorts before a non-null one.
		/// </summary>
		public int CompareTo(WsrtTemplateId other)
		{
			if (_guid != Guid.Empty && other._guid != Guid.Empty)
			{
				return _guid.CompareTo(other._guid);
			}
			if (_id > 0 && _id == other._id)
			{
				return 0;
			}
			int i;
			if ((i = _code.CompareTo(other._code)) != 0)
			{
				return i;
			}
			if (_version == null && other._version == null)
			{
				return 0;
			}
			return string.Compare(_version, other._version, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Создает идентификатор, соответствующий шаблону
		/// </summary>
		public WsrtTemplateId(WsrtTemplate template)
		{
			_id = template.Id;
			_guid = template.Guid;
			_code = template.Code;
			_version = template.Version;
			_okud = FormatOkud(template.Okud);
			PeriodType = template.PeriodType;
		}
		/// <summary>
		/// Создает идентификатор, соответствующий отчету
		/// </summary>
		public WsrtTemplateId(WsrReport report)
		{
			_id = report.TemplateId;
			_guid = report.TemplateGuid;
			_code = report.Code;
			_version = report.Version;
			if (report.Template == null)
			{
				return;
			}
			_okud = FormatOkud(report.Template.Okud);
			PeriodType = report.Template.PeriodType;
		}

		/// <summary>
		/// Создает идентификатор из тела шаблона
		/// </summary>
		/// <param name="bytes">шаблон</param>
		public WsrtTemplateId(byte[] bytes)
		{
			LoadFromBytes(bytes);
		}

		/// <summary>
		/// Создает идентификатор из тела шаблона
		/// </summary>
		/// <param name="stream">поток, из которого читается шаблон</param>
		public WsrtTemplateId(System.IO.Stream stream)
		{
			LoadFromStream(stream);
		}

		/// <summary>
		/// Создает идентификатор из шаблона
		/// </summary>
		/// <param name="fileName">имя файла, из которого читается шаблон</param>
		public WsrtTemplateId(string fileName)
		{
			using (var reader = XmlReader.Create(fileName))
			{
				LoadFromXmlReader(reader);
			}
		}

		private void LoadFromBytes(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0)
			{
				throw new ArgumentNullException("bytes", "Файл не соответствует ожидаемому формату");
			}
			using (Stream stream = new MemoryStream(bytes))
			{
				LoadFromStream(stream);
			}
		}

		private void LoadFromStream(Stream stream)
		{
			using (XmlReader reader = XmlReader.Create(stream))
			{
				LoadFromXmlReader(reader);
			}
		}

		/// <summary>
		/// Reads only the root element's attributes; the body is never parsed. The code attribute
		/// is parsed straight into the field, and a missing code or OKUD leaves the defaults in
		/// place.
		/// </summary>
		private void LoadFromXmlReader(XmlReader reader)
		{
			reader.MoveToContent();
			var name = reader.Name;
			// The metaform root name is matched ignoring case, so "metaForm" as written by
			// WsrtTemplate is accepted; the other root names are matched exactly.
			if (string.Equals(name, "metaform", StringComparison.OrdinalIgnoreCase) || name == "report" || name == "draft")
			{
				string strValue = reader.GetAttribute("code");
				if (!string.IsNullOrEmpty(strValue) && !long.TryParse(strValue, out _code))
				{
					throw new FormatException("Некорректное значение атрибута code: " + strValue);
				}
				_version = reader.GetAttribute("version");
				strValue = reader.GetAttribute("OKUD");
				if (!string.IsNullOrEmpty(strValue))
				{
					int okud;
					if (!int.TryParse(strValue, out okud))
					{
						throw new FormatException("Некорректное значение атрибута OKUD: " + strValue);
					}
					_okud = FormatOkud(okud);
				}
				strValue = reader.GetAttribute("idp");
				if (!string.IsNullOrEmpty(strValue))
				{
					// Enum.Parse accepts either a member name or a number and throws on unknown
					// names.
					PeriodType = (WsrtPeriodType)Enum.Parse(typeof(WsrtPeriodType), strValue);
				}
				return;
			}
			throw new FormatException(string.Format("Неизвестный корневой XML-элемент '{0}'", reader.Name));
		}

		public WsrtTemplateId() { }

		/// <summary>
		/// Создает идентификатор шаблона
		/// </summary>
		/// <param name="id">идентификатор</param>
		public WsrtTemplateId(int id)
		{
			_id = id;
		}

		/// <summary>
		/// Создает идентификатор шаблона
		/// </summary>
		/// <param name="guid">глобальный идентификатор</param>
		public WsrtTemplateId(Guid guid)
		{
			_guid = guid;
		}

		/// <summary>
		/// Создает идентификатор шаблона
		/// </summary>
		/// <param name="code">идентификатор-код</param>
		/// <param name="version">идентификатор-версия</param>
		public WsrtTemplateId(long code, string version)
		{
			_code = code;
			_version = version;
		}

		/// <summary>
		/// Текстовый OKUD шаблона
		/// </summary>
		/// <param name="okud">OKUD шаблона</param>
		/// <returns>Выводимый OKUD</returns>
		private string FormatOkud(int okud)
		{
			StringBuilder okudString = new StringBuilder();
			okudString.AppendFormat("{0:0000000}", okud);
			return okudString.ToString();
		}

	}
}
