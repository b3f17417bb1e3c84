/*
 * Exposes a ФайлДокументДвижениеДенНПФ object as flat integer and list properties, each tagged
 * with an InCameralCheckName value identical to its own name. Each integer getter follows one
 * fixed path from the wrapped object down to a СумТек or СумПред string, replaces a null string
 * with "0" and parses it with XmlConvert.ToInt32. Each Код...Доп getter turns a ДопНаим sequence
 * into a new list of Строка wrappers. The row number in a name picks the branch that is read, and
 * the column number picks the sub-node and the period. Nothing is cached, so every read walks the
 * object graph again and reflects the wrapped object's current contents.
 */
using System.Linq;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF4_1_051_00_05_03_01
{
    /// <summary>
    /// The constructor stores only a reference to the document and no values are computed at that
    /// point, so one instance can be read any number of times. Each read returns whatever the
    /// wrapped object holds at that moment.
    /// </summary>
    public class Лист3
    {
        /// <summary>
        /// This is the only source for every property, and this class sets it only in the
        /// constructor. It is never checked for null, so a null argument shows up as a
        /// NullReferenceException on the first property read rather than at construction.
        /// </summary>
        private ФайлДокументДвижениеДенНПФ _list3;

        /// <summary>
        /// Keeps the argument as is, without validation or parsing; all conversion happens later in
        /// the getters.
        /// </summary>
        public Лист3(ФайлДокументДвижениеДенНПФ list3)
        {
            _list3 = list3;
        }

        /// <summary>
        /// Columns map to paths the same way in every row group: Гр3 reads ДеятНПО.СумТек, Гр5
        /// reads ДеятУстИн.СумТек, and Гр6 reads the row node's own СумТек. Only the last string is
        /// defaulted by ?? "0", so a null СрПост or ДеятНПО throws NullReferenceException instead
        /// of giving 0. Example: "1500" parses to 1500, null becomes "0" and then 0, and "1500.00"
        /// throws FormatException.
        /// </summary>
        [Attributes.InCameralCheckName("Код250Гр3")]
        public int Код250Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.ДеятНПО.СумТек ?? "0");

        /// <summary>
        /// Uses the same path as Код250Гр3 but goes into ДеятУстИн instead of ДеятНПО. Both
        /// sub-nodes carry СумТек and СумПред strings.
        /// </summary>
        [Attributes.InCameralCheckName("Код250Гр5")]
        public int Код250Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.ДеятУстИн.СумТек ?? "0");

        /// <summary>
        /// Reads СумТек directly on СрПост, with no sub-node. The getter only parses the value, so
        /// any relation between Гр6 and Гр3 plus Гр5 is left to whoever compares these properties.
        /// </summary>
        [Attributes.InCameralCheckName("Код250Гр6")]
        public int Код250Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.СумТек ?? "0");

        /// <summary>
        /// Гр7, Гр9 and Гр10 repeat the Гр3, Гр5 and Гр6 paths with СумПред in place of СумТек, so
        /// each row exposes the same three positions for two periods.
        /// </summary>
        [Attributes.InCameralCheckName("Код250Гр7")]
        public int Код250Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код250Гр9")]
        public int Код250Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код250Гр10")]
        public int Код250Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.СрПост.СумПред ?? "0");

        /// <summary>
        /// Row 260 switches the branch to ВырПродАктив under the same Приход node while keeping the
        /// column mapping. Another row is added by copying a group of six getters and replacing
        /// only the branch name in both the attribute and the path.
        /// </summary>
        [Attributes.InCameralCheckName("Код260Гр3")]
        public int Код260Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код260Гр5")]
        public int Код260Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код260Гр6")]
        public int Код260Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код260Гр7")]
        public int Код260Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код260Гр9")]
        public int Код260Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код260Гр10")]
        public int Код260Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродАктив.СумПред ?? "0");

        /// <summary>
        /// Row 270 reads the ВырПродЦБ branch of Приход, using the six-column pattern of row 250.
        /// </summary>
        [Attributes.InCameralCheckName("Код270Гр3")]
        public int Код270Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код270Гр5")]
        public int Код270Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код270Гр6")]
        public int Код270Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код270Гр7")]
        public int Код270Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код270Гр9")]
        public int Код270Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код270Гр10")]
        public int Код270Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ВырПродЦБ.СумПред ?? "0");

        /// <summary>
        /// Row 280 reads the ПолучДив branch of Приход, using the same six columns.
        /// </summary>
        [Attributes.InCameralCheckName("Код280Гр3")]
        public int Код280Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код280Гр5")]
        public int Код280Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код280Гр6")]
        public int Код280Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код280Гр7")]
        public int Код280Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код280Гр9")]
        public int Код280Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код280Гр10")]
        public int Код280Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучДив.СумПред ?? "0");

        /// <summary>
        /// Row 290 reads the ПолучПроц branch, which is the last six-column group under investment
        /// Приход.
        /// </summary>
        [Attributes.InCameralCheckName("Код290Гр3")]
        public int Код290Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код290Гр5")]
        public int Код290Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код290Гр6")]
        public int Код290Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код290Гр7")]
        public int Код290Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код290Гр9")]
        public int Код290Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код290Гр10")]
        public int Код290Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПолучПроц.СумПред ?? "0");

        /// <summary>
        /// Row 300 reads ПогашЗайм and defines only Гр5, Гр6, Гр9 and Гр10, so only its ДеятУстИн
        /// sub-node and its row totals are exposed. No getter here touches a ДеятНПО node under
        /// this branch.
        /// </summary>
        [Attributes.InCameralCheckName("Код300Гр5")]
        public int Код300Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПогашЗайм.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код300Гр6")]
        public int Код300Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПогашЗайм.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код300Гр9")]
        public int Код300Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПогашЗайм.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код300Гр10")]
        public int Код300Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Приход.ПогашЗайм.СумПред ?? "0");

        /// <summary>
        /// Builds a new List on each read by wrapping every ДопНаим element in a Строка, in source
        /// order. Changing the returned list does not affect the document, and an empty ДопНаим
        /// gives an empty list. A null ДопНаим makes Enumerable.Select throw ArgumentNullException.
        /// </summary>
        [Attributes.InCameralCheckName("Код250Доп")]
        public System.Collections.Generic.List<Строка> Код250Доп => _list3.ДвижИнвДеят.Приход.ДопНаим.Select(s => new Строка(s)).ToList();

        /// <summary>
        /// Row 310 starts the Расход side of ДвижИнвДеят. It has the same sub-node and period
        /// layout as Приход, beginning with the СрНапр branch.
        /// </summary>
        [Attributes.InCameralCheckName("Код310Гр3")]
        public int Код310Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код310Гр5")]
        public int Код310Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код310Гр6")]
        public int Код310Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код310Гр7")]
        public int Код310Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код310Гр9")]
        public int Код310Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код310Гр10")]
        public int Код310Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.СрНапр.СумПред ?? "0");

        /// <summary>
        /// Row 320 reads the ПриобрАктив branch of Расход with all six columns.
        /// </summary>
        [Attributes.InCameralCheckName("Код320Гр3")]
        public int Код320Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код320Гр5")]
        public int Код320Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код320Гр6")]
        public int Код320Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код320Гр7")]
        public int Код320Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код320Гр9")]
        public int Код320Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код320Гр10")]
        public int Код320Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрАктив.СумПред ?? "0");

        /// <summary>
        /// Row 330 reads the ПриобрЦБ branch of Расход with all six columns.
        /// </summary>
        [Attributes.InCameralCheckName("Код330Гр3")]
        public int Код330Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код330Гр5")]
        public int Код330Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код330Гр6")]
        public int Код330Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код330Гр7")]
        public int Код330Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код330Гр9")]
        public int Код330Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код330Гр10")]
        public int Код330Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПриобрЦБ.СумПред ?? "0");

        /// <summary>
        /// Row 340 reads ПредЗайм and, like row 300, defines only the ДеятУстИн and row-total
        /// columns Гр5, Гр6, Гр9 and Гр10.
        /// </summary>
        [Attributes.InCameralCheckName("Код340Гр5")]
        public int Код340Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПредЗайм.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код340Гр6")]
        public int Код340Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПредЗайм.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код340Гр9")]
        public int Код340Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПредЗайм.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код340Гр10")]
        public int Код340Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ПредЗайм.СумПред ?? "0");

        /// <summary>
        /// Row 350 reads the ВознагрУК branch of Расход with all six columns.
        /// </summary>
        [Attributes.InCameralCheckName("Код350Гр3")]
        public int Код350Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код350Гр5")]
        public int Код350Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код350Гр6")]
        public int Код350Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код350Гр7")]
        public int Код350Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код350Гр9")]
        public int Код350Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код350Гр10")]
        public int Код350Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрУК.СумПред ?? "0");

        /// <summary>
        /// Row 360 reads the ВознагрСпДепоз branch of Расход with all six columns.
        /// </summary>
        [Attributes.InCameralCheckName("Код360Гр3")]
        public int Код360Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код360Гр5")]
        public int Код360Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код360Гр6")]
        public int Код360Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код360Гр7")]
        public int Код360Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код360Гр9")]
        public int Код360Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код360Гр10")]
        public int Код360Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.ВознагрСпДепоз.СумПред ?? "0");

        /// <summary>
        /// Row 370 reads the Налоги branch, which is the last fixed row under investment Расход.
        /// </summary>
        [Attributes.InCameralCheckName("Код370Гр3")]
        public int Код370Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код370Гр5")]
        public int Код370Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код370Гр6")]
        public int Код370Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код370Гр7")]
        public int Код370Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код370Гр9")]
        public int Код370Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код370Гр10")]
        public int Код370Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.Расход.Налоги.СумПред ?? "0");

        /// <summary>
        /// Works like Код250Доп but reads Расход.ДопНаим. Each read returns a new list, so results
        /// from two reads are never the same instance.
        /// </summary>
        [Attributes.InCameralCheckName("Код310Доп")]
        public System.Collections.Generic.List<Строка> Код310Доп => _list3.ДвижИнвДеят.Расход.ДопНаим.Select(s => new Строка(s)).ToList();

        /// <summary>
        /// Row 380 reads ЧистСр, which sits directly under ДвижИнвДеят instead of inside Приход or
        /// Расход. The value is parsed as stored and is not computed from the income and expense
        /// rows.
        /// </summary>
        [Attributes.InCameralCheckName("Код380Гр3")]
        public int Код380Гр3 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.ДеятНПО.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код380Гр5")]
        public int Код380Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код380Гр6")]
        public int Код380Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код380Гр7")]
        public int Код380Гр7 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.ДеятНПО.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код380Гр9")]
        public int Код380Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код380Гр10")]
        public int Код380Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижИнвДеят.ЧистСр.СумПред ?? "0");

        /// <summary>
        /// Row 390 starts the ДвижФинДеят section. Every row in this section defines only Гр5, Гр6,
        /// Гр9 and Гр10, so no getter from here on reads a ДеятНПО node.
        /// </summary>
        [Attributes.InCameralCheckName("Код390Гр5")]
        public int Код390Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.СрПост.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код390Гр6")]
        public int Код390Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.СрПост.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код390Гр9")]
        public int Код390Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.СрПост.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код390Гр10")]
        public int Код390Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.СрПост.СумПред ?? "0");

        /// <summary>
        /// Row 400 reads the ПолучКред branch of financial Приход, using the four-column pattern.
        /// </summary>
        [Attributes.InCameralCheckName("Код400Гр5")]
        public int Код400Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.ПолучКред.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код400Гр6")]
        public int Код400Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.ПолучКред.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код400Гр9")]
        public int Код400Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.ПолучКред.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код400Гр10")]
        public int Код400Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Приход.ПолучКред.СумПред ?? "0");

        /// <summary>
        /// Works like Код250Доп but takes the ДопНаим elements of ДвижФинДеят.Приход. A null
        /// ДвижФинДеят or Приход throws NullReferenceException before Select runs.
        /// </summary>
        [Attributes.InCameralCheckName("Код390Доп")]
        public System.Collections.Generic.List<Строка> Код390Доп => _list3.ДвижФинДеят.Приход.ДопНаим.Select(s => new Строка(s)).ToList();

        /// <summary>
        /// Row 410 starts the Расход side of ДвижФинДеят with the СрНапр branch.
        /// </summary>
        [Attributes.InCameralCheckName("Код410Гр5")]
        public int Код410Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.СрНапр.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код410Гр6")]
        public int Код410Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.СрНапр.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код410Гр9")]
        public int Код410Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.СрНапр.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код410Гр10")]
        public int Код410Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.СрНапр.СумПред ?? "0");

        /// <summary>
        /// Row 420 reads the ПогашКред branch of financial Расход, using the four-column pattern.
        /// </summary>
        [Attributes.InCameralCheckName("Код420Гр5")]
        public int Код420Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.ПогашКред.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код420Гр6")]
        public int Код420Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.ПогашКред.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код420Гр9")]
        public int Код420Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.ПогашКред.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код420Гр10")]
        public int Код420Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.Расход.ПогашКред.СумПред ?? "0");

        /// <summary>
        /// Works like Код310Доп but reads ДвижФинДеят.Расход.ДопНаим, wrapping each element in a
        /// new Строка.
        /// </summary>
        [Attributes.InCameralCheckName("Код410Доп")]
        public System.Collections.Generic.List<Строка> Код410Доп => _list3.ДвижФинДеят.Расход.ДопНаим.Select(s => new Строка(s)).ToList();

        /// <summary>
        /// Row 430 reads ЧистСр directly under ДвижФинДеят, parsed as stored like row 380.
        /// </summary>
        [Attributes.InCameralCheckName("Код430Гр5")]
        public int Код430Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.ЧистСр.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код430Гр6")]
        public int Код430Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.ЧистСр.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код430Гр9")]
        public int Код430Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.ЧистСр.ДеятУстИн.СумПред ?? "0");

        [Attributes.InCameralCheckName("Код430Гр10")]
        public int Код430Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ДвижФинДеят.ЧистСр.СумПред ?? "0");

        /// <summary>
        /// Row 440 reads ОстКон directly on the wrapped object, outside both the investment and
        /// financial sections. So its getters only need ОстКон and its ДеятУстИн node to be
        /// present.
        /// </summary>
        [Attributes.InCameralCheckName("Код440Гр5")]
        public int Код440Гр5 => System.Xml.XmlConvert.ToInt32(_list3.ОстКон.ДеятУстИн.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код440Гр6")]
        public int Код440Гр6 => System.Xml.XmlConvert.ToInt32(_list3.ОстКон.СумТек ?? "0");

        [Attributes.InCameralCheckName("Код440Гр9")]
        public int Код440Гр9 => System.Xml.XmlConvert.ToInt32(_list3.ОстКон.ДеятУстИн.СумПред ?? "0");

        /// <summary>
        /// Parsing follows XmlConvert.ToInt32 rules, so surrounding whitespace is accepted, but a
        /// value above Int32 range such as "2147483648" throws OverflowException, and an empty
        /// string throws FormatException instead of being defaulted to 0.
        /// </summary>
        [Attributes.InCameralCheckName("Код440Гр10")]
        public int Код440Гр10 => System.Xml.XmlConvert.ToInt32(_list3.ОстКон.СумПред ?? "0");
    }
}
