/*
 * Enumerates form kinds with explicit numeric codes 0 to 10, each paired through a StringValue
 * attribute with text equal to its member name.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Pfr.FormInfrastructure.Forms
{
	public enum FormType
	{
		[StringValue("Unknown")]
		Unknown = 0,
		[StringValue("Report")]
		Report = 1,
		[StringValue("ConcessionalProfessions")]
		ConcessionalProfessions = 2,
		[StringValue("MaketEVD")]
		MaketEVD = 3,
		[StringValue("PensionAssignment")]
		PensionAssignment = 4,
		[StringValue("PreRetirementRequest")]
		PreRetirementRequest = 5,
		[StringValue("PreRetirementResponse")]
		PreRetirementResponse = 6,
		[StringValue("WorkerStateRequest")]
		WorkerStateRequest = 7,
		[StringValue("SioZp")]
		SioZp = 8,
		[StringValue("SIoVMR")]
		SIoVMR = 9,
		[StringValue("SIoRUN")]
		SIoRUN = 10,
		/// <summary>
		/// FillIdentifier and the two members after it have no StringValue attribute and take the
		/// implicit values 11, 12 and 13.
		/// </summary>
		FillIdentifier,
		SNILSAssignmentForCompany,
		SNILSAssignmentForPersons

	}
}
