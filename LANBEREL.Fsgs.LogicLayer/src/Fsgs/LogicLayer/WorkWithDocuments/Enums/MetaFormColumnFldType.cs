/*
 * The Fld slot of a column: Empty or S1 to S3. Each member is tagged with its lowercase string
 * value, and Empty has an empty one.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    public enum MetaFormColumnFldType
    {
        [StringValue("")]
        Empty,
        [StringValue("s1")]
        S1,
        [StringValue("s2")]
        S2,
        [StringValue("s3")]
        S3
    }
}
