/*
 * Lists the detail levels for IonOnline requests, each tagged with a string code "1", "2" or "3".
 */
using LANBEREL.Resources.Tax;
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Tax.LogicLayer.Enums
{
    /// <summary>
    /// Display names are looked up in the Text resource type.
    /// </summary>
    [FriendlyName(typeof(Text))]
    public enum IonOnlineDetalizationType
    {
        [StringValue("1", 0)]
        AllDeclarationsTypes = 0,

        [StringValue("2", 0)]
        OnlyPrimaryDeclarationsTypes,

        [StringValue("3", 0)]
        OnlyCorrectiveDeclarationsTypes
    }
}
