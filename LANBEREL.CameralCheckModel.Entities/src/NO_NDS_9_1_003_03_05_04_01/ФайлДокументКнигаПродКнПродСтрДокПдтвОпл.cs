/*
 * Holds the number and date of one ДокПдтвОпл child, both read from attributes as plain strings.
 * Dates are not parsed, so any text format passes through.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    public class ФайлДокументКнигаПродКнПродСтрДокПдтвОпл
    {
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "НомДокПдтвОпл")]
        public string НомДокПдтвОпл { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ДатаДокПдтвОпл")]
        public string ДатаДокПдтвОпл { get; set; }
    }
}
