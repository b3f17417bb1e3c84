/*
 * Reporting period kind. Each member's numeric value equals its XML text, so casts and serialized
 * form agree. No member is zero.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtPeriodType
    {
        [XmlEnum("1")]
        Annual = 1,
        [XmlEnum("2")]
        Biannual = 2,
        [XmlEnum("4")]
        Quarterly = 4,
        [XmlEnum("12")]
        Monthly = 12,
        [XmlEnum("36")]
        Decadely = 36,
        [XmlEnum("56")]
        Weekly = 56,
    }
}
