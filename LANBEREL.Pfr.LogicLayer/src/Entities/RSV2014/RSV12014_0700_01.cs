/*
 * Deserializes an XML declaration whose root element is ФайлПФР into this class and exposes its
 * Раздел2 entries as Раздел2Тип wrappers. Create is the entry point. Раздел2 only reads the
 * ПачкаВходящихДокументов that the serializer filled in, so it is meaningful after Create.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2014
{
    using System.Linq;
    using System.Xml.Serialization;
    using LANBEREL.Utility.Extensions;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("ФайлПФР")]
    public class RSV12014_0700_01
    {
        /// <remarks/>
        public static RSV12014_0700_01 Create(System.IO.Stream declarationContent)
        {
            // A new XmlSerializer is built on every call, and a root element other than ФайлПФР
            // makes Deserialize throw InvalidOperationException.
            return (RSV12014_0700_01)new System.Xml.Serialization.XmlSerializer(typeof(RSV12014_0700_01)).Deserialize(declarationContent);
        }

        /// <remarks/>
        public Раздел2Тип[] Раздел2
        {
            get
            {
                // Each read projects the array again, so callers get fresh Раздел2Тип objects
                // every time.
                return ПачкаВходящихДокументов.With(n1 =>
                         n1.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2014.With(n2 =>
                                                                                                                                            n2.Раздел2РасчетПоТарифуИдопТарифу.With(n3 => n3.Select(x => new Раздел2Тип(x)).ToArray())));
            }
        }

        /// <remarks/>
        public string ИмяФайла { get; set; }

        /// <remarks/>
        public ФайлПФРЗаголовокФайла ЗаголовокФайла { get; set; }

        /// <remarks/>
        public ФайлПФРПачкаВходящихДокументов ПачкаВходящихДокументов { get; set; }
    }
}
