/*
 * Worker section kinds numbered 0 to 13; Unknown is zero, the default.
 */
namespace LANBEREL.WpfFormEngine {
	public enum WorkersSectionType {
		Unknown = 0,
		NDFL2 = 1,
		RSV_1_2015_Part6 = 2,
		ADV_1 = 3,
		ADV_2 = 4,
		SZV_M = 5,
		RegistryInfo = 6,
		DSV_reestr = 7,
		RASCHSV = 8,
		SZV_STAGE = 9,
		SZV_KOR = 10,
		SZV_ISH = 11,
		ADV_3 = 12,
		SZV_K = 13
	}
}
