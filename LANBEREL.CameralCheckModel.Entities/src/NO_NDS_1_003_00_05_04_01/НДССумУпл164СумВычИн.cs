/*
 * Wraps the items of the СумВычИн element. The list property is named СумВычИн, but its XmlElement
 * name makes each item a СведНалГодИ element directly inside СумВычИн.
 */
using System.Xml.Serialization;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    using System.Collections.Generic;

    public class НДССумУпл164СумВычИн
    {
        private List<НДССумУпл164СведНалГодИ> сумВычИнField;

        [XmlElement("СведНалГодИ")]
        public List<НДССумУпл164СведНалГодИ> СумВычИн
        {
            get { return this.сумВычИнField; }
            set { this.сумВычИнField = value; }
        }
    }
}
