using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    [XmlRoot("Файл")]
    [Serializable]
    [InCameralCheckName("НДС")]
    public class NO_NDS_1_003_00_05_04_01 : AbstractDeclarationProxy<NO_NDS_1_003_00_05_04_01>
    {
        /// <summary>
        /// Unlike the sections below, the title page has no null check and wraps Документ directly,
        /// so every read returns a new wrapper.
        /// </summary>
        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист { get { return new ТитульныйЛист(Документ); } }
        /// <summary>
        /// Only СумУплНП is checked before the wrapper is built; Раздел1 then reads its fields and
        /// turns missing or unparsable values into "0".
        /// </summary>
        [InCameralCheckName("Раздел1")]
        public Раздел1 Раздел1 { get { return Документ.With(d => d.НДС).With(n => n.СумУплНП).IsNull() ? null : new Раздел1(Документ.НДС.СумУплНП); } }
        [InCameralCheckName("Разделы2")]
        public IEnumerable<Раздел2> Разделы2
        {
            // As an iterator, this body runs only when the sequence is enumerated, and it runs
            // again on each enumeration, giving new wrappers each time.
            get
            {
                // Each СумУплНА element becomes its own Раздел2, so three such entries in the
                // document yield three wrappers.
                var процентные = Документ.With(d => d.НДС).With(n => n.СумУплНА);
                if (процентные.IsNull()) yield break;
                foreach (var процентная in процентные)
                    yield return new Раздел2(процентная);
            }
        }
        [InCameralCheckName("Раздел3")]
        public Раздел3 Раздел3 { get { return Документ.With(d => d.НДС).With(n => n.СумУпл164).IsNull() ? null : new Раздел3(Документ.НДС.СумУпл164); } }
        [InCameralCheckName("Раздел3Приложения1")]
        public IEnumerable<Раздел3Приложение1> Раздел3Приложения1
        {
            get
            {
                // This goes one level deeper than Раздел3 and yields one Раздел3Приложение1 per
                // СумВосУпл element under СумУпл164.
                var приложения = Документ.With(d => d.НДС).With(n => n.СумУпл164).With(x => x.СумВосУпл);
                if (приложения.IsNull()) yield break;
                foreach (var приложение in приложения)
                    yield return new Раздел3Приложение1(приложение);
            }
        }
        /// <summary>
        /// Builds a single wrapper over СумУпл164.СумВычИн when that chain is not IsNull.
        /// </summary>
        [InCameralCheckName("Раздел3Приложение2")]
        public Раздел3Приложение2 Раздел3Приложение2 { get { return Документ.НДС.With(x => x.СумУпл164).With(x => x.СумВычИн).IsNull() ? null : new Раздел3Приложение2(Документ.НДС.СумУпл164.СумВычИн); } }
        [InCameralCheckName("Раздел4")]
        public Раздел4 Раздел4 { get { return Документ.With(d => d.НДС).With(n => n.НалПодтв0).IsNull() ? null : new Раздел4(Документ.НДС.НалПодтв0); } }
        [InCameralCheckName("Раздел5")]
        public Раздел5 Раздел5 { get { return Документ.With(d => d.НДС).With(n => n.НалВычПред0).IsNull() ? null : new Раздел5(Документ.НДС.НалВычПред0); } }
        [InCameralCheckName("Раздел6")]
        public Раздел6 Раздел6 { get { return Документ.With(d => d.НДС).With(n => n.НалНеПодтв0).IsNull() ? null : new Раздел6(Документ.НДС.НалНеПодтв0); } }
        [InCameralCheckName("Раздел7")]
        public Раздел7 Раздел7 { get { return Документ.With(d => d.НДС).With(n => n.ОперНеНал).IsNull() ? null : new Раздел7(Документ.НДС.ОперНеНал); } }

        /// <summary>
        /// Deserializes the whole stream into a new instance, which fills Документ and the
        /// attribute properties that every section property reads.
        /// </summary>
        public static NO_NDS_1_003_00_05_04_01 Create(Stream declarationContent)
        {
            var serializer = new XmlSerializer(typeof(NO_NDS_1_003_00_05_04_01));
            var result = (NO_NDS_1_003_00_05_04_01)serializer.Deserialize(declarationContent);
            // Rewinding lets the caller read the same stream again after parsing. It needs a
            // seekable stream, because setting Position on a non-seekable stream throws
            // NotSupportedException.
            declarationContent.Position = 0;
            return result;
        }

        /// <summary>
        /// This converts line 030 of section 1 to Int32. A non-integer value becomes 0 because the
        /// TryParse result is ignored. Раздел1 is null when СумУплНП is absent, so this gives 0
        /// in that case, and the same holds for lines 040 and 050.
        /// </summary>
        public Int32 Строка030Раздел1
        {
            get
            {
                int result;
                Int32.TryParse(Раздел1.With(r => r.Строка030), out result);
                return result;
            }
        }

        /// <summary>
        /// Parses Раздел1.Строка040, which already maps negative source values to "0". So a
        /// СумПУ_1731 of "-250" gives 0 here and 250 in Строка050Раздел1, while "120" gives 120
        /// here and 0 there.
        /// </summary>
        public Int32 Строка040Раздел1
        {
            get
            {
                int result;
                Int32.TryParse(Раздел1.With(r => r.Строка040), out result);
                return result;
            }
        }

        /// <summary>
        /// Gives the size of a negative СумПУ_1731 as a positive integer, or 0 in every other case.
        /// </summary>
        public Int32 Строка050Раздел1
        {
            get
            {
                int result;
                Int32.TryParse(Раздел1.With(r => r.Строка050), out result);
                return result;
            }
        }

        public Int32 Строка060Раздел2
        {
            get
            {
                var result = 0;
                foreach (var item in Разделы2)
                {
                    if (!String.IsNullOrEmpty(item.Строка060))
                    {
                        var strVar = 0;
                        Int32.TryParse(item.Строка060, out strVar);
                        result += strVar;
                    }
                }
                return result;
            }
        }

        #region XmlFields

        /// <summary>
        /// These fields back the XML-mapped properties, so values set by XmlSerializer during
        /// Create end up here.
        /// </summary>
        private ФайлДокумент документField;
        private string идФайлField;
        private string версПрогField;
        private string версФормField;
        private string признНал8_12Field;
        private string ПризнНал8Field;
        private string ПризнНал81Field;
        private string ПризнНал9Field;
        private string ПризнНал91Field;
        private string ПризнНал10Field;
        private string ПризнНал11Field;
        private string ПризнНал12Field;

        [XmlElement("Документ")]
        public ФайлДокумент Документ
        {
            get { return документField; }
            set { документField = value; }
        }

        [XmlAttribute("ИдФайл")]
        public string ИдФайл
        {
            get { return идФайлField; }
            set { идФайлField = value; }
        }

        [XmlAttribute("ВерсПрог")]
        public string ВерсПрог
        {
            get { return версПрогField; }
            set { версПрогField = value; }
        }

        [XmlAttribute("ВерсФорм")]
        public string ВерсФорм
        {
            get { return версФормField; }
            set { версФормField = value; }
        }

        /// <summary>
        /// The XML attribute name contains a hyphen, which is not valid in a C# identifier, so the
        /// property uses an underscore and XmlAttribute keeps the real name.
        /// </summary>
        [XmlAttribute("ПризнНал8-12")]
        public string ПризнНал8_12
        {
            get { return признНал8_12Field; }
            set { признНал8_12Field = value; }
        }
        [XmlAttribute("ПризнНал8")]
        public string ПризнНал8
        {
            get { return ПризнНал8Field; }
            set { ПризнНал8Field = value; }
        }
        [XmlAttribute("ПризнНал81")]
        public string ПризнНал81
        {
            get { return ПризнНал81Field; }
            set { ПризнНал81Field = value; }
        }
        [XmlAttribute("ПризнНал9")]
        public string ПризнНал9
        {
            get { return ПризнНал9Field; }
            set { ПризнНал9Field = value; }
        }
        [XmlAttribute("ПризнНал91")]
        public string ПризнНал91
        {
            get { return ПризнНал91Field; }
            set { ПризнНал91Field = value; }
        }
        [XmlAttribute("ПризнНал10")]
        public string ПризнНал10
        {
            get { return ПризнНал10Field; }
            set { ПризнНал10Field = value; }
        }
        [XmlAttribute("ПризнНал11")]
        public string ПризнНал11
        {
            get { return ПризнНал11Field; }
            set { ПризнНал11Field = value; }
        }
        [XmlAttribute("ПризнНал12")]
        public string ПризнНал12
        {
            get { return ПризнНал12Field; }
            set { ПризнНал12Field = value; }
        }
        #endregion
    }
}
namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Wraps one НДССумУплНП element and shows its amounts as text lines, defaulting to "0" when a
    /// value is missing or unusable.
    /// </summary>
    public class Раздел1
    {
        НДССумУплНП _dataSource;
        public Раздел1(НДССумУплНП dataSource) 
        {
            _dataSource = dataSource;
        }
        /// <summary>
        /// Passes СумПУ_1735 through unchanged, so any non-null text, even a non-number, is
        /// returned as is. Only null becomes "0".
        /// </summary>
        [InCameralCheckName("Строка030")]
        public string Строка030 { get { return _dataSource.СумПУ_1735 ?? "0"; } }
        /// <summary>
        /// A parsed value of zero or more is returned in normalized form, so " 007" becomes "7".
        /// Negative values, null and unparsable text give "0".
        /// </summary>
        [InCameralCheckName("Строка040")]
        public string Строка040 { get { var result = 0; if (Int32.TryParse(_dataSource.СумПУ_1731, out result)) { if (result >= 0) return result.ToString(); } return "0"; } }
        /// <summary>
        /// Reads the same field as Строка040 but keeps only negative values as their absolute
        /// value: "-250" gives "250", and "0" or "120" gives "0".
        /// </summary>
        [InCameralCheckName("Строка050")]
        public string Строка050 { get { var result = 0; if (Int32.TryParse(_dataSource.СумПУ_1731, out result) && result < 0) { return Math.Abs(result).ToString(); } return "0"; } }
    }
}
