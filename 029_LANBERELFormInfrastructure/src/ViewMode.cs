using LANBEREL.Utility.Reflection;

namespace LANBEREL.FormInfrastructure
{
    /// <summary>
    /// Opening mode of a form; the string values are the names of the members.
    /// </summary>
    public enum ViewMode
    {
        [StringValue("View")]
        View,
        [StringValue("CreateNew")]
        CreateNew,
        [StringValue("Edit")]
        Edit,
        [StringValue("GenerateNew")]
        GenerateNew
    }
}
