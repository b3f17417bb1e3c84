/*
 * Document states; Created is the only value and so is also the default.
 */
using LANBEREL.Utility.Reflection;


namespace LANBEREL.CalviNia.DAL.Enums
{
    public enum DocumentState
    {
        [StringValue("Черновик", 0)]
        Created,
    }
}
