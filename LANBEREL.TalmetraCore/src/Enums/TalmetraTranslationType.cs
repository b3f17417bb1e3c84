namespace LANBEREL.TalmetraCore.Enums
{
	using System;
	using System.CodeDom.Compiler;
	using System.Xml.Serialization;

	[GeneratedCode("System.Xml", "4.6.1064.2"), Serializable, XmlType(Namespace = "http://www.vendor.example/Schema/pribevio/configuration")]
	public enum TalmetraTranslationType
	{
		Default,
		BySchemaDescription,
		ByAnnotations
	}
}
