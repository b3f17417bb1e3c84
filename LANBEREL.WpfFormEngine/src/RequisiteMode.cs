/*
 * Internal four-value mode enum starting at 1; default zero is unnamed.
 */
namespace LANBEREL.WpfFormEngine {
	internal enum RequisiteMode {
		CreateNew = 1,
		Edit = 2,
		View = 3,
		Allways = 4
	}
}
