/*
 * Counter kinds tracked per company; Dirty is the only value.
 */
namespace LANBEREL.Talrefen.LogicLayer.Enums
{
	public enum CounterType
	{
		Dirty
	}
}
