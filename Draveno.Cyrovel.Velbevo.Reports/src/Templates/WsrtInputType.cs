/*
 * Cell input mode, serialized as the digits 0 to 2, which match the default numeric values.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates
{
    [Serializable]
    public enum WsrtInputType
    {
        [XmlEnum("0")]
        ReadOnly,
        [XmlEnum("1")]
        Mandatory,
        [XmlEnum("2")]
        Optional
    }
}
