/*
 * Root object for an XML file whose top element is Файл. XmlSerializer fills Документ and three
 * header attributes, and two read-only properties then build wrapper objects from the deserialized
 * КнигаПродДЛ. The wrappers are created fresh on each access, so nothing is cached or shared
 * between reads.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_04_01
{
    [InCameralCheckName("НДС_Раздел9_Приложение1")]
    [Serializable, XmlRoot("Файл")]
    public class NO_NDS_91_1_003_04_05_04_01 : AbstractDeclarationProxy<NO_NDS_91_1_003_04_05_04_01> 
    {
        [XmlElement("Документ")]
        public ФайлДокумент Документ { get; set; }

        [XmlAttributeAttribute(AttributeName = "ИдФайл")]
        public string ИдФайл { get; set; }

        [XmlAttributeAttribute(AttributeName = "ВерсПрог")]
        public string ВерсПрог { get; set; }

        [XmlAttributeAttribute(AttributeName = "ВерсФорм")]
        public string ВерсФорм { get; set; }

        [InCameralCheckName("Лист2")]
        public Лист2 Лист2
        {
            get
            {
                // Returns null, not an empty wrapper, when КнигаПродДЛ is absent, so callers must
                // check the result.
                var КнигаПрод = Документ.КнигаПродДЛ;
                if (КнигаПрод.IsNull())
                    return null;

                return new Лист2(КнигаПрод);
            }
        }

        [InCameralCheckName("Листы3")]
        public IEnumerable<Лист3> Листы3
        {
            get
            {
                // The iterator body runs only when the sequence is enumerated, and it runs again
                // on every enumeration. It yields a new Лист3 for each КнПродДЛСтр entry, and a
                // null list gives an empty sequence.
                var кнПродДЛСтр = Документ.КнигаПродДЛ.With(k => k.КнПродДЛСтр);
                if (кнПродДЛСтр.IsNull())
                    yield break;

                foreach (var f in кнПродДЛСтр)
                    yield return new Лист3(f);
            }
        }
    }
}
