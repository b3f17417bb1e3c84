/*
 * Three-state setting with explicit values; Auto is zero and thus default.
 */
namespace LANBEREL.WpfFormEngine {
	public enum CanDisableAutoCalculationMode {
		Auto = 0,
		Allowed = 1,
		Disallow = 2
	}
}
