/*
 * Three optional string filters for a department query; a default instance has all three null.
 */
namespace LANBEREL.Fsgs.DAL
{
    public struct FsgsDepartmentQueryParam
    {
        public string RegNumber { get; set; }

        public string Name { get; set; }

        public string StartWithRegNumber { get; set; }
    }
}
