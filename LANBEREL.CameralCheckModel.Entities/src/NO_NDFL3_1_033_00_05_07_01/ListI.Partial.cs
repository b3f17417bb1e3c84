using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Attributes;
using System.Xml.Serialization;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_07_01
{
    public class ЛистИ
    {
        /// <summary>
        /// Shared source for every getter; it is only assigned in the constructor.
        /// </summary>
        private ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНов _imNow;

        /// <summary>
        /// imNow must not be null: the getters dereference it without a check, so a null passed
        /// here surfaces as a NullReferenceException on the first property read rather than at
        /// construction.
        /// </summary>
        public ЛистИ(ФайлДокументНДФЛ3ИтогУплВозвСведДохВычВычИмущНов imNow)
        {
            _imNow = imNow;
        }


        #region Пр.ФЛ-1 (правая часть)
        /// <summary>
        /// Text lines in this region return string.Empty rather than null when the value is absent,
        /// so callers can compare or concatenate without null checks.
        /// </summary>
        [InCameralCheckName("пп_1-1")]
        public string Строка010
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.КодНаимОб) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-2")]
        public string Строка020
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ВидСобствОб) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-3")]
        public string Строка030
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ПризнакНП) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-5")]
        public string Строка050
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ДатаАкт) ?? string.Empty ;
            }
        }

        [InCameralCheckName("пп_1-6")]
        public string Строка060
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ДатаРегЖил) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-7")]
        public string Строка070
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ДатаРегЗем) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-8")]
        public string Строка080
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ДатаЗаявВыч) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-9")]
        public string Строка090
        {
            get
            {
                return _imNow.СвОбъектРасх.With(r => r.ДолСобств) ?? string.Empty;
            }
        }

        [InCameralCheckName("пп_1-10")]
        public int Строка100
        {
            get
            {
                // int.TryParse sets result to 0 on failure anyway, so a missing, empty or
                // non-numeric value such as "abc" yields 0 while "2019" yields 2019; parsing uses
                // the current culture.
                int result = 0;
                int.TryParse(_imNow.СвОбъектРасх.With(r => r.ГодНачИспВыч) ?? "0", out result);
                return result;
            }
        }

        [InCameralCheckName("пп_1-11")]
        public double Строка110
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.СвОбъектРасх.With(d => d.СумРасхФакт) ?? "0");
            }
        }

        [InCameralCheckName("пп_1-12")]
        public double Строка120
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.СвОбъектРасх.With(d => d.СумФактУплПроц) ?? "0");
            }
        }
        #endregion

        /// <summary>
        /// From here the check name equals the property name, unlike the пп_1-N names above, and
        /// values come from РасчИмущВыч instead of СвОбъектРасх under the same null-means-0 rule.
        /// </summary>
        [InCameralCheckName("Строка130")]
        public double Строка130
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычНовЗачПред) ?? "0");
            }
        }

        [InCameralCheckName("Строка140")]
        public double Строка140
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычНовЗачПредНД) ?? "0");
            }
        }

        [InCameralCheckName("Строка150")]
        public double Строка150
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычНовЗачПредУп) ?? "0");
            }
        }

        [InCameralCheckName("Строка160")]
        public double Строка160
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычПроцЗачПред) ?? "0");
            }
        }

        [InCameralCheckName("Строка170")]
        public double Строка170
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычПроцЗачПредНД) ?? "0");
            }
        }

        [InCameralCheckName("Строка180")]
        public double Строка180
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычПроцЗачПредУп) ?? "0");
            }
        }

        [InCameralCheckName("Строка190")]
        public double Строка190
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ОстВычПршПред) ?? "0");
            }
        }
        [InCameralCheckName("Строка200")]
        public double Строка200
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ПроцПршПред) ?? "0");
            }
        }
        [InCameralCheckName("Строка210")]
        public double Строка210
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ВычНАУвед) ?? "0");
            }
        }
        [InCameralCheckName("Строка220")]
        public double Строка220
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ПроцНАУвед) ?? "0");
            }
        }
        [InCameralCheckName("Строка230")]
        public double Строка230
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.НалБаз13БезВыч) ?? "0");
            }
        }
        [InCameralCheckName("Строка240")]
        public double Строка240
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.РасхНовВычНД) ?? "0");
            }
        }
        [InCameralCheckName("Строка250")]
        public double Строка250
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ПроцВычНД) ?? "0");
            }
        }
        [InCameralCheckName("Строка260")]
        public double Строка260
        {
            get
            {
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ОстВычПрхСлед) ?? "0");
            }
        }
        [InCameralCheckName("Строка270")]
        public double Строка270
        {
            get
            {
                // Last line of the section; like the others it converts the stored string again on
                // every read, so reading it in a loop repeats the parse each time.
                return XmlConvert.ToDouble(_imNow.РасчИмущВыч.With(d => d.ПроцПрхСлед) ?? "0");
            }
        }
    }
}
