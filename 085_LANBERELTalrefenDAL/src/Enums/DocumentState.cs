using LANBEREL.Utility.Reflection;

namespace LANBEREL.Talrefen.DAL.Enums
{
    public enum DocumentState
    {
        /// <summary>
        /// Created is the only state, and its string value is the display label.
        /// </summary>
        [StringValue("Черновик")]
        Created,
    }
}
