/*
 * Contract for validating one node at a time, exposing the stage being checked and its schema
 * info. The file also declares those stage kinds.
 */
namespace LANBEREL.TalmetraCore
{
	using System;
	using System.Xml;

	using System.Xml.Schema;

	public interface IXsdValidator
    {
		ValidationNodeType CurrentValidationType { get; }

		XmlSchemaInfo XsdSchemaInfo { get; }



		void EndValidation();

		void Validate(XmlNodeType nodeType);
    }

	public enum ValidationNodeType
	{
		None, Element, Attribute, EndElement, Text
	}
}
