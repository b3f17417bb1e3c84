/*
 * Wraps one ФайлДокументПрибыльНалУдНА and exposes three of its collections as lists of section
 * objects, rebuilt from the held document on every property read.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
	public class Лист03
	{
		ФайлДокументПрибыльНалУдНА _nalNa;

		public Лист03(ФайлДокументПрибыльНалУдНА nalNa)
		{
			_nalNa = nalNa;
		}

		/// <summary>
		/// Each read makes a new list of new Лист03РазделА objects, so adding or removing items in
		/// the returned list does not change НалДохДив.
		/// </summary>
		[Attributes.InCameralCheckName("РазделыА")]
		public List<Лист03РазделА> РазделыА { get { return _nalNa.НалДохДив.Select(s => new Лист03РазделА(s)).ToList(); } }

		[Attributes.InCameralCheckName("РазделыБ")]
		public List<Лист03РазделБ> РазделыБ { get { return _nalNa.НалДохЦБ.Select(s => new Лист03РазделБ(s)).ToList(); } }

		[Attributes.InCameralCheckName("РазделыВ")]
		public List<Лист03РазделВ> РазделыВ { get { return _nalNa.РеестрСумДив.Select(s => new Лист03РазделВ(s)).ToList(); } }
	}
}
