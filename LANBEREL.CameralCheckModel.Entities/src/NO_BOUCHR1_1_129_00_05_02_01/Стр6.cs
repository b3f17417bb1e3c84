/*
 * Exposes report lines from the liabilities section as read-only properties: the obligations
 * subtotal, the financial result and the closing balance. Each getter walks a fixed path from the
 * stored section, passes the final element to With and wraps it in the type declared for that
 * line, building a new wrapper on every get.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    public class Стр6
    {
    	/// <summary>
    	/// Stored by the constructor as passed and never reassigned in this class.
    	/// </summary>
    	private ФайлДокументБалансПассив _str6;

        public Стр6(ФайлДокументБалансПассив str6)
        {
            _str6 = str6;
    	}

    	[InCameralCheckName("Строка530")]  public БалансТ2ип     Строка530  { get { return _str6.Обязат.ПрРасчКредит.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка531Н")] public СБалK2Тип      Строка531Н { get { return _str6.Обязат.ПрРасчКредит.РасчВремСр.НачГод.With( e => new СБалK2Тип(e)); } }
    	[InCameralCheckName("Строка531К")] public СБалK2Тип      Строка531К { get { return _str6.Обязат.ПрРасчКредит.РасчВремСр.КонПер.With( e => new СБалK2Тип(e)); } }
    	[InCameralCheckName("Строка532")]  public БалансТ2ип     Строка532  { get { return _str6.Обязат.ПрРасчКредит.РасчДепонент.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка533")]  public БалансТ2ип     Строка533  { get { return _str6.Обязат.ПрРасчКредит.РасчУдержОТ.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка534")]  public БалансТ2ип     Строка534  { get { return _str6.Обязат.ПрРасчКредит.РасчВнВедоств.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка536")]  public БалансТ2ип     Строка536  { get { return _str6.Обязат.ПрРасчКредит.РасчПрочКред.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка600")]  public БалансТ2ип     Строка600  { get { return _str6.Обязат.Итого.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка620")]  public БалансТ2ип     Строка620  { get { return _str6.ФинРезул.ФинРезХозСуб.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка623")]  public БалансТ2ип     Строка623  { get { return _str6.ФинРезул.ФинРезХозСуб.ФинРезПрОПер.With( e => new БалансТ2ип(e)); } }
    	/// <summary>
    	/// The lower-case suffix in both the name and the attribute string sets this apart from
    	/// Строка623 above, and this line uses БалансК1Т2ип.
    	/// </summary>
    	[InCameralCheckName("Строка623к")] public БалансК1Т2ип   Строка623к { get { return _str6.ФинРезул.ФинРезХозСуб.ФинРезНАмОЦИ.With( e => new БалансК1Т2ип(e)); } }
    	[InCameralCheckName("Строка624")]  public БалансТ2ип     Строка624  { get { return _str6.ФинРезул.ФинРезХозСуб.ДохБудПер.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка625")]  public БалансТ2ип     Строка625  { get { return _str6.ФинРезул.ФинРезХозСуб.РасхБудПер.With( e => new БалансТ2ип(e)); } }
    	/// <summary>
    	/// Reads Баланс from the section root, outside Обязат and ФинРезул.
    	/// </summary>
    	[InCameralCheckName("Строка900")]  public БалансТ2ип     Строка900  { get { return _str6.Баланс.With( e => new БалансТ2ип(e)); } }
    }
}
