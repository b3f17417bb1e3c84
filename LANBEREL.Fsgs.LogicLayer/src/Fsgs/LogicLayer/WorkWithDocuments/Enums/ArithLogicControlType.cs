/*
 * The kind of an arithmetic-logic control, Optional or Required, written to XML as 0 and 1. Each
 * member carries user-facing text as a StringValue, and FriendlyName points at the Text resource
 * type.
 */
using LANBEREL.Resources.Fsgs;
using LANBEREL.Utility;
using LANBEREL.Utility.Reflection;
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    [FriendlyName(typeof(Text))]
    public enum ArithLogicControlType
    {
        [XmlEnum("0"), StringValue("Необязательный контроль")]
        Optional,
        [XmlEnum("1"), StringValue("Обязательный контроль")]
        Required
    }
}
