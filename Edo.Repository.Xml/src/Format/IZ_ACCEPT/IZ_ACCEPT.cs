/*
 * Fixes the КНД attribute text to "0000003" and the ВерсФорм text to "1.02". Any other text fails
 * to deserialize.
 */
using System;
using System.Xml.Serialization;

namespace Edo.Repository.Xml.Format.IZ_ACCEPT
{

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлДокументКНД
    {
        [XmlEnum("0000003")]
        Item0000003
    }

    [Serializable]
    [XmlType(AnonymousType = true)]
    public enum ФайлВерсФорм
    {
        [XmlEnum("1.02")]
        Item102
    }
}
