/*
 * Exposes the obligations part of the liabilities section as one property per report line, each
 * following a fixed path from the stored object and wrapped as БалансТ2ип through With. Every line
 * here uses that single wrapper type, and the paths begin one level lower than in Стр4, directly
 * at the obligation groups.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;


namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    public class Стр5
    {
    	/// <summary>
    	/// Assigned once in the constructor, without a check, and read by every getter.
    	/// </summary>
    	private ФайлДокументБалансПассивОбязат _str5;

        public Стр5(ФайлДокументБалансПассивОбязат str5)
        {
            _str5 = str5;
    	}

    	/// <summary>
    	/// The attribute string equals the property name; the Всего element holds the group line,
    	/// and the numbered sub-lines after it read sibling elements of the same group.
    	/// </summary>
    	[InCameralCheckName("Строка470")]public БалансТ2ип Строка470 { get { return _str5.РасчКДолгОбяз.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка471")]public БалансТ2ип Строка471 { get { return _str5.РасчКДолгОбяз.ДолгОбязРуб.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка472")]public БалансТ2ип Строка472 { get { return _str5.РасчКДолгОбяз.ДолгОбязИнКр.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка474")]public БалансТ2ип Строка474 { get { return _str5.РасчКДолгОбяз.ДолгОбязВал.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка490")]public БалансТ2ип Строка490 { get { return _str5.РасчПрОбяз.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка510")]public БалансТ2ип Строка510 { get { return _str5.РасчПлатБюдж.Всего.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка511")]public БалансТ2ип Строка511 { get { return _str5.РасчПлатБюдж.РасчНДФЛ.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка512")]public БалансТ2ип Строка512 { get { return _str5.РасчПлатБюдж.РасчВзнОСС.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка513")]public БалансТ2ип Строка513 { get { return _str5.РасчПлатБюдж.РасчПриб.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка514")]public БалансТ2ип Строка514 { get { return _str5.РасчПлатБюдж.РасчНДС.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка515")]public БалансТ2ип Строка515 { get { return _str5.РасчПлатБюдж.РасчИнПлат.With( e => new БалансТ2ип(e)); } }
    	[InCameralCheckName("Строка516")]public БалансТ2ип Строка516 { get { return _str5.РасчПлатБюдж.РасчВзнМПС.With( e => new БалансТ2ип(e)); } }
    }
}
