/*
 * Maps a pension fund XML file with the root element ФайлПФР onto an object graph and exposes its
 * first two calculation sections as wrapper types. Create deserializes a stream into this class.
 * Раздел1 and Раздел2 then read through ПачкаВходящихДокументов and the nested calculation
 * element, so they only have data once deserialization or the caller has filled those properties.
 * Paired Specified flags record which elements are present.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities.RSV2015 {
    using System;
    using System.Linq;
    using System.IO;
    using System.Xml.Serialization;
    using LANBEREL.Pfr.LogicLayer.WorkWithDocuments.DocumentObjectRepresentation;
    using LANBEREL.Utility.Extensions;

    [Serializable()]
    [XmlRootAttribute("ФайлПФР")]
    public class RSV12015_0700_01 : IRSV12015_0700_01 {
        private string имяФайлаField;

        private ФайлПФРЗаголовокФайла заголовокФайлаField;

        private ФайлПФРПачкаВходящихДокументов пачкаВходящихДокументовField;

        private bool имяФайлаFieldSpecified;

        private bool заголовокФайлаFieldSpecified;

        private bool пачкаВходящихДокументовFieldSpecified;

        /// <summary>
        /// Reads the whole stream through an XmlSerializer built for this type. The stream is left
        /// open for the caller to dispose. XML whose root does not match ФайлПФР makes Deserialize
        /// throw InvalidOperationException.
        /// </summary>
        public static RSV12015_0700_01 Create(Stream declarationContent) {
            var serializer = new XmlSerializer(typeof(RSV12015_0700_01));
            return (RSV12015_0700_01)serializer.Deserialize(declarationContent);
        }

        /// <summary>
        /// Chains With from the packet, through the calculation element, to its section-one data,
        /// and wraps that data in a new Раздел1Тип on every read.
        /// </summary>
        public Раздел1Тип Раздел1 {
            get {
                return this.ПачкаВходящихДокументов
                            .With(n1 => n1.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015
                                        .With(n2 => n2.Раздел1РасчетПоНачисленнымУплаченным2014.With(n3 => new Раздел1Тип(n3))));
            }
        }

        /// <summary>
        /// Projects each element of the section-two data into its own Раздел2Тип and builds a new
        /// array on every read, so callers should cache the result rather than read it repeatedly
        /// in a loop.
        /// </summary>
        public Раздел2Тип[] Раздел2 {
            get {
                return this.ПачкаВходящихДокументов
                            .With(n1 => n1.РАСЧЕТ_ПО_СТРАХОВЫМ_ВЗНОСАМ_НА_ОПС_И_ОМС_ПЛАТЕЛЬЩИКАМИ_ПРОИЗВОДЯЩИМИ_ВЫПЛАТЫ_ФЛ_2015
                                        .With(n2 => n2.Раздел2РасчетПоТарифуИдопТарифу.With(n3 => n3.Select(x => new Раздел2Тип(x)).ToArray()
                                       )));
            }
        }

        public string ИмяФайла {
            get {
                return this.имяФайлаField;
            }
            set {
                this.имяФайлаField = value;
            }
        }

        public ФайлПФРЗаголовокФайла ЗаголовокФайла {
            get {
                return this.заголовокФайлаField;
            }
            set {
                this.заголовокФайлаField = value;
            }
        }

        public ФайлПФРПачкаВходящихДокументов ПачкаВходящихДокументов {
            get {
                return this.пачкаВходящихДокументовField;
            }
            set {
                this.пачкаВходящихДокументовField = value;
            }
        }

        /// <summary>
        /// XmlSerializer treats this bool as the presence flag for ИмяФайла: on writing, the
        /// element is emitted only when the flag is true, and on reading the flag is set when the
        /// element appears. The next two flags follow the same pattern.
        /// </summary>
        [XmlIgnoreAttribute()]
        public bool ИмяФайлаSpecified {
            get {
                return this.имяФайлаFieldSpecified;
            }
            set {
                this.имяФайлаFieldSpecified = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ЗаголовокФайлаSpecified {
            get {
                return this.заголовокФайлаFieldSpecified;
            }
            set {
                this.заголовокФайлаFieldSpecified = value;
            }
        }

        [XmlIgnoreAttribute()]
        public bool ПачкаВходящихДокументовSpecified {
            get {
                return this.пачкаВходящихДокументовFieldSpecified;
            }
            set {
                this.пачкаВходящихДокументовFieldSpecified = value;
            }
        }
    }
}
