/*
 * Wraps one sales-book row and exposes its fields as read-only properties, each tagged with
 * InCameralCheckName carrying the property's own name. Getters read the wrapped object on every
 * call, so later changes to it show through.
 */
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Attributes;

namespace LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_04_01
{
	public class Лист2
	{
		private ФайлДокументКнигаПродКнПродСтр _data;

		public Лист2(ФайлДокументКнигаПродКнПродСтр data)
		{
			_data = data;
		}

		[InCameralCheckName("Строки010")]
		public List<string> Строки010
		{
			// Unlike the string rows, no default is put in here, so a null list comes back as
			// null.
			get { return _data.КодВидОпер; }
		}

		[InCameralCheckName("Строка020")]
		public string Строка020
		{
			// A null value becomes "0", so this getter never returns null; an empty string passes
			// through unchanged.
			get { return _data.НомСчФПрод ?? "0"; }
		}

		[InCameralCheckName("Строка170")]
		public string Строка170
		{
			get { return _data.СтоимПродСФ18 ?? "0"; }
		}

		[InCameralCheckName("Строка180")]
		public string Строка180
		{
			get { return _data.СтоимПродСФ10 ?? "0"; }
		}

		[InCameralCheckName("Строка190")]
		public string Строка190
		{
			get { return _data.СтоимПродСФ0 ?? "0"; }
		}

		[InCameralCheckName("Строка200")]
		public string Строка200
		{
			get { return _data.СумНДССФ18 ?? "0"; }
		}

		[InCameralCheckName("Строка210")]
		public string Строка210
		{
			get { return _data.СумНДССФ10 ?? "0"; }
		}
	}
}
