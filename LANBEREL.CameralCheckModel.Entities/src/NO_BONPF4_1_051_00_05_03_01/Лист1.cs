/*
 * Exposes the figures of a parsed report object as flat integer and list properties, each tagged
 * with an InCameralCheckName attribute whose text equals the property's own name. The constructor
 * stores the root object, and each integer getter walks a fixed path from it down to a СумТек or
 * СумПред string and converts that string with XmlConvert.ToInt32, treating a null string as 0.
 * Nothing is cached and nothing is computed across properties: every read walks the path and
 * parses again, and totals and balances come from the source rather than being summed here. The
 * two list properties project a ДопНаим collection into new Строка objects on each access.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    /// <summary>
    /// Column suffixes follow one mapping across rows: Гр3, Гр4 and Гр5 read the СумТек of the
    /// ДеятНПО, ДеятОПС and ДеятУстИн children, and Гр6 reads the parent node's own СумТек. Гр7,
    /// Гр8, Гр9 and Гр10 repeat that order with СумПред. A row only has the columns whose children
    /// it reads, so row 030, for example, has Гр3, Гр6, Гр7 and Гр10 and nothing else. A new
    /// property has to follow this mapping, or its name will point at a different node than its
    /// neighbours suggest.
    /// </summary>
    public class Лист1
    {
        /// <summary>
        /// Root of every path read below. Only the constructor assigns it in this class, so all
        /// properties of one instance read the same object. Because getters read it live, any later
        /// change to that object shows up on the next property access.
        /// </summary>
        private ФайлДокументДвижениеДенНПФ _list1;

        /// <summary>
        /// The argument is not checked. A null value is stored as is and only fails, with a
        /// NullReferenceException, when a getter first dereferences the field.
        /// </summary>
        public Лист1(ФайлДокументДвижениеДенНПФ list1)
        {
            _list1 = list1;
        }

        /// <summary>
        /// In every property of this class the attribute text matches the property name exactly.
        /// When adding or renaming a property, keep the two identical so that this pattern holds.
        /// </summary>
        [InCameralCheckName("Код010Гр3")]
        public int Код010Гр3
        {
            get
            {
                // Only the final string is null-coalesced. If ОстНач or ДеятНПО is itself null,
                // the member access throws a NullReferenceException instead of yielding 0.
                // Example: a СумТек of "1500" returns 1500, a null СумТек returns 0, and "-40"
                // returns -40, because a leading minus sign is accepted.
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр4")]
        public int Код010Гр4
        {
            get
            {
                // XmlConvert parses independently of the current culture and accepts whole numbers
                // only. Text with a fractional part such as "12.50" throws a FormatException
                // rather than being rounded, and a number outside the Int32 range throws an
                // OverflowException.
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр5")]
        public int Код010Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр6")]
        public int Код010Гр6
        {
            get
            {
                // Гр6 comes from ОстНач's own СумТек and is not added up from Гр3, Гр4 and Гр5. If
                // the source holds 100, 200 and 300 in the children but 650 here, this property
                // returns 650 unchanged.
                return XmlConvert.ToInt32(_list1.ОстНач.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр7")]
        public int Код010Гр7
        {
            get
            {
                // Гр7 to Гр10 read the same nodes as Гр3 to Гр6 and differ only in the leaf, which
                // is СумПред instead of СумТек. A null СумПред here gives 0 even when the matching
                // СумТек holds a value.
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр8")]
        public int Код010Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр9")]
        public int Код010Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ОстНач.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код010Гр10")]
        public int Код010Гр10
        {
            get
            {
                // This is the previous-period total of row 010. Like Гр6, it is the stored value,
                // not the sum of Гр7, Гр8 and Гр9.
                return XmlConvert.ToInt32(_list1.ОстНач.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр3")]
        public int Код020Гр3
        {
            get
            {
                // Row 020 reaches its node through ДвижТекДеят, Приход and СрПост. All three must
                // be non-null for any row 020 value to be read, even when only the leaf is absent,
                // because ?? covers the last string alone.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр4")]
        public int Код020Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр5")]
        public int Код020Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр6")]
        public int Код020Гр6
        {
            get
            {
                // This is the total column of row 020. It is taken as stored on СрПост; no sum of
                // the three children is formed.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр7")]
        public int Код020Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр8")]
        public int Код020Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр9")]
        public int Код020Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код020Гр10")]
        public int Код020Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрПост.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код030Гр3")]
        public int Код030Гр3
        {
            get
            {
                // Row 030 exposes only the ДеятНПО child and the total of ПенсВзнос. This class
                // has no Гр4, Гр5, Гр8 or Гр9 property for this row.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзнос.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код030Гр6")]
        public int Код030Гр6
        {
            get
            {
                // The total is read from ПенсВзнос itself. Because only the ДеятНПО child is
                // exposed, a total that differs from Гр3 is passed through as it stands.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзнос.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код030Гр7")]
        public int Код030Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзнос.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код030Гр10")]
        public int Код030Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзнос.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код040Гр5")]
        public int Код040Гр5
        {
            get
            {
                // Row 040 reads only the ДеятУстИн child of ПенсВзносУД: the current value in Гр5
                // and the previous one in Гр9. This class exposes no total column for this row.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзносУД.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код040Гр9")]
        public int Код040Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсВзносУД.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код050Гр4")]
        public int Код050Гр4
        {
            get
            {
                // Rows 050 and 060 use only the ДеятОПС child plus the node total. Their values
                // sit in Гр4 and Гр8 for the child and in Гр6 and Гр10 for the total.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопПФРФ.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код050Гр6")]
        public int Код050Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопПФРФ.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код050Гр8")]
        public int Код050Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопПФРФ.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код050Гр10")]
        public int Код050Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопПФРФ.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код060Гр4")]
        public int Код060Гр4
        {
            get
            {
                // This has the same shape as row 050 but reads ПенсНакопНПФ. A missing
                // ПенсНакопНПФ node makes all four row 060 properties throw rather than return 0.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопНПФ.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код060Гр6")]
        public int Код060Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопНПФ.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код060Гр8")]
        public int Код060Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопНПФ.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код060Гр10")]
        public int Код060Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ПенсНакопНПФ.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр3")]
        public int Код070Гр3
        {
            get
            {
                // Row 070 is one of the full rows. It has all eight columns, read from the three
                // children and the total of СрДоверУпр.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр4")]
        public int Код070Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр5")]
        public int Код070Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр6")]
        public int Код070Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр7")]
        public int Код070Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр8")]
        public int Код070Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр9")]
        public int Код070Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код070Гр10")]
        public int Код070Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СрДоверУпр.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код080Гр5")]
        public int Код080Гр5
        {
            get
            {
                // Row 080 reads only the ДеятУстИн child and the total of СовВкладУчр, in Гр5 and
                // Гр6 for the current period and Гр9 and Гр10 for the previous one.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СовВкладУчр.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код080Гр6")]
        public int Код080Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СовВкладУчр.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код080Гр9")]
        public int Код080Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СовВкладУчр.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код080Гр10")]
        public int Код080Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.СовВкладУчр.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр3")]
        public int Код090Гр3
        {
            get
            {
                // Rows 090 and 100 are full eight-column rows over ЦелВзносВкл and БлаготвВзнос,
                // with the same column mapping as row 010.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр4")]
        public int Код090Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр5")]
        public int Код090Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр6")]
        public int Код090Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр7")]
        public int Код090Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр8")]
        public int Код090Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр9")]
        public int Код090Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код090Гр10")]
        public int Код090Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.ЦелВзносВкл.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр3")]
        public int Код100Гр3
        {
            get
            {
                // БлаготвВзнос must be present under Приход for any of these eight getters to
                // succeed. An absent node throws on every column, not only the current-period
                // ones.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр4")]
        public int Код100Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр5")]
        public int Код100Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр6")]
        public int Код100Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр7")]
        public int Код100Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр8")]
        public int Код100Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код100Гр9")]
        public int Код100Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.ДеятУстИн.СумПред ?? "0");
            }
        }
        
        [InCameralCheckName("Код100Гр10")]
        public int Код100Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.БлаготвВзнос.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр3")]
        public int Код110Гр3
        {
            get
            {
                // This Прочее node lives under Приход. It is a different node from the Прочее
                // under Расход that row 230 reads, even though the names match; only the path
                // prefix decides which one is read.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр4")]
        public int Код110Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр5")]
        public int Код110Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр6")]
        public int Код110Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр7")]
        public int Код110Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр8")]
        public int Код110Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр9")]
        public int Код110Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код110Гр10")]
        public int Код110Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Приход.Прочее.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код020Доп")]
        public List<Строка> Код020Доп
        {
            get
            {
                // Builds a new list on every access by passing each element of Приход.ДопНаим, in
                // its existing order, to the Строка constructor. Adding or removing entries in the
                // returned list leaves ДопНаим untouched. An empty ДопНаим yields an empty list,
                // while a null one makes Enumerable.Select throw an ArgumentNullException.
                return _list1.ДвижТекДеят.Приход.ДопНаим.Select(s => new Строка(s)).ToList();
            }
        }

        [InCameralCheckName("Код120Гр3")]
        public int Код120Гр3
        {
            get
            {
                // From here the paths go through Расход instead of Приход under the same
                // ДвижТекДеят node. The column mapping stays the same as for the inflow rows.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр4")]
        public int Код120Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр5")]
        public int Код120Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр6")]
        public int Код120Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр7")]
        public int Код120Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр8")]
        public int Код120Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр9")]
        public int Код120Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код120Гр10")]
        public int Код120Гр10
        {
            get
            {
                // This is the previous-period total of row 120, read from СрНапр itself and not
                // summed from Гр7, Гр8 and Гр9.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.СрНапр.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код130Гр3")]
        public int Код130Гр3
        {
            get
            {
                // Row 130 exposes only the ДеятНПО child and the total of ВыплНегосПенс. Its
                // properties are declared in the order Гр3, Гр7, Гр10, Гр6, which changes nothing,
                // because each getter is independent of the others.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНегосПенс.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код130Гр7")]
        public int Код130Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНегосПенс.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код130Гр10")]
        public int Код130Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНегосПенс.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код130Гр6")]
        public int Код130Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНегосПенс.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код140Гр8")]
        public int Код140Гр8
        {
            get
            {
                // Row 140 reads only the ДеятОПС child and the total of ВыплНакПенс. It is
                // declared in the order Гр8, Гр4, Гр10, Гр6, and the previous-period child value
                // comes first.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНакПенс.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код140Гр4")]
        public int Код140Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНакПенс.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код140Гр10")]
        public int Код140Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНакПенс.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код140Гр6")]
        public int Код140Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплНакПенс.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр3")]
        public int Код150Гр3
        {
            get
            {
                // Row 150 has Гр3, Гр4, Гр6, Гр7, Гр8 and Гр10 but no ДеятУстИн columns. Гр5 and
                // Гр9 do not exist for it in this class.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр4")]
        public int Код150Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр6")]
        public int Код150Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр7")]
        public int Код150Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр8")]
        public int Код150Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код150Гр10")]
        public int Код150Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ВыплПравпрм.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код160Гр4")]
        public int Код160Гр4
        {
            get
            {
                // Row 160 reads only the ДеятОПС child and the total of ПенсФондРФ, in the same
                // four-column shape as rows 050 and 060.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ПенсФондРФ.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код160Гр6")]
        public int Код160Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ПенсФондРФ.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код160Гр8")]
        public int Код160Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ПенсФондРФ.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код160Гр10")]
        public int Код160Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ПенсФондРФ.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр3")]
        public int Код170Гр3
        {
            get
            {
                // Row 170 has the same six-column shape as row 150, read from НегосПенсФонд, with
                // no ДеятУстИн columns.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр4")]
        public int Код170Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр6")]
        public int Код170Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр7")]
        public int Код170Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр8")]
        public int Код170Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код170Гр10")]
        public int Код170Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.НегосПенсФонд.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр3")]
        public int Код180Гр3
        {
            get
            {
                // Row 180 is a full eight-column row over ДоверУпр. This node is separate from the
                // СрДоверУпр node that row 070 reads under Приход.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр4")]
        public int Код180Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр5")]
        public int Код180Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр6")]
        public int Код180Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр7")]
        public int Код180Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр8")]
        public int Код180Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр9")]
        public int Код180Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код180Гр10")]
        public int Код180Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ДоверУпр.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код190Гр9")]
        public int Код190Гр9
        {
            get
            {
                // Rows 190, 200 and 210 read only ДеятУстИн and the node total. Each is declared
                // with its previous-period columns Гр9 and Гр10 before its current ones, Гр5 and
                // Гр6.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплОбАктив.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код190Гр10")]
        public int Код190Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплОбАктив.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код190Гр5")]
        public int Код190Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплОбАктив.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код190Гр6")]
        public int Код190Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплОбАктив.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код200Гр9")]
        public int Код200Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплТруд.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код200Гр10")]
        public int Код200Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплТруд.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код200Гр5")]
        public int Код200Гр5
        {
            get
            {
                // This is the current-period ДеятУстИн value of ОплТруд. If ДеятУстИн is absent,
                // this property and Гр9 throw, while Гр6 and Гр10 still read the total.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплТруд.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код200Гр6")]
        public int Код200Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.ОплТруд.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код210Гр9")]
        public int Код210Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.РасхУстДеят.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код210Гр10")]
        public int Код210Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.РасхУстДеят.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код210Гр5")]
        public int Код210Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.РасхУстДеят.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код210Гр6")]
        public int Код210Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.РасхУстДеят.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр3")]
        public int Код220Гр3
        {
            get
            {
                // Rows 220 and 230 are full eight-column rows over Налоги and Расход.Прочее,
                // following the same mapping as row 010.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр4")]
        public int Код220Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр5")]
        public int Код220Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр6")]
        public int Код220Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр7")]
        public int Код220Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр8")]
        public int Код220Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр9")]
        public int Код220Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код220Гр10")]
        public int Код220Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Налоги.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр3")]
        public int Код230Гр3
        {
            get
            {
                // This Прочее is the one under Расход. Swapping the prefix with Приход would
                // silently read the row 110 node instead.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр4")]
        public int Код230Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр5")]
        public int Код230Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр6")]
        public int Код230Гр6
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр7")]
        public int Код230Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр8")]
        public int Код230Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр9")]
        public int Код230Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код230Гр10")]
        public int Код230Гр10
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.Расход.Прочее.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код120Доп")]
        public List<Строка> Код120Доп
        {
            get
            {
                // Works like Код020Доп but projects Расход.ДопНаим. It gives a fresh list on each
                // access, an empty list for an empty collection, and an ArgumentNullException from
                // Select if the collection is null.
                return _list1.ДвижТекДеят.Расход.ДопНаим.Select(s => new Строка(s)).ToList();
            }
        }

        [InCameralCheckName("Код240Гр3")]
        public int Код240Гр3
        {
            get
            {
                // Row 240 reads ЧистСр straight from the source and does not derive it as inflows
                // minus outflows. If Код020Гр6 is 1000 and Код120Гр6 is 400 but ЧистСр.СумТек
                // holds 650, this property returns 650.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятНПО.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр4")]
        public int Код240Гр4
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятОПС.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр5")]
        public int Код240Гр5
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятУстИн.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр6")]
        public int Код240Гр6
        {
            get
            {
                // This is the current-period total of row 240, read from ЧистСр itself. No sum of
                // Гр3, Гр4 and Гр5 is formed.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.СумТек ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр7")]
        public int Код240Гр7
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятНПО.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр8")]
        public int Код240Гр8
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятОПС.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр9")]
        public int Код240Гр9
        {
            get
            {
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.ДеятУстИн.СумПред ?? "0");
            }
        }

        [InCameralCheckName("Код240Гр10")]
        public int Код240Гр10
        {
            get
            {
                // Like every getter in the class, this one walks the path and parses again on each
                // call. Repeated reads of one property therefore repeat the work, and they can
                // give a different result if the underlying object has changed in between.
                return XmlConvert.ToInt32(_list1.ДвижТекДеят.ЧистСр.СумПред ?? "0");
            }
        }
    }
}
