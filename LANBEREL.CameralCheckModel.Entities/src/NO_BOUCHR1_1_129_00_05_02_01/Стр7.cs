/*
 * Exposes the off-balance reference section as read-only properties named СтрокаС plus a line
 * number, each taking one element from a fixed path under the stored section and wrapping it as
 * Справка1Тип through With. Lines ending in 0 read a group's Всего element, while the other lines
 * read named elements of the same group.
 */
using LANBEREL.CameralCheckModel.Attributes;
using LANBEREL.Utility.Extensions;



namespace LANBEREL.CameralCheckModel.Entities.NO_BOUCHR1_1_129_00_05_02_01
{
    public class Стр7
    {
    	/// <summary>
    	/// Set only in the constructor, without a check, and read by every getter.
    	/// </summary>
    	private ФайлДокументБалансСпрИмущОбЗС _str7;

        public Стр7(ФайлДокументБалансСпрИмущОбЗС str7)
        {
            _str7 = str7;
    	}

    	/// <summary>
    	/// Each get builds a new Справка1Тип; the attribute string repeats the property name,
    	/// including the С prefix.
    	/// </summary>
    	[InCameralCheckName("СтрокаС010")] public Справка1Тип СтрокаС010 { get { return _str7.ИмущПолПольз.Всего.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС011")] public Справка1Тип СтрокаС011 { get { return _str7.ИмущПолПольз.Недвиж.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС012")] public Справка1Тип СтрокаС012 { get { return _str7.ИмущПолПольз.НедвижНепр.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС015")] public Справка1Тип СтрокаС015 { get { return _str7.ИмущПолПольз.Движ.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС020")] public Справка1Тип СтрокаС020 { get { return _str7.МатЦенХран.Всего.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС030")] public Справка1Тип СтрокаС030 { get { return _str7.БланкСтрОтч.Всего.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС040")] public Справка1Тип СтрокаС040 { get { return _str7.ДолгНД.Всего.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС050")] public Справка1Тип СтрокаС050 { get { return _str7.МатЦенОплЦС.Всего.With( e => new Справка1Тип(e)); } }
    	/// <summary>
    	/// С051 to С055 read elements of МатЦенОплЦС, the group whose total is СтрокаС050.
    	/// </summary>
    	[InCameralCheckName("СтрокаС051")] public Справка1Тип СтрокаС051 { get { return _str7.МатЦенОплЦС.ОснСредств.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС052")] public Справка1Тип СтрокаС052 { get { return _str7.МатЦенОплЦС.ЦенДвИмущОС.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС054")] public Справка1Тип СтрокаС054 { get { return _str7.МатЦенОплЦС.МатЗапас.With( e => new Справка1Тип(e)); } }
    	[InCameralCheckName("СтрокаС055")] public Справка1Тип СтрокаС055 { get { return _str7.МатЦенОплЦС.ЦенДвИмущМЗ.With( e => new Справка1Тип(e)); } }
    }
}
