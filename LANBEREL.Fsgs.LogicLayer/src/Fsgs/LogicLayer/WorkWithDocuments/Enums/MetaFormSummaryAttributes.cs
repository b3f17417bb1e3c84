/*
 * Keys for the summary attributes of a meta form. Each member carries its attribute name as a
 * StringValue, all of them lowercase except OKUD, which keeps its capitals.
 */
using LANBEREL.Utility.Reflection;
using System;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    public enum MetaFormSummaryAttributes
    {
        [StringValue("shifr")]
        Shifr,
        [StringValue("code")]
        Code,
        [StringValue("name")]
        Name,
        [StringValue("OKUD")]
        Okud,
        [StringValue("version")]
        Version,
        [StringValue("idp")]
        Idp
    }
}
