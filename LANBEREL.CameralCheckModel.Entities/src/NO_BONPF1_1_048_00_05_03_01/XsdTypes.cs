// Classes of the format's XML schema and the check views that the entity classes of this folder
// use and the first commit lacked, written from their use here: scalar values are XML attributes
// read as text, repeated elements are arrays or lists.
namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF1_1_048_00_05_03_01
{
    /// <summary>
    /// Declares no members, so an instance carries no data and serves only as a type.
    /// </summary>
    public class НачКон
    {
    }

    /// <summary>
    /// Also declares no members, and shares no base type with НачКон.
    /// </summary>
    public class НачКонНаим
    {
    }

    /// <summary>
    /// Keeps the Пассив section it is given; that class declares no members, so the held object has
    /// no values to read, and null is stored unchecked.
    /// </summary>
    public class Пассив
    {
        private readonly ФайлДокументБалансНПФПассив _data;

        public Пассив(ФайлДокументБалансНПФПассив data)
        {
            _data = data;
        }
    }

    /// <summary>
    /// Where it is used as an XML value, only "5.03" maps, to Item503; any other text makes
    /// deserialization throw.
    /// </summary>
    public enum ФайлВерсФорм
    {
        [System.Xml.Serialization.XmlEnumAttribute("5.03")] Item503,
    }

    /// <summary>
    /// БалансНПФ is the only child read under the document element; other children are skipped
    /// without error.
    /// </summary>
    public class ФайлДокумент
    {
        public ФайлДокументБалансНПФ БалансНПФ { get; set; }
    }

    /// <summary>
    /// Актив and Пассив are single optional children; either may be null after reading.
    /// </summary>
    public class ФайлДокументБалансНПФ
    {
        public ФайлДокументБалансНПФАктив Актив { get; set; }

        /// <summary>
        /// The Пассив element is accepted, but its class declares no members, so none of its
        /// content is read.
        /// </summary>
        public ФайлДокументБалансНПФПассив Пассив { get; set; }
    }

    /// <summary>
    /// The totals СумНач and СумКон sit on Актив itself, beside the ВнеОбА and ОбА groups, which
    /// carry their own totals.
    /// </summary>
    public class ФайлДокументБалансНПФАктив
    {
        /// <summary>
        /// ВнеОбА and ОбА are optional single children, so a whole group with its totals pair may
        /// be missing.
        /// </summary>
        public ФайлДокументБалансНПФАктивВнеОбА ВнеОбА { get; set; }

        public ФайлДокументБалансНПФАктивОбА ОбА { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Seven named single rows plus any number of ДопНаим rows, all with the same СумНач and СумКон
    /// pair.
    /// </summary>
    public class ФайлДокументБалансНПФАктивВнеОбА
    {
        public ФайлДокументБалансНПФАктивВнеОбАНематАкт НематАкт { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАОснСр ОснСр { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАВлМатЦен ВлМатЦен { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАНезавСтр НезавСтр { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАДолгФинВл ДолгФинВл { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАОтлНалАкт ОтлНалАкт { get; set; }

        public ФайлДокументБалансНПФАктивВнеОбАПрочВнеОбА ПрочВнеОбА { get; set; }

        /// <summary>
        /// Repeated ДопНаим siblings are collected in document order with no wrapper; when none are
        /// present the array is null, so a sum over it must test for null first.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ФайлДокументБалансНПФАктивВнеОбАДопНаим[] ДопНаим { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Leaf row: СумНач and СумКон are text, null when missing and an empty string when written
    /// empty.
    /// </summary>
    public class ФайлДокументБалансНПФАктивВнеОбАВлМатЦен
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАДолгФинВл
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// A ДопНаим row keeps only its two sums; no name or code of the extra row is read.
    /// </summary>
    public class ФайлДокументБалансНПФАктивВнеОбАДопНаим
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАНезавСтр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАНематАкт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАОснСр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАОтлНалАкт
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивВнеОбАПрочВнеОбА
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Same layout as ВнеОбА: seven single rows, repeated ДопНаим rows and the group totals.
    /// </summary>
    public class ФайлДокументБалансНПФАктивОбА
    {
        public ФайлДокументБалансНПФАктивОбАЗапасы Запасы { get; set; }

        public ФайлДокументБалансНПФАктивОбАНДСПриобрЦен НДСПриобрЦен { get; set; }

        public ФайлДокументБалансНПФАктивОбАДебЗад12 ДебЗад12 { get; set; }

        public ФайлДокументБалансНПФАктивОбАДебЗадТек ДебЗадТек { get; set; }

        public ФайлДокументБалансНПФАктивОбАКратФинанВлож КратФинанВлож { get; set; }

        public ФайлДокументБалансНПФАктивОбАДенежнСр ДенежнСр { get; set; }

        public ФайлДокументБалансНПФАктивОбАПрочОбА ПрочОбА { get; set; }

        /// <summary>
        /// Example: two ДопНаим elements with СумКон "10" and "15" give a two-item array, which a
        /// reader must parse and add to get 25.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ДопНаим")]
        public ФайлДокументБалансНПФАктивОбАДопНаим[] ДопНаим { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Leaf row of ОбА; the order of its attribute declarations does not matter, because attributes
    /// are matched by name.
    /// </summary>
    public class ФайлДокументБалансНПФАктивОбАДебЗад12
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАДебЗадТек
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАДенежнСр
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАДопНаим
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАЗапасы
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАКратФинанВлож
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// The ОбА rows share no base type, so code that treats them alike has to read each property by
    /// name.
    /// </summary>
    public class ФайлДокументБалансНПФАктивОбАНДСПриобрЦен
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    public class ФайлДокументБалансНПФАктивОбАПрочОбА
    {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумНач { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string СумКон { get; set; }
    }

    /// <summary>
    /// Declares no members, so the Пассив element survives only as an empty object.
    /// </summary>
    public class ФайлДокументБалансНПФПассив
    {
    }
}
