/*
 * Kinds of tree with explicit values, where None is zero and so is the enum's default.
 */
namespace LANBEREL.Infrastructure.Interface.Entities
{
    /// <summary>
    /// Тип дерева
    /// </summary>
    public enum TreeType
    {
        None = 0,
        Edo = 1,
        FinAnalisys = 2,
        Infrastructure = 3
    }
}
