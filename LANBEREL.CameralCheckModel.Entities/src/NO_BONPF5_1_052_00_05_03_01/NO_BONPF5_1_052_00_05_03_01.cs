/*
 * Maps an XML file whose root element is Файл onto an object graph through XmlSerializer
 * attributes, and exposes read-only views over its Документ branch. The root class holds the
 * Документ element and three root attributes. Its ТитульныйЛист and Лист1 to Лист4 properties
 * build fresh wrapper objects on every access, so they reflect the current contents of Документ
 * and keep no state of their own. ТитульныйЛист parses the year and period strings, and Лист1
 * turns each amount attribute of the pension-reserve section into an int, reading a missing
 * attribute as zero. The wrappers only read, so Документ must be filled, for example by
 * deserialization, before they are used.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01
{
    /// <remarks/>
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("Документ")]
    public class  NO_BONPF5_1_052_00_05_03_01 : AbstractDeclarationProxy<NO_BONPF5_1_052_00_05_03_01>
    {
        private ФайлДокумент документField;

        private string идФайлField;

        private string версПрогField;

        private ФайлВерсФорм версФормField;

        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист
        {
            // Returns a new wrapper around this instance on every read; two reads give distinct
            // objects that see the same underlying data.
            get { return new ТитульныйЛист(this); }
        }

        [InCameralCheckName("Лист1")]
        public Лист1 Лист1
        {
            get
            {
                // Steps from ПрилБалансНПФ down to its ПенсРезерв child before wrapping, so Лист1
                // works on the reserve section itself rather than on the whole appendix.
                return
                    Документ.ПрилБалансНПФ.With(p => p.ПенсРезерв).With(s => new Лист1(s));
            }
        }

        [InCameralCheckName("Лист2")]
        public Лист2 Лист2
        {
            get
            {
                // Unlike Лист1 and Лист4, wraps the ПрилБалансНПФ node itself, so Лист2 and Лист3
                // receive the same parent object and each reads its own children from it.
                return
                    Документ.ПрилБалансНПФ.With(l => new Лист2(l));
            }
        }

        [InCameralCheckName("Лист3")]
        public Лист3 Лист3
        {
            get
            {
                return
                    Документ.ПрилБалансНПФ.With(s => new Лист3(s));
            }
        }

        [InCameralCheckName("Лист4")]
        public Лист4 Лист4
        {
            get
            {
                // Takes the Справка child of ПрилБалансНПФ, the second section besides ПенсРезерв
                // that is entered one level down before the view is built.
                return
                    Документ.ПрилБалансНПФ.With(p => p.Справка).With(s => new Лист4(s));
            }
        }

        public NO_BONPF5_1_052_00_05_03_01()
        {
            // Starts every instance with an empty Документ, so the sheet properties have a node to
            // read even before deserialization; the setter can still replace it with null.
            документField = new ФайлДокумент();
        }

        public ФайлДокумент Документ
        {
            get
            {
                return документField;
            }
            set
            {
                документField = value;
            }
        }

        /// <summary>
        /// Written as attributes of the root element rather than as child elements, and kept as the
        /// raw strings read.
        /// </summary>
        [XmlAttribute]
        public string ИдФайл
        {
            get
            {
                return идФайлField;
            }
            set
            {
                идФайлField = value;
            }
        }

        [XmlAttribute]
        public string ВерсПрог
        {
            get
            {
                return версПрогField;
            }
            set
            {
                версПрогField = value;
            }
        }

        [XmlAttribute]
        public ФайлВерсФорм ВерсФорм
        {
            get
            {
                return версФормField;
            }
            set
            {
                версФормField = value;
            }
        }
    }

    public class ТитульныйЛист
    {
        /// <summary>
        /// Holds a reference to the whole report rather than a copy, so the values follow any later
        /// change to Документ.
        /// </summary>
        private NO_BONPF5_1_052_00_05_03_01 _otch;

        public ТитульныйЛист(NO_BONPF5_1_052_00_05_03_01 otch)
        {
            _otch = otch;
        }

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            get
            {
                Int32 val = 0;
                // TryParse leaves val at 0 for null, non-numeric or out-of-range text, so a broken
                // year reads as 0 instead of throwing; "12" gives 12 and "1x" gives 0.
                int.TryParse(_otch.Документ.ОтчетГод, out val);
                return val;
            }
        }

        [InCameralCheckName("Период")]
        public int Период
        {
            // Unlike ОтчетныйГод, this can throw: a null period becomes 0, but text that is not an
            // integer raises FormatException and one beyond the int range raises
            // OverflowException. XmlConvert parses with the invariant culture and allows
            // surrounding whitespace, so " 34 " yields 34.
            get { return XmlConvert.ToInt32(_otch.Документ.Период ?? "0"); }
        }
    }

    public class Лист1
    {
        /// <summary>
        /// The reserve section every getter below reads from; each getter walks from it to one node
        /// and converts one attribute.
        /// </summary>
        private ФайлДокументПрилБалансНПФПенсРезерв _list1;

        public Лист1(ФайлДокументПрилБалансНПФПенсРезерв list1)
        {
            _list1 = list1;
        }

        // Строка 010 - гр.3
        [InCameralCheckName("Код010Гр3")]
        public int Код010Гр3
        {
            // Pattern for every amount in this class: a null attribute is replaced by "0" before
            // parsing, so an absent value reads as 0, while a value such as "3000000000" exceeds
            // int and throws OverflowException.
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.СумТек ?? "0"); }
        }

        // Строка 010 - гр.4
        [InCameralCheckName("Код010Гр4")]
        public int Код010Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.СумПред ?? "0"); }
        }

        // Строка 011 - гр.3
        [InCameralCheckName("Код011Гр3")]
        public int Код011Гр3
        {
            // Reads through ОстНачОтч and then РезПокрПО, so both nodes must be non-null; the ??
            // fallback covers only the final attribute, and a null node throws
            // NullReferenceException first.
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.РезПокрПО.СумТек ?? "0"); }
        }

        // Строка 011 - гр.4
        [InCameralCheckName("Код011Гр4")]
        public int Код011Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.РезПокрПО.СумПред ?? "0"); }
        }

        // Строка 012 - гр.3
        [InCameralCheckName("Код012Гр3")]
        public int Код012Гр3
        {
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.СтрахРез.СумТек ?? "0"); }
        }

        // Строка 012 - гр.4
        [InCameralCheckName("Код012Гр4")]
        public int Код012Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстНачОтч.СтрахРез.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код012Доп")]
        public List<Строка> Код012Доп
        {
            get
            {
                // Builds a new list on each read, wrapping every ДопНаим item of the opening
                // balance in a Строка in document order; adding to or removing from the returned
                // list leaves ДопНаим unchanged.
                return
                    _list1.ОстНачОтч.ДопНаим.Select(s => new Строка(s))
                        .ToList();
            }
        }


        // Строка 020 - гр.3
        [InCameralCheckName("Код020Гр3")]
        public int Код020Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.СумТек ?? "0"); }
        }

        // Строка 020 - гр.4
        [InCameralCheckName("Код020Гр4")]
        public int Код020Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.СумПред ?? "0"); }
        }

        // Строка 030 - гр.3
        [InCameralCheckName("Код030Гр3")]
        public int Код030Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ПенсВзнос.СумТек ?? "0"); }
        }

        // Строка 030 - гр.4
        [InCameralCheckName("Код030Гр4")]
        public int Код030Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ПенсВзнос.СумПред ?? "0"); }
        }

        // Строка 040 - гр.3
        [InCameralCheckName("Код040Гр3")]
        public int Код040Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.СумТек ?? "0"); }
        }

        // Строка 040 - гр.4
        [InCameralCheckName("Код040Гр4")]
        public int Код040Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.СумПред ?? "0"); }
        }

        // Строка 041 - гр.3
        [InCameralCheckName("Код041Гр3")]
        public int Код041Гр3
        {
            // Three nodes deep, Направлено, ДохПенсРез and ПенсРезОбяз, and each must be present
            // for the read to reach the attribute.
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.ПенсРезОбяз.СумТек ?? "0"); }
        }

        // Строка 041 - гр.4
        [InCameralCheckName("Код041Гр4")]
        public int Код041Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.ПенсРезОбяз.СумПред ?? "0"); }
        }

        // Строка 042 - гр.3
        [InCameralCheckName("Код042Гр3")]
        public int Код042Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.ПенсРезСтрах.СумТек ?? "0"); }
        }

        // Строка 042 - гр.4
        [InCameralCheckName("Код042Гр4")]
        public int Код042Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ДохПенсРез.ПенсРезСтрах.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код042Доп")]
        public List<Строка> Код042Доп
        {
            get
            {
                // Extra named rows attached under ДохПенсРез, alongside rows 041 and 042 that come
                // from the same node.
                return
                    _list1.Направлено.ДохПенсРез.ДопНаим.Select(s => new Строка(s))
                        .ToList();
            }
        }


        // Строка 050 - гр.3
        [InCameralCheckName("Код050Гр3")]
        public int Код050Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ЦелСред.СумТек ?? "0"); }
        }

        // Строка 050 - гр.4
        [InCameralCheckName("Код050Гр4")]
        public int Код050Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ЦелСред.СумПред ?? "0"); }
        }

        // Строка 060 - гр.3
        [InCameralCheckName("Код060Гр3")]
        public int Код060Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ОбеспУстДеят.СумТек ?? "0"); }
        }

        // Строка 060 - гр.4
        [InCameralCheckName("Код060Гр4")]
        public int Код060Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.ОбеспУстДеят.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код060Доп")]
        public List<Строка> Код060Доп
        {
            get
            {
                // Takes ДопНаим from Направлено itself, not from ДохПенсРез as Код042Доп does, so
                // these rows belong to the outer group.
                return
                    _list1.Направлено.ДопНаим.Select(s => new Строка(s))
                        .ToList();
            }
        }


        // Строка 070 - гр.3
        [InCameralCheckName("Код070Гр3")]
        public int Код070Гр3
        {
            // Справочно is a child of Направлено, so row 070 shares the Направлено node with rows
            // 020 to 060.
            get { return XmlConvert.ToInt32(_list1.Направлено.Справочно.СумТек ?? "0"); }
        }

        // Строка 070 - гр.4
        [InCameralCheckName("Код070Гр4")]
        public int Код070Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Направлено.Справочно.СумПред ?? "0"); }
        }

        // Строка 080 - гр.3
        [InCameralCheckName("Код080Гр3")]
        public int Код080Гр3
        {
            // Israsходовано group starts here; rows 080 to 100 and Код100Доп all read from this
            // one node.
            get { return XmlConvert.ToInt32(_list1.Израсходовано.СумТек ?? "0"); }
        }

        // Строка 080 - гр.4
        [InCameralCheckName("Код080Гр4")]
        public int Код080Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Израсходовано.СумПред ?? "0"); }
        }

        // Строка 090 - гр.3
        [InCameralCheckName("Код090Гр3")]
        public int Код090Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Израсходовано.НегосПенс.СумТек ?? "0"); }
        }

        // Строка 090 - гр.4
        [InCameralCheckName("Код090Гр4")]
        public int Код090Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Израсходовано.НегосПенс.СумПред ?? "0"); }
        }

        // Строка 100 - гр.3
        [InCameralCheckName("Код100Гр3")]
        public int Код100Гр3
        {
            get { return XmlConvert.ToInt32(_list1.Израсходовано.ВыкупСумПрав.СумТек ?? "0"); }
        }

        // Строка 100 - гр.4
        [InCameralCheckName("Код100Гр4")]
        public int Код100Гр4
        {
            get { return XmlConvert.ToInt32(_list1.Израсходовано.ВыкупСумПрав.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код100Доп")]
        public List<Строка> Код100Доп
        {
            get
            {
                return
                    _list1.Израсходовано.ДопНаим.Select(s => new Строка(s))
                        .ToList();
            }
        }


        // Строка 120 - гр.3
        [InCameralCheckName("Код120Гр3")]
        public int Код120Гр3
        {
            // The closing-balance rows 120 to 122 follow the same node layout as the opening rows
            // 010 to 012, with ОстКонОтч in place of ОстНачОтч.
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.СумТек ?? "0"); }
        }

        // Строка 120 - гр.4
        [InCameralCheckName("Код120Гр4")]
        public int Код120Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.СумПред ?? "0"); }
        }

        // Строка 121 - гр.3
        [InCameralCheckName("Код121Гр3")]
        public int Код121Гр3
        {
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.РезПокрПО.СумТек ?? "0"); }
        }

        // Строка 121 - гр.4
        [InCameralCheckName("Код121Гр4")]
        public int Код121Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.РезПокрПО.СумПред ?? "0"); }
        }

        // Строка 122 - гр.3
        [InCameralCheckName("Код122Гр3")]
        public int Код122Гр3
        {
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.СтрахРез.СумТек ?? "0"); }
        }

        // Строка 122 - гр.4
        [InCameralCheckName("Код122Гр4")]
        public int Код122Гр4
        {
            get { return XmlConvert.ToInt32(_list1.ОстКонОтч.СтрахРез.СумПред ?? "0"); }
        }

        [InCameralCheckName("Код122Доп")]
        public List<Строка> Код122Доп
        {
            get
            {
                // Same list-building as Код012Доп, but over the closing balance; a new list is
                // produced on every read.
                return
                    _list1.ОстКонОтч.ДопНаим.Select(s => new Строка(s))
                        .ToList();
            }
        }

    }
}
