using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_05_01
{
	/// <summary>
    /// Класс листа 03 для декларации на прибыль.
    /// </summary>
    public class Лист03
    {
        /// <summary>
        /// Must not be null; each list getter dereferences it.
        /// </summary>
        private ФайлДокументПрибыльНалУдНА _nalNa;

        public Лист03(ФайлДокументПрибыльНалУдНА nalNa)
        {
            _nalNa = nalNa;
        }

        /// <summary>
        /// Список разделов А листа 03
        /// </summary>
        [InCameralCheckName("РазделыА")]
        public List<Лист03РазделА> РазделыА
        {
            // Each of the three lists is rebuilt from its source collection on every read, in
            // source order. A null collection makes Select throw, and an empty one gives an empty
            // list.
            get { return _nalNa.НалДохДив.Select(s => new Лист03РазделА(s)).ToList(); }
        }

        /// <summary>
        /// Список разделов Б листа 03
        /// </summary>
        [InCameralCheckName("РазделыБ")]
        public List<Лист03РазделБ> РазделыБ
        {
            get { return _nalNa.НалДохЦБ.Select(s => new Лист03РазделБ(s)).ToList(); }
        }

        /// <summary>
        /// Список разделов В листа 03
        /// </summary>
        [InCameralCheckName("РазделыВ")]
        public List<Лист03РазделВ> РазделыВ
        {
            get { return _nalNa.РеестрСумДив.Select(s => new Лист03РазделВ(s)).ToList(); }
        }
	}
}
