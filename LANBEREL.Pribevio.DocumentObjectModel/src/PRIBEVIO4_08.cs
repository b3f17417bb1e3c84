/*
 * Maps an F4REPORT XML document in the fz122 namespace onto objects for XmlSerializer.
 * PRIBEVIO4_08 holds the four report sections, and the serializer fills them through element-bound
 * properties. The same sections are also exposed through read-only interface views. The title page
 * keeps its XML attributes as raw strings. Its typed properties parse those strings on every read
 * and format values back into them on every write, using the conversion helpers in BaseXmlObject.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.DocumentObjectModel
{
    public abstract class BaseXmlObject
    {
        /// <summary>
        /// Casting to object lets one null check cover both reference types and nullable value
        /// types. A null int? stays null, so XmlSerializer writes no attribute, while 25 becomes
        /// "25".
        /// </summary>
        protected string ToString<T>(T value)
        {
            if ((object)value == null)
            {
                return null;
            }
            return value.ToString();
        }

        /// <summary>
        /// Integers are parsed with the current culture. Missing or unparsable text, such as "" or
        /// "12.5", yields null instead of throwing, so a malformed attribute reads as absent.
        /// </summary>
        protected int? FromString(string value)
        {
            if (value == null)
            {
                return null;
            }
            int result;
            if (int.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }

        protected double? GetDoubleFromString(string value)
        {
            if (value == null)
            {
                return null;
            }
            double result;
            // Invariant culture keeps the decimal point fixed whatever the machine's locale.
            // NumberStyles.Number also accepts group separators, so "1,234.5" gives 1234.5, while
            // a comma in text without a point is read as the decimal separator, so "12,5" gives
            // 12.5. Text that does not parse yields null instead of throwing.
            if (value.IndexOf('.') < 0)
            {
                value = value.Replace(',', '.');
            }
            if (double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// A null value is passed straight to DateTime.TryParse, which returns false, so it yields
        /// null without a separate check.
        /// </summary>
        protected DateTime? GetDateFromString(string value)
        {
            DateTime result;
            // Current culture; a missing attribute or text that is not a date yields null.
            if (DateTime.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }
    }
    

    /// <summary>
    /// Root of the report document. The element-bound properties below are what XmlSerializer reads
    /// and writes, and any section missing from the XML stays null.
    /// </summary>
    [Serializable]
    [XmlRoot("F4REPORT", Namespace = "http://fz122.pribevio.ru")]
    public class PRIBEVIO4_08 : IFSS4_08
    {
        #region Блок элементов (XmlElement)

        [XmlElement("TITLE")]
        public ТитульныйЛист _титульныйЛист { get; set; }

        [XmlElement("F4INF1")]
        public Раздел1 _раздел1 { get; set; }

        [XmlElement("F4INFO")]
        public Раздел2 _раздел2 { get; set; }

        [XmlElement("F4DECODE")]
        public СКЕ _СКЕ { get; set; }

        #endregion

        #region Интерфейсная реализация классов

        /// <summary>
        /// These properties are get-only, so XmlSerializer does not bind them. They return the
        /// deserialized section objects, or null when that element was absent.
        /// </summary>
        public ТитульныйЛистТип ТитульныйЛист
        {
            get
            {
                return this._титульныйЛист;
            }
        }

        public Раздел1Тип Раздел1
        {
            get
            {
                return this._раздел1;
            }
        }

        public Раздел2Тип Раздел2
        {
            get
            {
                return this._раздел2;
            }
        }

        public СКЕТип СКЕ
        {
            get
            {
                return this._СКЕ;
            }
        }
        #endregion
    }

    /// <summary>
    /// Keeping the attributes as strings means any text loads without error. Validation happens
    /// only when a typed property parses it; for example, T1R1C2="25" gives ЧисленностьРаботников
    /// 25, while T1R1C2="n/a" gives null.
    /// </summary>
    public class ТитульныйЛист : BaseXmlObject, ТитульныйЛистТип
    {
        /// <summary>
        /// Период stays plain text and is never parsed, unlike the numeric attributes.
        /// </summary>
        [XmlAttribute("QUART_NUM")]
        public string _период { get; set; }

        [XmlAttribute("YEAR_NUM")]
        public string _календарныйГод { get; set; }

        [XmlAttribute("T1R2C2")]
        public string _изНихЖенщин { get; set; }

        [XmlAttribute("T1R1C2")]
        public string _численностьРаботников { get; set; }

        [XmlAttribute("TaxType")]
        public string _шифрСтрахователяЧ1 { get; set; }

        [XmlAttribute("TaxType2")]
        public string _шифрСтрахователяЧ2 { get; set; }

        #region ТитульныйЛистТип Members

        /// <summary>
        /// Assigning null clears the backing string, so the T1R2C2 attribute is left out when the
        /// object is serialized again.
        /// </summary>
        public int? ИзНихЖенщин
        {
            get
            {
                return FromString(this._изНихЖенщин);
            }
            set
            {
                this._изНихЖенщин = this.ToString(value);
            }
        }

        public int? ЧисленностьРаботников
        {
            get
            {
                return FromString(this._численностьРаботников);
            }
            set
            {
                this._численностьРаботников = this.ToString(value);
            }
        }

        public string ШифрСтрахователяЧ1
        {
            get
            {
                return this._шифрСтрахователяЧ1;
            }
            set
            {
                this._шифрСтрахователяЧ1 = value;
            }
        }

        public string ШифрСтрахователяЧ2
        {
            get
            {
                return this._шифрСтрахователяЧ2;
            }
            set
            {
                this._шифрСтрахователяЧ2 = value;
            }
        }

        public string Период
        {
            get
            {
                return this._период;
            }
            set
            {
                this._период = value;
            }
        }

        /// <summary>
        /// Reads YEAR_NUM on every access; text that is not an integer, such as "2020г", yields
        /// null.
        /// </summary>
        public int? КалендарныйГод
        {
            get
            {
                return FromString(this._календарныйГод);
            }
            set
            {
                this._календарныйГод = this.ToString(value);
            }
        }

        #endregion
    }

    /// <summary>
    /// Title page figures that the control relations read.
    /// </summary>
    public interface ТитульныйЛистТип
    {
        int? ИзНихЖенщин { get; }
        int? ЧисленностьРаботников { get; }
        string ШифрСтрахователяЧ1 { get; }
        string ШифрСтрахователяЧ2 { get; }
        string Период { get; }
        int? КалендарныйГод { get; }
    }

    /// <summary>
    /// СКЕ section (F4DECODE); the checks only test whether it is present.
    /// </summary>
    public interface СКЕТип
    {
    }

    /// <summary>
    /// The class has no members, so the contents of F4DECODE are not kept. Only whether the element
    /// was present shows, as a non-null _СКЕ on the report.
    /// </summary>
    public class СКЕ : BaseXmlObject, СКЕТип
    {
    }
}
