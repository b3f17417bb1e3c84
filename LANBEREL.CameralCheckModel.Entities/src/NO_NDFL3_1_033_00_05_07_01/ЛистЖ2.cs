using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    public class ЛистЖ2
    {
        /// <summary>
        /// Wrapped section, set once by the constructor and read by every getter; no getter checks
        /// it for null before dereferencing it.
        /// </summary>
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциал _social;

        public ЛистЖ2(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычСоциал social)
        {
            _social = social;
        }

        [InCameralCheckName("пп_1-1")]
        public double Строка010
        {
            get
            {
                // XmlConvert parses by invariant rules, so "1500.75" gives 1500.75 while a comma
                // decimal such as "1500,75" throws FormatException; only a null result from With
                // falls back to "0", which gives 0.0.
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоцБез2192.With(d => d.СумБлагЦел) ?? "0");
            }
        }
        [InCameralCheckName("пп_1-2")]
        public double Строка020
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоцБез2192.With(d => d.СумОбуч) ?? "0");
            }
        }
        [InCameralCheckName("пп_1-3")]
        public double Строка030
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоцБез2192.With(d => d.СумЛечен) ?? "0");
            }
        }
        [InCameralCheckName("пп_1-4")]
        public double Строка040
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоцБез2192.With(d => d.ИтогВычСоциал) ?? "0");
            }
        }

        [InCameralCheckName("пп_2-1")]
        public double Строка050
        {
            get
            {
                // Same conversion as rows 010–040, but taken from the РасчВычСоц2192 subsection,
                // so rows 020/050 and 030/060 read same-named fields from two different
                // subsections.
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумОбуч) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-2")]
        public double Строка060
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумЛечен) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-3")]
        public double Строка070
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумЛичСтрах) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-4")]
        public double Строка080
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумПенсСтрахДр) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-5")]
        public double Строка090
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумНгПенсСтрахДр) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-6")]
        public double Строка100
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.СумДопСтрахФЗ) ?? "0");
            }
        }
        [InCameralCheckName("пп_2-7")]
        public double Строка110
        {
            get
            {
                return System.Xml.XmlConvert.ToDouble(_social.РасчВычСоц2192.With(d => d.ИтогВычСоциал) ?? "0");
            }
        }
        [InCameralCheckName("Строка120")]
        public double Строка120
        {
            get
            {
                // Read directly from the section rather than from a subsection; unlike the other
                // rows, its attribute label matches the property name.
                return System.Xml.XmlConvert.ToDouble(_social.ИтогВычСоциал ?? "0");
            }
        }
    }
}
