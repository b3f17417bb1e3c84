/*
 * Two tree selection modes with explicit values 1 and 2, so a zero value matches neither.
 */
namespace LANBEREL.Pribevio.Module.Enums
{
	enum NavigationTreeSelectionMode
	{
		Select = 1,
		Update = 2
	}
}
