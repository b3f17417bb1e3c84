// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    using System.Globalization;

    /// <summary>
    /// Строки 010 - 050 раздела 1 по одной ставке налога (элемент СумСтавка)
    /// </summary>
    public class Р1Строки
    {
        private readonly ФайлДокументНДФЛ6ОбобщПоказСумСтавка _data;

        public Р1Строки(ФайлДокументНДФЛ6ОбобщПоказСумСтавка data)
        {
            _data = data;
        }

        public double Р1Стр010 => Число(_data.Ставка);

        public double Р1Стр020 => (double)_data.НачислДох;

        public double Р1Стр030 => (double)_data.ВычетНал;

        public double Р1Стр040 => Число(_data.ИсчислНал);

        public double Р1Стр050 => Число(_data.АвансПлат);

        private static double Число(string значение)
        {
            double result;
            return double.TryParse(значение, NumberStyles.Number, CultureInfo.InvariantCulture, out result) ? result : 0;
        }
    }

}
