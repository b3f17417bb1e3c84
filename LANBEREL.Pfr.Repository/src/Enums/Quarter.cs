/*
 * Quarters as single bit values 1, 2, 4 and 8, though the enum carries no Flags attribute.
 */
namespace LANBEREL.Pfr.Repository.Enums
{
	public enum Quarter
	{
		Unknown = 0,
		First = 1,
		Second = 1 << 1,
		Third = 1 << 2,
		Fourth = 1 << 3,
	}
}
