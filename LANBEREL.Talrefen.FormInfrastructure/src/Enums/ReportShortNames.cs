/*
 * Gives report short codes a StringValue text, which the name creators put into generated file
 * names for some of these codes.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.FormInfrastructure.Enums
{
	public enum ReportShortNames
	{
		[StringValue("2тпо")] TPO2,
		[StringValue("дкт")] DKT,
		[StringValue("мсп")] MSP,
		[StringValue("утл")] UTL,
		[StringValue ("рэс")] RES,
		[StringValue ("рсч")] NVOS
	}
}
