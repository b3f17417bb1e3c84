/*
 * Contract for an XML reader that tracks its current path, collects errors, and exposes tag
 * progress and a stack of previous names. XsdValidator reads and updates these while it drives
 * validation, moving the reader across attributes and back.
 */
namespace LANBEREL.TalmetraCore
{
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;
	using System.Xml.Schema;

	using LANBEREL.TalmetraCore.Entities;

	public interface IXsdValidatingXMLReader
    {
		char PathSeparator { get; }

		char AttributeChar { get; }

		string Path { get; }

		List<ITalmetraError> Errors { get; }

		XmlNameTable NameTable { get; }

		string BaseURI { get; }

		string Value { get; }

		string NamespaceURI { get; }

		string LocalName { get; }

		XsdValidatingXMLReader.TagProgress CurrentTagProgress { get; set; }

		bool IsEmptyElement { get; }

		Stack<string> PreviousNames { get; set; }

		string Name { get; }



		bool MoveToAttribute(string name);

		bool MoveToElement();

		bool MoveToFirstAttribute();

		bool MoveToNextAttribute();

		bool Read();
    }
}
