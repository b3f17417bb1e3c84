using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	/// <summary>
    /// Класс листа 02, приложения 6 для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение6
    {
        /// <summary>
        /// Must not be null; every getter dereferences it.
        /// </summary>
        private ФайлДокументПрибыльРасчНалРасчНалГруп _rnGroup;

        public Лист02Приложение6(ФайлДокументПрибыльРасчНалРасчНалГруп rnGroup)
        {
            _rnGroup = rnGroup;
        }

        /// <summary>
        /// Код ОКТМО.
        /// </summary>
        [InCameralCheckName("ОКТМО")]
        public long ОКТМО
        {
            // XmlConvert.ToInt64 throws FormatException on empty or non-numeric text, unlike the
            // TryParse lines; an eleven-digit code fits. Only null is mapped to 0. As a number the
            // code loses leading zeros ("04701000" becomes 4701000), so compare it as a number,
            // not as text.
            get { return XmlConvert.ToInt64(_rnGroup.ОКТМО ?? "0"); }
        }

        /// <summary>
        /// Строка 030 (НалБазаГр).
        /// </summary>
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалБазаГр, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 031 (НалБазаБезОП).
        /// </summary>
        [InCameralCheckName("Строка031")]
        public int Строка031
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалБазаБезОП, out number);
                return number;
            }
        }


        /// <summary>
        /// Доля налоговой базы (ДоляНалБаз).
        /// </summary>
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get
            {
                // Invariant parsing with "." as separator; malformed or empty text throws, and
                // null reads as 0.
                return XmlConvert.ToDouble(_rnGroup.ДоляНалБаз ?? "0");
            }
        }

        /// <summary>
        /// Налоговая база исходя из доли (НалБазаДоля).
        /// </summary>
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалБазаДоля, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 051 (НалБазаДоляСтН).
        /// </summary>
        [InCameralCheckName("Строка051")]
        public int Строка051
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалБазаДоляСтН, out number);
                return number;
            }
        }

        /// <summary>
        /// Сумма исчисленного налога (СумНал).
        /// </summary>
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.СумНал, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 080 (НалНачислСубРФ).
        /// </summary>
        [InCameralCheckName("Строка080")]
        public int Строка080
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалНачислСубРФ, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 090 (НалВыплВнеРФ).
        /// </summary>
        [InCameralCheckName("Строка090")]
        public int Строка090
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.НалВыплВнеРФ, out number);
                return number;
            }
        }

        /// <summary>
        /// Сумма налога (СумНалП), если она не отрицательна, иначе 0.
        /// </summary>
        [InCameralCheckName("Строка100")]
        public int Строка100
        {
            get
            {
                int number;
                int.TryParse(_rnGroup.СумНалП, out number);
                // Same split as in Приложение5: the non-negative part of СумНалП goes here, the
                // negative part to Строка110, and their sum equals the parsed value.
                return number < 0 ? 0 : number;
            }
        }

        /// <summary>
        /// Сумма налога (СумНалП), если она отрицательна, иначе 0.
        /// </summary>
        [InCameralCheckName("Строка110")]
        public int Строка110
        {
            get
            {
                int number;
                int.TryParse(_rnGroup.СумНалП, out number);
                // Keeps the minus sign; zero or unparseable text gives 0 in both lines.
                return number >= 0 ? 0 : number;
            }
        }

        /// <summary>
        /// Сумма ежемесячных авансовых платежей (МесАвПлат).
        /// </summary>
        [InCameralCheckName("Строка120")]
        public int Строка120
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.МесАвПлат, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 121 (МесАвПлат1КвСлед).
        /// </summary>
        [InCameralCheckName("Строка121")]
        public int Строка121
        {
            get 
            {
                int number;
                int.TryParse(_rnGroup.МесАвПлат1КвСлед, out number);
                return number;
            }
        }

        /// <summary>
        /// Список приложений 6a.
        /// </summary>
        [InCameralCheckName("Приложения6a")]
        public List<Лист02Приложение6a> Приложения6a
        {
            // Builds a new list of new 6a wrappers on every read, in source order. A null
            // РасчНалУчГруп makes Select throw ArgumentNullException, and an empty one gives an
            // empty list.
            get { return _rnGroup.РасчНалУчГруп.Select(s => new Лист02Приложение6a(s)).ToList(); }
        }
	}


	/// <summary>
    /// Класс листа 02, приложения 6a для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение6a
    {
        private ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп _rGroup;
        
        /// <summary>
        /// rGroup must not be null; every getter dereferences it.
        /// </summary>
        public Лист02Приложение6a(ФайлДокументПрибыльРасчНалРасчНалГрупРасчНалУчГруп rGroup)
        {
            _rGroup = rGroup;
        }

        /// <summary>
        /// Код ОКТМО.
        /// </summary>
        [InCameralCheckName("ОКТМО")]
        public long ОКТМО
        {
            // Same conversion as the group ОКТМО: throws on malformed text, maps null to 0 and
            // drops leading zeros.
            get { return XmlConvert.ToInt64(_rGroup.ОКТМО ?? "0"); }
        }

        /// <summary>
        /// Объект расчета (ОбРасч).
        /// </summary>
        [InCameralCheckName("ОбъектРасчета")]
        public string ОбъектРасчета
        {
            // Never null; an absent value reads as an empty string.
            get { return _rGroup.ОбРасч ?? String.Empty; }
        }

        /// <summary>
        /// Строка 030 (НалБазаГр).
        /// </summary>
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int number;
                int.TryParse(_rGroup.НалБазаГр, out number);
                return number;
            }
        }

		/// <summary>
        /// Строка 031 (НалБазаБезОП).
        /// </summary>
        [InCameralCheckName("Строка031")]
        public int Строка031
        {
            get
            {
                int number;
                int.TryParse(_rGroup.НалБазаБезОП, out number);
                return number;
            }
        }

        /// <summary>
        /// Доля налоговой базы (ДоляНалБаз).
        /// </summary>
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            get { return XmlConvert.ToDouble(_rGroup.ДоляНалБаз ?? "0"); }
        }

        /// <summary>
        /// Налоговая база исходя из доли (НалБазаДоля).
        /// </summary>
        [InCameralCheckName("Строка050")]
        public int Строка050
        {
            get
            {
                int number;
                int.TryParse(_rGroup.НалБазаДоля, out number);
                return number;
            }
        }

        /// <summary>
        /// Ставка налога в субъекте Российской Федерации (СтавНалСубРФ).
        /// </summary>
        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            // Invariant parsing; "," as the decimal separator throws FormatException.
            get { return XmlConvert.ToDouble(_rGroup.СтавНалСубРФ ?? "0"); }
        }

        /// <summary>
        /// Сумма исчисленного налога (СумНал).
        /// </summary>
        [InCameralCheckName("Строка070")]
        public int Строка070
        {
            get
            {
                int number;
                int.TryParse(_rGroup.СумНал, out number);
                return number;
            }
        }
	}
}
