/*
 * Wraps the asset section of a balance document and exposes each of its report lines as a
 * read-only property, so callers reach a line by a flat name instead of walking the nested
 * sections themselves. The constructor stores the section, and every getter then follows a fixed
 * path from it, hands the last element on that path to With and wraps that element in a
 * balance-line type.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    public class Стр4
    {
    	/// <summary>
    	/// Set only by the constructor and read by every getter; nothing in this class reassigns
    	/// it.
    	/// </summary>
    	private ФайлДокументБалансАктив _str4;

        /// <summary>
        /// The section is stored as given, with no check, so the caller must pass a usable object.
        /// </summary>
        public Стр4(ФайлДокументБалансАктив str4)
        {
            _str4 = str4;
    	}

    	/// <summary>
    	/// Only the final element of each path goes through With; the members before it are
    	/// dereferenced directly. A new wrapper is built on every get, and nothing is cached.
    	/// </summary>
    	[InCameralCheckName("Строка230")]public БалансТ2ип  Строка230 { get { return _str4.ФинАктив.РасчДоход.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка260")]public БалансТ2ип  Строка260 { get { return _str4.ФинАктив.РасчВыдАванс.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка290")]public БалансТ2ип  Строка290 { get { return _str4.ФинАктив.РасчКредит.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка291")]public БалансТ2ип  Строка291 { get { return _str4.ФинАктив.РасчКредит.ПредстКредит.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка292")]public БалансТ2ип  Строка292 { get { return _str4.ФинАктив.РасчКредит.ЦелИнКредит.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка310")]public БалансТ2ип  Строка310 { get { return _str4.ФинАктив.РасчПОтчЛиц.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка320")]public БалансТ2ип  Строка320 { get { return _str4.ФинАктив.РасчУщербИмущ.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка330")]public БалансТ2ип  Строка330 { get { return _str4.ФинАктив.ПрочРасчДеб.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка331")]public БалансТ2ип  Строка331 { get { return _str4.ФинАктив.ПрочРасчДеб.РасчНДС.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка333")]public БалансТ2ип  Строка333 { get { return _str4.ФинАктив.ПрочРасчДеб.РасчФОДен.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка335")]public БалансТ2ип  Строка335 { get { return _str4.ФинАктив.ПрочРасчДеб.РасчПрДеб.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка336")]public БалансК1Т2ип Строка336 { get { return _str4.ФинАктив.ПрочРасчДеб.РасчУчред.With( e => new БалансК1Т2ип(e)); } }
    	[InCameralCheckName("Строка337")]public БалансК1Т2ип Строка337 { get { return _str4.ФинАктив.ПрочРасчДеб.УмБалСтОЦИ.With( e => new БалансК1Т2ип(e)); } }
    	[InCameralCheckName("Строка338")]public БалансК1Т2ип Строка338 { get { return _str4.ФинАктив.ПрочРасчДеб.ЧистСтОЦИ.With( e => new БалансК1Т2ип(e)); } }
    	[InCameralCheckName("Строка370")]public БалансТ2ип  Строка370 { get { return _str4.ФинАктив.ВложФинАкт.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка371")]public БалансТ2ип  Строка371 { get { return _str4.ФинАктив.ВложФинАкт.ЦенБумКрАкц.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка372")]public БалансТ2ип  Строка372 { get { return _str4.ФинАктив.ВложФинАкт.АкцИнКапит.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка373")]public БалансТ2ип  Строка373 { get { return _str4.ФинАктив.ВложФинАкт.ИнФинАктив.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка400")]public БалансТ2ип  Строка400 { get { return _str4.ФинАктив.Итого.With( e => new БалансТ2ип(e)); } }
    	/// <summary>
    	/// Unlike the lines above, this one reads Баланс straight from the section root, not from
    	/// ФинАктив.
    	/// </summary>
    	[InCameralCheckName("Строка410")]public БалансТ2ип  Строка410 { get { return _str4.Баланс.With( e => new БалансТ2ип(e)); } }
    }
}
