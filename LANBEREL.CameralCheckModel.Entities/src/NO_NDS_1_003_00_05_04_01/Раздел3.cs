using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01
{
    /// <summary>
    /// Раздел 3: Расчет суммы налога, подлежащей уплате в бюджет (возмещению из бюджета)
    /// </summary>
    public class Раздел3
    {
        /// <summary>
        /// Данные из файла обмена
        /// </summary>
        private НДССумУпл164 _data;

        /// <summary>
        /// Инициализирует новый экземпляр класса Раздел3
        /// </summary>
        /// <param name="data">Данные из файла обмена</param>
        public Раздел3(НДССумУпл164 data)
        {
            // data must not be null: no getter checks it, and each one dereferences _data first,
            // so a null here surfaces as a NullReferenceException on first property access.
            _data = data;
        }


        [InCameralCheckName("Строка010")]
        public Раздел3Строка Строка010
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.РеалТов18);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка020")]
        public Раздел3Строка Строка020
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.РеалТов10);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка030")]
        public Раздел3Строка Строка030
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.РеалТов118);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка040")]
        public Раздел3Строка Строка040
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.РеалТов110);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка050")]
        public Раздел3Строка Строка050
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.РеалПредИК);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка060")]
        public Раздел3Строка Строка060
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.ВыпСМРСоб);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка070")]
        public Раздел3Строка Строка070
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.ОплПредПост);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка080")]
        public string Строка080
        {
            get { return _data.СумНалОб.With(x => x.СумНалВосст).With(x => x.СумНалВс) ?? "0"; }
        }

        [InCameralCheckName("Строка090")]
        public string Строка090
        {
            get { return _data.СумНалОб.With(x => x.СумНалВосст).With(x => x.СумНал170_3_3) ?? "0"; }
        }

        [InCameralCheckName("Строка100")]
        public string Строка100
        {
            get { return _data.СумНалОб.With(x => x.СумНалВосст).With(x => x.СумНалОперСт0) ?? "0"; }
        }

        [InCameralCheckName("Строка105")]
        public Раздел3Строка Строка105
        {
            get
            {
                // Correction rows 105 to 109 mirror rows 010 to 050 through the Кор-prefixed
                // fields, and return null on absence in the same way.
                var data = _data.СумНалОб.With(x => x.КорРеалТов18);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка106")]
        public Раздел3Строка Строка106
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.КорРеалТов10);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка107")]
        public Раздел3Строка Строка107
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.КорРеалТов118);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка108")]
        public Раздел3Строка Строка108
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.КорРеалТов110);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка109")]
        public Раздел3Строка Строка109
        {
            get
            {
                var data = _data.СумНалОб.With(x => x.КорРеалПредИК);
                return data.IsNull() ? null : new Раздел3Строка(data);
            }
        }

        [InCameralCheckName("Строка110")]
        public string Строка110
        {
            get { return _data.СумНалОб.With(x => x.НалВосстОбщ) ?? "0"; }
        }

        [InCameralCheckName("Строка120")]
        public string Строка120
        {
            get { return _data.СумНалВыч.With(x => x.НалПредНППриоб) ?? "0"; }
        }

        [InCameralCheckName("Строка130")]
        public string Строка130
        {
            get { return _data.СумНалВыч.With(x => x.НалПредНППок) ?? "0"; }
        }

        [InCameralCheckName("Строка140")]
        public string Строка140
        {
            get { return _data.СумНалВыч.With(x => x.НалИсчСМР) ?? "0"; }
        }

        [InCameralCheckName("Строка150")]
        public string Строка150
        {
            get { return _data.СумНалВыч.With(x => x.НалУплТамож) ?? "0"; }
        }

        [InCameralCheckName("Строка160")]
        public string Строка160
        {
            get { return _data.СумНалВыч.With(x => x.НалУплНОТовТС) ?? "0"; }
        }

        [InCameralCheckName("Строка170")]
        public string Строка170
        {
            get { return _data.СумНалВыч.With(x => x.НалИсчПрод) ?? "0"; }
        }

        [InCameralCheckName("Строка180")]
        public string Строка180
        {
            get { return _data.СумНалВыч.With(x => x.НалУплПокНА) ?? "0"; }
        }

        [InCameralCheckName("Строка190")]
        public string Строка190
        {
            get { return _data.СумНалВыч.With(x => x.НалВычОбщ) ?? "0"; }
        }


        [InCameralCheckName("Строка200")]
        public string Строка200
        {
            get { return _data.НалПУ164 ?? "0"; }
        }

        [InCameralCheckName("Строка210")]
        public string Строка210
        {
            get
            {
                // A missing total and any non-negative total both produce "0"; only the null case
                // is separated out by Строка210Существует.
                if (_data.НалПУ164 == null)
                    return "0";
                int val;
                // int.TryParse rejects fractional or out-of-range text, so such a value falls
                // through to "0". For example "12.5" gives "0", "-1500" gives "-1500" and "2300"
                // gives "0".
                if (int.TryParse(_data.НалПУ164, out val))
                {
                    if (val < 0)
                        return val.ToString();
                }
                return "0";
            }
        }

        [InCameralCheckName("Строка210Существует")]
        public bool Строка210Существует
        {
            // This is true for any filed value, including "0" or non-numeric text, so it tells an
            // absent total apart from one that merely produced "0".
            get { return _data.НалПУ164 != null; }
        }
    }

    /// <summary>
    /// Строка раздела 3
    /// </summary>
    public class Раздел3Строка
    {
        /// <summary>
        /// Раздел3 only constructs this wrapper after checking the value is not null.
        /// </summary>
        private СведСумНал _data;

        public Раздел3Строка(СведСумНал data)
        {
            _data = data;
        }

        [InCameralCheckName("Графа5")]
        public string Графа5
        {
            // The row exists, but its СумНал may still be missing; "0" is returned then.
            get { return _data.СумНал ?? "0"; }
        }
    }
}
