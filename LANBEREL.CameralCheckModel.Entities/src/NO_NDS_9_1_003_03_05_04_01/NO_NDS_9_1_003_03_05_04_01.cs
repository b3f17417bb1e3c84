/*
 * Root object for an XML file whose top element is Файл, built like NO_NDS_91_1_003_04_05_04_01
 * but on КнигаПрод. XmlSerializer fills Документ and the header attributes, and read-only
 * properties wrap the deserialized data. Here the line entries become Листы2 and the whole
 * КнигаПрод becomes Лист3, the reverse of the other root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
    [InCameralCheckName("НДС_Раздел9")]
    [Serializable, XmlRoot("Файл")]
    public class NO_NDS_9_1_003_03_05_04_01 : AbstractDeclarationProxy<NO_NDS_9_1_003_03_05_04_01>
    {
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttributeAttribute(AttributeName = "ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttributeAttribute(AttributeName = "ВерсФорм")]
        public string ВерсФорм { get; set; }

        [InCameralCheckName("Листы2")]
        public IEnumerable<Лист2> Листы2
        {
            get
            {
                // Enumeration is deferred, so a new Лист2 is built for each КнПродСтр entry every
                // time the sequence is walked. A null list yields nothing.
                var кнПродСтр = Документ.КнигаПрод.With(k => k.КнПродСтр);
                if (кнПродСтр.IsNull())
                    yield break;

                foreach (var f in кнПродСтр)
                    yield return new Лист2(f);
            }
        }

        [InCameralCheckName("Лист3")]
        public Лист3 Лист3
        {
            get
            {
                // A null КнигаПрод gives null rather than an empty Лист3.
                var КнигаПрод = Документ.КнигаПрод;
                if (КнигаПрод.IsNull())
                    return null;

                return new Лист3(КнигаПрод);
            }
        }
    }
}
