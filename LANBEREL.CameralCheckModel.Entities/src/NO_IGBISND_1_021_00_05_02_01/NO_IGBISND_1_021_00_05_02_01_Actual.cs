/*
 * Wraps a deserialized XML tax return, whose root element is "Файл", in read-only views that
 * expose its fields as named, typed values. Create deserializes a stream into the root class. The
 * root's section properties then build a fresh wrapper around the matching child of
 * Документ.ИгБизНД on every read, and those wrappers build list and per-type wrappers in turn.
 * Nothing is cached, so each read reflects the objects as they are at that moment. Numeric
 * attributes are parsed from their XML strings on every read, with a null string replaced by "0"
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_IGBISND_1_021_00_05_02_01
{
    /// <summary>
    /// Root type bound to the XML root element "Файл". XmlSerializer fills only the read/write
    /// members in the Original region. The section properties and Строка030 are get-only, so the
    /// serializer ignores them.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("Файл")]
    [InCameralCheckName("Документ")]
    public class NO_IGBISND_1_021_00_05_02_01 : AbstractDeclarationProxy<NO_IGBISND_1_021_00_05_02_01>
    {
        /// <summary>
        /// Backing field for Документ. The constructor sets it, so it starts non-null.
        /// </summary>
        private ФайлДокумент документField;

        /// <summary>
        /// Backing fields for the three root attributes. Each stays null when its attribute is
        /// absent from the XML.
        /// </summary>
        private string идФайлField;

        private string версПрогField;

        private string версФормField;

        [InCameralCheckName("ТитульныйЛист")]
        public ТитульныйЛист ТитульныйЛист
        {
            // Builds a new title-page view on every read. The view keeps the ФайлДокумент it was
            // given, so assigning a different Документ later does not change views already
            // obtained.
            get { return new ТитульныйЛист(Документ); }
        }

        [InCameralCheckName("Раздел_1")]
        public Раздел_1 Раздел1
        {
            get
            {
                // Section 1 wraps the СумНалПУ child. The chain reads Документ.ИгБизНД directly,
                // so it relies on ИгБизНД being set.
                return Документ.ИгБизНД.СумНалПУ.With(a => new Раздел_1(a));
            }
        }

        [InCameralCheckName("Раздел_2")]
        public Раздел_2 Раздел_2
        {
            get
            {
                // Section 2 wraps РасчНал, and a new Раздел_2 is created on each read.
                return Документ.ИгБизНД.РасчНал.With(a => new Раздел_2(a));
            }
        }

        [InCameralCheckName("Раздел_3")]
        public Раздел_3 Раздел_3
        {
            get
            {
                // Section 3 wraps ИзмКолОбПер, following the same pattern as sections 1 and 2.
                return Документ.ИгБизНД.ИзмКолОбПер.With(a => new Раздел_3(a));
            }
        }

        #region Extended

        /// <summary>
        /// Deserializes a whole return from the stream, starting at the stream's current position.
        /// XmlSerializer first runs the parameterless constructor below, then replaces Документ
        /// only if the XML contains a Документ element. Malformed XML makes Deserialize throw
        /// InvalidOperationException, which is not caught here.
        /// </summary>
        public static NO_IGBISND_1_021_00_05_02_01 Create(System.IO.Stream declarationContent)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(NO_IGBISND_1_021_00_05_02_01));
            var temp = (NO_IGBISND_1_021_00_05_02_01)serializer.Deserialize(declarationContent);
            return temp;
        }

        /// <summary>
        /// Shortcut to section 1's НалПУ, so callers can read that amount from the root without
        /// going through Раздел1.
        /// </summary>
        public int Строка030
        {
            // Checks Раздел1 for null, so reading this on a return that has no СумНалПУ
            // returns 0.
            get { return Раздел1.With(x => x.НалПУ); }
        }

        #endregion

        #region Original

        /// <summary>
        /// Maps the Документ child element. Every section view reads through this property, so
        /// assigning it changes what later reads return.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Документ")]
        public ФайлДокумент Документ
        {
            get
            {
                return this.документField;
            }
            set
            {
                this.документField = value;
            }
        }

        /// <summary>
        /// ИдФайл, ВерсПрог and ВерсФорм are plain attribute pass-throughs with no parsing or
        /// checking.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ИдФайл")]
        public string ИдФайл
        {
            get
            {
                return this.идФайлField;
            }
            set
            {
                this.идФайлField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ВерсПрог")]
        public string ВерсПрог
        {
            get
            {
                return this.версПрогField;
            }
            set
            {
                this.версПрогField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ВерсФорм")]
        public string ВерсФорм
        {
            get
            {
                return this.версФормField;
            }
            set
            {
                this.версФормField = value;
            }
        }

        #endregion
        /// <summary>
        /// Starts Документ as an empty ФайлДокумент. This gives the section properties an object to
        /// read from when the instance is built directly or from XML that lacks a Документ element.
        /// </summary>
        public NO_IGBISND_1_021_00_05_02_01()
        {
            this.документField = new ФайлДокумент();
        }
    }

    /// <summary>
    /// Title-page view over ФайлДокумент. Every string getter turns a null attribute into an empty
    /// string, so callers get "" rather than null.
    /// </summary>
    public class ТитульныйЛист
    {
        private ФайлДокумент _igbisnd;

        public ТитульныйЛист(ФайлДокумент igbisnd)
        {
            _igbisnd = igbisnd;
        }

        [InCameralCheckName("КНД")]
        public string КНД
        {
            get { return _igbisnd.КНД ?? string.Empty; }
        }

        [InCameralCheckName("ДатаДок")]
        public string ДатаДок
        {
            get { return _igbisnd.ДатаДок ?? string.Empty; }
        }

        [InCameralCheckName("Период")]
        public string Период
        {
            get { return _igbisnd.Период ?? string.Empty; }
        }

        [InCameralCheckName("ОтчетныйГод")]
        public int ОтчетныйГод
        {
            get
            {
                // int.TryParse returns false and leaves output at 0 for null, empty, non-numeric
                // or out-of-range text. A missing or malformed ОтчетГод therefore reads as 0
                // instead of throwing, unlike the XmlConvert-based getters below. For example,
                // "abc" gives 0 and "7" gives 7.
                int output = 0;
                int.TryParse(_igbisnd.ОтчетГод, out output);
                return output;
            }
        }

        [InCameralCheckName("КодНО")]
        public string КодНО
        {
            get { return _igbisnd.КодНО ?? string.Empty; }
        }

        [InCameralCheckName("НомКорр")]
        public string НомКорр
        {
            get { return _igbisnd.НомКорр ?? string.Empty; }
        }

        [InCameralCheckName("ПоМесту")]
        public string ПоМесту
        {
            get { return _igbisnd.ПоМесту ?? string.Empty; }
        }
    }

    /// <summary>
    /// Section 1 view over one СумНалПУ element, with text fields defaulting to "" and НалПУ parsed
    /// as an integer.
    /// </summary>
    public class Раздел_1
    {
        private ФайлДокументИгБизНДСумНалПУ _sumnalpu;

        public Раздел_1(ФайлДокументИгБизНДСумНалПУ sumnalpu)
        {
            _sumnalpu = sumnalpu;
        }

        [InCameralCheckName("КБК")]
        public string КБК
        {
            get { return _sumnalpu.КБК ?? string.Empty; }
        }

        [InCameralCheckName("НалПУ")]
        public int НалПУ
        {
            // XmlConvert.ToInt32 follows XML Schema integer rules. Null becomes "0" and reads as
            // 0. Text such as "12.5" throws FormatException, and a value beyond Int32 range throws
            // OverflowException. A malformed amount therefore surfaces as an exception rather than
            // as 0.
            get { return XmlConvert.ToInt32(_sumnalpu.НалПУ ?? "0"); }
        }

        [InCameralCheckName("ОКТМО")]
        public string ОКТМО
        {
            get { return _sumnalpu.ОКТМО ?? string.Empty; }
        }
    }

    /// <summary>
    /// Section 2 view over РасчНал. The Строка_3_0xx and НалИсчисл getters read the РасчНалСтВс
    /// subtree and return 0 when either РасчНалСтВс or the requested attribute is null.
    /// </summary>
    public class Раздел_2
    {
        private ФайлДокументИгБизНДРасчНал _raschnal;

        public Раздел_2(ФайлДокументИгБизНДРасчНал raschnal)
        {
            _raschnal = raschnal;
        }

        [InCameralCheckName("Строка_3_020")]
        public int Строка_3_020
        {
            // Checks the parent element before the attribute, so an absent РасчНалСтВс gives 0
            // rather than dereferencing null. With КолОбВсего = "25" the result is 25.
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.КолОбВсего != null) ? _raschnal.РасчНалСтВс.КолОбВсего : "0"); }
        }

        [InCameralCheckName("Строка_3_030")]
        public int Строка_3_030
        {
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.КолОб_369 != null) ? _raschnal.РасчНалСтВс.КолОб_369 : "0"); }
        }

        [InCameralCheckName("Строка_3_040")]
        public int Строка_3_040
        {
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.КолОб_370 != null) ? _raschnal.РасчНалСтВс.КолОб_370 : "0"); }
        }

        [InCameralCheckName("Строка_3_050")]
        public int Строка_3_050
        {
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.КолОбУч_37012 != null) ? _raschnal.РасчНалСтВс.КолОбУч_37012 : "0"); }
        }

        [InCameralCheckName("Строка_3_060")]
        public int Строка_3_060
        {
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.КолОбУч_37034 != null) ? _raschnal.РасчНалСтВс.КолОбУч_37034 : "0"); }
        }

        [InCameralCheckName("НалИсчисл")]
        public int НалИсчисл
        {
            get { return XmlConvert.ToInt32((_raschnal.РасчНалСтВс != null && _raschnal.РасчНалСтВс.НалИсчисл != null) ? _raschnal.РасчНалСтВс.НалИсчисл : "0"); }
        }

        [InCameralCheckName("Разделы_2_1")]
        public List<Раздел_2_1> Разделы_2_1
        {
            get
            {
                // An absent РасчНалСтВс yields a new empty list, so callers can iterate without a
                // null check.
                if (_raschnal.РасчНалСтВс == null)
                {
                    return new List<Раздел_2_1>();
                }

                // Each РасчНалСт item becomes one Раздел_2_1, kept in the order of РасчНалСт. The
                // list is rebuilt on every read, so changes to it are not kept.
                return _raschnal.РасчНалСтВс.РасчНалСт.Select(a => new Раздел_2_1(a)).ToList();
            }
        }

        [InCameralCheckName("Игровые_автоматы")]
        public РасчНалТипКам Игровые_автоматы
        {
            get
            {
                // This and the four properties below each wrap a different РасчНал child in the
                // same РасчНалТипКам view.
                return _raschnal.РасчНалАвт.With(a => new РасчНалТипКам(a));
            }
        }

        [InCameralCheckName("Центры_Тот")]
        public РасчНалТипКам Центры_Тот
        {
            get
            {
                return _raschnal.РасчНалПЦТот.With(a => new РасчНалТипКам(a));
            }
        }

        [InCameralCheckName("Центры_Бук")]
        public РасчНалТипКам Центры_Бук
        {
            get
            {
                return _raschnal.РасчНалПЦБук.With(a => new РасчНалТипКам(a));
            }
        }

        [InCameralCheckName("Став_Тот")]
        public РасчНалТипКам Став_Тот
        {
            get
            {
                return _raschnal.РасчНалПрТот.With(a => new РасчНалТипКам(a));
            }
        }

        [InCameralCheckName("Став_Бук")]
        public РасчНалТипКам Став_Бук
        {
            get
            {
                return _raschnal.РасчНалПрБук.With(a => new РасчНалТипКам(a));
            }
        }
    }

    /// <summary>
    /// View over one РасчНалСт item taken from Раздел_2.Разделы_2_1. Each Строка getter parses one
    /// attribute, reading null as 0.
    /// </summary>
    public class Раздел_2_1
    {
        private ФайлДокументИгБизНДРасчНалРасчНалСтВсРасчНалСт _izmkolobper;

        public Раздел_2_1(ФайлДокументИгБизНДРасчНалРасчНалСтВсРасчНалСт izmkolobper)
        {
            _izmkolobper = izmkolobper;
        }

        [InCameralCheckName("Строка_010")]
        public int Строка_010
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПолей ?? "0"); }
        }

        [InCameralCheckName("Строка_020")]
        public int Строка_020
        {
            get { return XmlConvert.ToInt32(_izmkolobper.СтавНал_369 ?? "0"); }
        }

        [InCameralCheckName("Строка_030")]
        public int Строка_030
        {
            get { return XmlConvert.ToInt32(_izmkolobper.СтавНалУч_37012 ?? "0"); }
        }

        [InCameralCheckName("Строка_040")]
        public int Строка_040
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПолВсего ?? "0"); }
        }

        [InCameralCheckName("Строка_050")]
        public int Строка_050
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПол_369 ?? "0"); }
        }

        [InCameralCheckName("Строка_060")]
        public int Строка_060
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПол_370 ?? "0"); }
        }

        [InCameralCheckName("Строка_070")]
        public int Строка_070
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПолУч_37012 ?? "0"); }
        }

        [InCameralCheckName("Строка_080")]
        public int Строка_080
        {
            get { return XmlConvert.ToInt32(_izmkolobper.КолПолУч_37034 ?? "0"); }
        }

        [InCameralCheckName("Строка_090")]
        public int Строка_090
        {
            get { return XmlConvert.ToInt32(_izmkolobper.НалИсчисл ?? "0"); }
        }
    }

    /// <summary>
    /// Section 3 view over ИзмКолОбПер. It exposes totals from ИзмКолСтВс, a list of per-item rows,
    /// and five per-type blocks.
    /// </summary>
    public class Раздел_3
    {
        private ФайлДокументИгБизНДИзмКолОбПер _izmkolobper;

        public Раздел_3(ФайлДокументИгБизНДИзмКолОбПер izmkolobper)
        {
            _izmkolobper = izmkolobper;
        }

        [InCameralCheckName("Разделы_3_1")]
        public List<Раздел_3_1> Разделы_3_1
        {
            get
            {
                // Like Разделы_2_1, this returns an empty list when ИзмКолСтВс is absent.
                return _izmkolobper.ИзмКолСтВс.With(x => x.ИзмКолСт.Select(a => new Раздел_3_1(a)).ToList()) ?? new List<Раздел_3_1>();
            }
        }

        [InCameralCheckName("Строка_010")]
        public int Строка_010
        {
            // Like Строка_060 below, this checks ИзмКолСтВс for null, so a section 3 without
            // that element returns 0 here.
            get { return XmlConvert.ToInt32(_izmkolobper.ИзмКолСтВс.With(x => x.КолОбНачПер) ?? "0"); }
        }

        [InCameralCheckName("Строка_020")]
        public int Строка_020
        {
            // Строка_020 to Строка_050 follow Строка_010: take one count from ИзмКолСтВс, replace
            // null with "0", then parse.
            get { return XmlConvert.ToInt32(_izmkolobper.ИзмКолСтВс.With(x => x.КолОбУстДо15) ?? "0"); }
        }

        [InCameralCheckName("Строка_030")]
        public int Строка_030
        {
            get { return XmlConvert.ToInt32(_izmkolobper.ИзмКолСтВс.With(x => x.КолОбВыбПос15) ?? "0"); }
        }

        [InCameralCheckName("Строка_040")]
        public int Строка_040
        {
            get { return XmlConvert.ToInt32(_izmkolobper.ИзмКолСтВс.With(x => x.КолОбУстПос15) ?? "0"); }
        }

        [InCameralCheckName("Строка_050")]
        public int Строка_050
        {
            get { return XmlConvert.ToInt32(_izmkolobper.ИзмКолСтВс.With(x => x.КолОбВыбДо15) ?? "0"); }
        }

        [InCameralCheckName("Строка_060")]
        public int Строка_060
        {
            // Spells out the two null checks directly instead of going through With. With
            // КолОбКонПер = "42" the result is 42.
            get { return XmlConvert.ToInt32((_izmkolobper.ИзмКолСтВс != null && _izmkolobper.ИзмКолСтВс.КолОбКонПер != null) ? _izmkolobper.ИзмКолСтВс.КолОбКонПер : "0"); }
        }

        [InCameralCheckName("Игр_Авт")]
        public ИзмКолОбТипКам Игр_Авт
        {
            get
            {
                // Returns null rather than an empty view when ИзмКолАвт is absent, so callers must
                // check before reading counts from it.
                if (_izmkolobper.ИзмКолАвт == null)
                {
                    return null;
                }

                return new ИзмКолОбТипКам(_izmkolobper.ИзмКолАвт);
            }
        }

        [InCameralCheckName("ПЦ_Тот")]
        public ИзмКолОбТипКам ПЦ_Тот
        {
            get
            {
                // This and the three properties below wrap the other per-type children in the same
                // ИзмКолОбТипКам view, under the same null handling as the section 2 blocks.
                return _izmkolobper.ИзмКолПЦТот.With(a => new ИзмКолОбТипКам(a));
            }
        }

        [InCameralCheckName("ПЦ_Бук")]
        public ИзмКолОбТипКам ПЦ_Бук
        {
            get
            {
                return _izmkolobper.ИзмКолПЦБук.With(a => new ИзмКолОбТипКам(a));
            }
        }

        [InCameralCheckName("Пр_Тот")]
        public ИзмКолОбТипКам Пр_Тот
        {
            get
            {
                return _izmkolobper.ИзмКолПрТот.With(a => new ИзмКолОбТипКам(a));
            }
        }

        [InCameralCheckName("Пр_Бук")]
        public ИзмКолОбТипКам Пр_Бук
        {
            get
            {
                return _izmkolobper.ИзмКолПрБук.With(a => new ИзмКолОбТипКам(a));
            }
        }
    }

    /// <summary>
    /// View over one ИзмКолСт row of section 3. It exposes seven counts, each read as 0 when its
    /// attribute is null and parsed with XmlConvert otherwise.
    /// </summary>
    public class Раздел_3_1
    {
        private ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВсИзмКолСт _izmkolst;

        public Раздел_3_1(ФайлДокументИгБизНДИзмКолОбПерИзмКолСтВсИзмКолСт izmkolst)
        {
            _izmkolst = izmkolst;
        }

        [InCameralCheckName("Строка_010")]
        public int Строка_010
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолПолей ?? "0"); }
        }

        [InCameralCheckName("Строка_020")]
        public int Строка_020
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтНачПер ?? "0"); }
        }

        [InCameralCheckName("Строка_030")]
        public int Строка_030
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтУстДо15 ?? "0"); }
        }

        [InCameralCheckName("Строка_040")]
        public int Строка_040
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтВыбПос15 ?? "0"); }
        }

        [InCameralCheckName("Строка_050")]
        public int Строка_050
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтУстПос15 ?? "0"); }
        }

        [InCameralCheckName("Строка_060")]
        public int Строка_060
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтВыбДо15 ?? "0"); }
        }

        [InCameralCheckName("Строка_070")]
        public int Строка_070
        {
            get { return XmlConvert.ToInt32(_izmkolst.КолСтКонПер ?? "0"); }
        }
    }

    /// <summary>
    /// View shared by the five per-type blocks of section 2. The property names carry a кам suffix,
    /// while the InCameralCheckName values keep the plain attribute names.
    /// </summary>
    public class РасчНалТипКам
    {
        private РасчНалТип _raschnalavt;

        public РасчНалТипКам(РасчНалТип raschnalavt)
        {
            _raschnalavt = raschnalavt;
        }

        [InCameralCheckName("СтавНал")]
        public int СтавНалкам
        {
            get
            {
                // СтавНал goes through int.TryParse, so bad or out-of-range text gives 0. The four
                // counts below use XmlConvert.ToInt32 and throw instead. "abc" reads as 0 here but
                // would throw in КолОбВсегокам.
                int output = 0;
                int.TryParse(_raschnalavt.СтавНал, out output);
                return output;
            }
        }

        [InCameralCheckName("КолОбВсего")]
        public int КолОбВсегокам
        {
            get { return XmlConvert.ToInt32(_raschnalavt.КолОбВсего ?? "0"); }
        }

        [InCameralCheckName("КолОб_369")]
        public int КолОб_369кам
        {
            get { return XmlConvert.ToInt32(_raschnalavt.КолОб_369 ?? "0"); }
        }

        [InCameralCheckName("КолОб_370")]
        public int КолОб_370кам
        {
            get { return XmlConvert.ToInt32(_raschnalavt.КолОб_370 ?? "0"); }
        }

        [InCameralCheckName("НалИсчисл")]
        public int НалИсчислкам
        {
            get { return XmlConvert.ToInt32(_raschnalavt.НалИсчисл ?? "0"); }
        }
    }

    /// <summary>
    /// View shared by the section 3 per-type blocks. It exposes six counts from ИзмКолОбТип, each
    /// null replaced by "0" before XmlConvert parses it.
    /// </summary>
    public class ИзмКолОбТипКам
    {
        private ИзмКолОбТип _izmkolobtip;

        public ИзмКолОбТипКам(ИзмКолОбТип izmkolobtip)
        {
            _izmkolobtip = izmkolobtip;
        }

        [InCameralCheckName("КолОбНачПер")]
        public int КолОбНачПеркам
        {
            // A malformed count throws here as in the other XmlConvert getters. "3" reads as 3,
            // and a missing attribute reads as 0.
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбНачПер ?? "0"); }
        }

        [InCameralCheckName("КолОбУстДо15")]
        public int КолОбУстДо15кам
        {
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбУстДо15 ?? "0"); }
        }

        [InCameralCheckName("КолОбВыбПос15")]
        public int КолОбВыбПос15кам
        {
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбВыбПос15 ?? "0"); }
        }

        [InCameralCheckName("КолОбУстПос15")]
        public int КолОбУстПос15кам
        {
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбУстПос15 ?? "0"); }
        }

        [InCameralCheckName("КолОбВыбДо15")]
        public int КолОбВыбДо15кам
        {
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбВыбДо15 ?? "0"); }
        }

        [InCameralCheckName("КолОбКонПер")]
        public int КолОбКонПеркам
        {
            get { return XmlConvert.ToInt32(_izmkolobtip.КолОбКонПер ?? "0"); }
        }
    }
}
