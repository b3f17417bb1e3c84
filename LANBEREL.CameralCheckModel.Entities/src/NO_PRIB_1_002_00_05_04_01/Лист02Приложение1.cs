/*
 * Exposes the revenue appendix of the wrapped profit-tax document as named properties, each tagged
 * with a line code through InCameralCheckName. The constructor stores one document reference, and
 * every getter walks its own path through that shared document on each read, with nothing cached
 * between reads. The numeric getters hand the string they reach to long.TryParse and return its
 * out value, while the taxpayer-type getter returns text.
 */
using LANBEREL.Utility.Extensions;

namespace LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_04_01
{
	/// <summary>
	/// Read-only view of the revenue appendix lines for desk-audit checks. Every numeric line reads
	/// a string field from the wrapped document and returns it as a long, falling back to 0 when
	/// any link in the path is null or the text is not a valid long.
	/// </summary>
	public class Лист02Приложение1
	{
		/// <summary>
		/// The single source every getter reads; it is assigned only in the constructor, and no
		/// getter writes to it.
		/// </summary>
		private ФайлДокументПрибыльРасчНалДохРеалВнеРеал _dohReal;

		/// <summary>
		/// Takes the document as given with no null check; the numeric getters reach it through
		/// With chains, while ТипНалогоплательщика dereferences it directly.
		/// </summary>
		public Лист02Приложение1(ФайлДокументПрибыльРасчНалДохРеалВнеРеал dohReal)
		{
			_dohReal = dohReal;
		}

		#region Шапка формы

        /// <summary>
        /// Reads ТипНП without a With chain, so this getter needs a non-null document; a null ТипНП
        /// comes back as an empty string rather than null.
        /// </summary>
        [Attributes.InCameralCheckName("ТипНалогоплательщика")]
		public string ТипНалогоплательщика { get { return _dohReal.ТипНП??string.Empty; } }

		#endregion


		#region Доходы

		/// <summary>
		/// The attribute code is zero-padded to three digits (Строка010) while the property is
		/// named Строка10, so for Строка10 to Строка14 the property name and the check code differ.
		/// </summary>
		[Attributes.InCameralCheckName("Строка010")]
		public long Строка10
		{
			get
			{
                long value = 0;
                // TryParse always overwrites value, so the initial 0 is not what produces the
                // fallback: a null, empty or non-numeric string, or a number beyond long's range
                // such as 9223372036854775808, sets it to 0 and returns false. That false result
                // is ignored, so a failed parse looks the same as a real zero. Surrounding spaces
                // and a leading sign are accepted, so " -500 " yields -500.
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеал).With(x => x.ВырРеалВс), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка011")]
		public long Строка11
		{
			get
			{
                long value = 0;
                // Same parse as Строка10, but ending at the ВырРеалТовСоб child of the same
                // ВырРеал node.
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеал).With(x => x.ВырРеалТовСоб), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка012")]
		public long Строка12
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеал).With(x => x.ВырРеалТовПок), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка013")]
		public long Строка13
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеал).With(x => x.ВырРеалИмПрав), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка014")]
		public long Строка14
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеал).With(x => x.ВырРеалИмПроч), out value);
				return value;
			}
		}
		#endregion


		#region Выручка от реализации ценных бумаг и иных активов
	
		[Attributes.InCameralCheckName("Строка020")]
		public long Строка020
		{
			get
			{
                long value = 0;
                // Строка020 to Строка022 share the ВырРеалЦБ node instead of ВырРеал, so they
                // depend on a different part of the document than the lines above.
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалЦБ).With(x => x.ВырРеалЦБВс), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка021")]
		public long Строка021
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалЦБ).With(x => x.ОтклВырЦБМин), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка022")]
		public long Строка022
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалЦБ).With(x => x.ОтклВырЦБРасч), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка023")]
		public long Строка023
		{
			get
			{
                long value = 0;
                // Строка023, Строка030 and Строка040 take their string straight off ДохРеал, one
                // With step shorter than the lines above.
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалПред), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка030")]
		public long Строка030
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалОпер32), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка040")]
		public long Строка040
		{
			get
			{
                long value = 0;
                // The total is returned as stored and is not derived from the lines above, so a
                // total that disagrees with them comes back unchanged.
                long.TryParse(_dohReal.With(d => d.ДохРеал)
                                .With(r => r.ВырРеалИтог), out value);
                return value;
			}
		}
		#endregion


		#region Страница 02 (Продолжение) 'Расчет налоговой базы при реализации товаров (работ, услуг) и иных активов'
		#region Внереализационные доходы
		[Attributes.InCameralCheckName("Строка100")]
		public long Строка100
		{
			get
			{
                long value = 0;
                // Строка100 to Строка107 switch to the ДохВнеРеал branch of the document, each
                // reading one field directly from it.
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохВс), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка101")]
		public long Строка101
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохПр), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка102")]
		public long Строка102
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохСт), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка103")]
		public long Строка103
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохБезв), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка104")]
		public long Строка104
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохИзл), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка105")]
		public long Строка105
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохВРасх), out value);
                return value;
			}
		}
		[Attributes.InCameralCheckName("Строка106")]
		public long Строка106
		{
			get
			{
                long value = 0;
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохРынЦБДД), out value);
                return value;
			}
		}

		[Attributes.InCameralCheckName("Строка107")]
		public long Строка107
		{
			get
			{
                long value = 0;
                // Long parsing uses the current culture and rejects decimals, so "12.50" reads as 0
                // rather than being truncated.
                long.TryParse(_dohReal.With(d => d.ДохВнеРеал)
                                .With(r => r.ВнеРеалДохКор), out value);
                // For example, a ВнеРеалДохКор of "1500" returns 1500, and a negative text such as
                // "-20" returns -20, since the sign is allowed.
                return value;
			}
		}
        #endregion
        #endregion
	}
}
