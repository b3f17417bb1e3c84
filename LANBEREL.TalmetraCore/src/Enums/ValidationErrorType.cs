/*
 * Classifies XSD validation errors. Members with a StringValue attribute are paired with a string.
 * None, the two InvalidElementContent count variants, and the members after UndeclaredElement
 * carry no string.
 */
namespace LANBEREL.TalmetraCore.Enums
{
	using LANBEREL.Utility.Reflection;

	public enum ValidationErrorType
	{
		None,

		[StringValue("Sch_MissRequiredAttribute")]
		RequiredAttributeNotFound,

		[StringValue("Sch_AttributeValueDataTypeDetailed")]
		InvalidAttributValue,

		[StringValue("Sch_InvalidElementContentExpecting")]
		RequiredChildElementNotFound,

		[StringValue("Sch_ElementValueDataTypeDetailed")]
		InvalidElementValue,

		[StringValue("Sch_IncompleteContentExpecting")]
		IncompleteElementContent,

		[StringValue("Sch_InvalidElementInEmptyEx")]
		InvalidElementInEmptyParent,

		[StringValue("Sch_InvalidElementContent")]
		InvalidElementContent,

		[StringValue("Sch_UndeclaredAttribute")]
		UndeclaredAttribute,

		InvalidElementContent_KnownExtraCount,

		InvalidElementContent_UnknownExtraCount,

		[StringValue("Sch_UndeclaredElement")]
		UndeclaredElement,

		ElementNotAllowed,

		AttributeNotAllowed,

		UnexpectedValueFound,

		FatalError
	}
}
