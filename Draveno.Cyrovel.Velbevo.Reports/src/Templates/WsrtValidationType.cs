/*
 * Kind of value validation, serialized as the digits 0 to 5, which match the members' default
 * numeric values.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtValidationType
    {
        [XmlEnum("0")]
        None,
        [XmlEnum("1")]
        Dictionary,
        [XmlEnum("2")]
        VldRange,
        [XmlEnum("3")]
        VldEnum,
        [XmlEnum("4")]
        VldApplication,
        [XmlEnum("5")]
        VldFilter
    }
}
