/*
 * Reasons a report load can fail. XmlSerializer writes each member under its XmlEnum text, not its
 * member name.
 */
using System;
using System.Xml.Serialization;

namespace Draveno.Cyrovel.Velbevo.Reports.Protocol
{
    [Serializable]
    public enum LoadStatus
    {
        [XmlEnum("systemNotReady")]
        SystemNotReady,
        [XmlEnum("notXml")]
        NotXml,
        [XmlEnum("draftReport")]
        DraftReport,
        [XmlEnum("xmlSchema")]
        XmlSchema,
        /// <summary>
        /// The XML text is spelled "attributMissing". Changing it breaks matching with existing
        /// XML.
        /// </summary>
        [XmlEnum("attributMissing")]
        AttributMissing,
        [XmlEnum("wrongPeriod")]
        WrongPeriod,
        /// <summary>
        /// The XML names here and below keep their exact casing, such as "SQLXMLerror" and "XSLT".
        /// </summary>
        [XmlEnum("SQLXMLerror")]
        SQLXMLerror,
        [XmlEnum("referenceTitle")]
        ReferenceTitle,
        [XmlEnum("missingKO")]
        MissingKO,
        [XmlEnum("XSLT")]
        XSLT,
        [XmlEnum("SQL")]
        SQL,
        [XmlEnum("dataError")]
        DataError,
        [XmlEnum("systemError")]
        SystemError,
        [XmlEnum("other")]
        Other
    }
}
