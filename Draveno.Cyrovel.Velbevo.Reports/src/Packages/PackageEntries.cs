using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Packages
{
	/// <summary>
	/// Участник обмена (отправитель, получатель или их системы).
	/// </summary>
	[Serializable]
	public class SubjectEntry
	{
		[XmlAttribute("типСубъекта")]
		public string SubjectType;

		[XmlAttribute("идентификаторСубъекта")]
		public string SubjectId;
	}

	/// <summary>
	/// Документ в составе пакета.
	/// </summary>
	[Serializable]
	public class DocumentEntry
	{
		[XmlAttribute("типСодержимого")]
		public string ContentType;

		[XmlAttribute("типДокумента")]
		public string DocumentType;

		[XmlAttribute("сжат")]
		public bool Compressed;

		[XmlAttribute("зашифрован")]
		public bool Encrypted;

		[XmlAttribute("исходноеИмяФайла")]
		public string OriginalFileName;

		[XmlElement("содержимое")]
		public DocumentContentEntry Content;

		[XmlElement("подпись")]
		public DocumentSignatureEntry[] Signatures;
	}

	/// <summary>
	/// Файл с содержимым документа.
	/// </summary>
	[Serializable]
	public class DocumentContentEntry
	{
		[XmlAttribute("имяФайла")]
		public string FileName;
	}

	/// <summary>
	/// Файл подписи документа и роль подписавшего.
	/// </summary>
	[Serializable]
	public class DocumentSignatureEntry
	{
		[XmlAttribute("роль")]
		public string Role;

		[XmlAttribute("имяФайла")]
		public string FileName;
	}
}

namespace Draveno.Cyrovel.Velbevo.Reports.Packages.Schemas
{
	/// <summary>
	/// Расширение пакета "описательПакета".
	/// </summary>
	[Serializable]
	public class SpecPackageExtension
	{
	}
}
