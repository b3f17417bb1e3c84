/*
 * Describes a database backup file by its application name and version. It writes itself as an XML
 * element "Бэкап" with child elements "ПО" and "Версия". Reading loads the whole element into an
 * XmlDocument and takes the first matching child of each name.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.LogicLayer.Entities {
	/// <summary>
	/// Класс описывающий дополнительную информацию о файле бэкапа БД
	/// </summary>
	internal sealed class BackupInfo : IXmlSerializable {
		/// <summary>
		/// ПО к которому относится файл бэкапа
		/// </summary>
		public string Application { get; private set; }

		/// <summary>
		/// Версия ПО
		/// </summary>
		public System.Version Version { get; private set; }

		public BackupInfo()
			: this(string.Empty, null) {
		}

		public BackupInfo(string application, System.Version version) {
			Application = application;
			Version = version;
		}

		#region IXmlSerializable Members

		public XmlSchema GetSchema() {
			return null;
		}

		public void ReadXml(XmlReader reader) {
			var document = new XmlDocument();
			document.Load(reader);
			var applicationNode = document.DocumentElement.SelectNodes("ПО");
			// A missing "ПО" element gives an empty application name.
			Application = applicationNode.Count > 0 ? applicationNode[0].InnerText : string.Empty;

			var version = document.DocumentElement.SelectNodes("Версия");
			// A missing "Версия" element gives version 0.0. Text that is not a valid version makes
			// the System.Version constructor throw.
			Version = version.Count > 0 ? new System.Version(version[0].InnerText) : new System.Version();
		}

		public void WriteXml(XmlWriter writer) {
			writer.WriteStartElement("Бэкап");
			writer.WriteStartElement("ПО");
			writer.WriteString(Application);
			writer.WriteEndElement();
			writer.WriteStartElement("Версия");
			// Version must be set before writing, because ToString is called on it and the
			// parameterless constructor leaves it null.
			writer.WriteString(Version.ToString());
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		#endregion
	}
}
