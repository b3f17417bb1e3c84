/*
 * The report-wide validation mode, written to XML as always, prompt or skip.
 */
using System;
using System.Xml.Serialization;

namespace LANBEREL.Fsgs.LogicLayer.WorkWithDocuments.Enums
{
    [Serializable()]
    public enum ReportValidationMode
    {
        [XmlEnum("always")]
        Always,
        [XmlEnum("prompt")]
        Prompt,
        [XmlEnum("skip")]
        Skip
    }
}
