using System;
using System.Xml;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	/// <summary>
    /// Класс листа 02, приложения 5 для декларации на прибыль.
    /// </summary>
    public class Лист02Приложение5
    {
        /// <summary>
        /// Must not be null; every getter dereferences it.
        /// </summary>
        private РаспрНалСубРФТип _subRf;

        public Лист02Приложение5(РаспрНалСубРФТип subRf)
        {
            _subRf = subRf;
        }

        /// <summary>
        /// Тип налогоплательщика.
        /// </summary>
        [InCameralCheckName("ТипНалогоплательщика")]
        public string ТипНалогоплательщика
        {
            get { return _subRf.ТипНП ?? String.Empty; }
        }

        /// <summary>
        /// Объект расчета (ОбРасч).
        /// </summary>
        [InCameralCheckName("РасчетСоставлен")]
        public string РасчетСоставлен
        {
            // Never null, like КППОП below; an absent value reads as an empty string.
            get { return _subRf.ОбРасч ?? String.Empty; }
        }

        /// <summary>
        /// КПП обособленного подразделения.
        /// </summary>
        [InCameralCheckName("КППОП")]
        public string КППОП
        {
            get { return _subRf.КППОП ?? String.Empty; }
        }

		/// <summary>
        /// Строка 030 (НалБазаОрг).
        /// </summary>
        [InCameralCheckName("Строка030")]
        public int Строка030
        {
            get
            {
                int number;
                int.TryParse(_subRf.НалБазаОрг, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 031 (НалБазаБезЛиквОП).
        /// </summary>
        [InCameralCheckName("Строка031")]
        public int Строка031
        {
            get
            {
                int number;
                int.TryParse(_subRf.НалБазаБезЛиквОП, out number);
                return number;
            }
        }

        /// <summary>
        /// Доля налоговой базы (ДоляНалБаз).
        /// </summary>
        [InCameralCheckName("Строка040")]
        public double Строка040
        {
            // XmlConvert uses invariant rules: the decimal separator is "." whatever the machine
            // culture, so "0.35" reads as 0.35. Unlike the TryParse lines, empty or malformed text
            // throws FormatException here. Only null is replaced by "0", because a null would
            // otherwise make the call throw.
            get { return XmlConvert.ToDouble(_subRf.ДоляНалБаз ?? "0"); }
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
                int.TryParse(_subRf.НалБазаДоля, out number);
                return number;
            }
        }

        /// <summary>
        /// Ставка налога в субъекте Российской Федерации (СтавНалСубРФ).
        /// </summary>
        [InCameralCheckName("Строка060")]
        public double Строка060
        {
            // Same invariant parsing as Строка040: "16.5" reads as 16.5, while "16,5" throws.
            get { return XmlConvert.ToDouble(_subRf.СтавНалСубРФ ?? "0"); }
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
                int.TryParse(_subRf.СумНал, out number);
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
                int.TryParse(_subRf.НалНачислСубРФ, out number);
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
                int.TryParse(_subRf.НалВыплВнеРФ, out number);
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
                int.TryParse(_subRf.СумНалП, out number);
                // Строка100 and Строка110 split one signed СумНалП. "300" gives 300 here and 0 in
                // Строка110; "-500" gives 0 here and -500 there. The two always add up to the
                // parsed value.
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
                int.TryParse(_subRf.СумНалП, out number);
                // Returns the negative value itself, not its magnitude. Zero and unparseable text
                // both give 0 here and in Строка100.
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
                int.TryParse(_subRf.МесАвПлат, out number);
                return number;
            }
        }

        /// <summary>
        /// Строка 130 (МесАвПлат1КвСлед).
        /// </summary>
        [InCameralCheckName("Строка130")]
        public int Строка130
        {
            get
            {
                int number;
                int.TryParse(_subRf.МесАвПлат1КвСлед, out number);
                return number;
            }
        }
	}
}
