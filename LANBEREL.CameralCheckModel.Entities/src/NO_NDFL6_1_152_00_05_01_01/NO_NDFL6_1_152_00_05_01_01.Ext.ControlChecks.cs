// Classes of the format's XML schema that the control-ratio checks read, written from their use
// there in the shape of the format's other versions: scalar values are XML attributes, repeated
// elements are arrays.
namespace LANBEREL.CameralCheckModel.Entities.NO_NDFL6_1_152_00_05_01_01
{
    using System.Collections.Generic;
    using System.Linq;

    public partial class Раздел1
    {
        /// <summary>
        /// Строки 010 - 050 по каждой ставке налога
        /// </summary>
        public IEnumerable<Р1Строки> Р1Строки => (_data.СумСтавка ?? new ФайлДокументНДФЛ6ОбобщПоказСумСтавка[0]).Select(e => new Р1Строки(e)).ToList();

        /// <summary>
        /// Строка 060 - количество физических лиц, получивших доход
        /// </summary>
        public string Р1Стр060 => _data.КолФЛДоход;
    }

}
