/*
 * Tree grouping choice: none, by region or by department.
 */
namespace LANBEREL.Fsgs.LogicLayer.Enums
{
    public enum TreeGroupMode
    {
        None = 0,

        ByRegion = 1,

        ByDepartment = 2
    }
}
