/*
 * Exposes table 3 of a pension fund balance-sheet appendix as flat integer values for the
 * camera-check rules, each read-only property tagged with an InCameralCheckName key naming its row
 * and column (rows 600 to 690, columns 3 to 6). Every getter walks a fixed path from the wrapped
 * document, through ДвижИмущНакоп and mostly ФинВлож, down to one of СумНач, Увелич, Уменьш or
 * СумКон, and parses that string with XmlConvert.ToInt32. A null leaf becomes "0" and so reads as
 * 0, "1500" reads as 1500, and text that is not an integer, or lies outside the Int32 range,
 * throws. Nothing is cached, so each read parses again. Код672Доп builds a new list of new
 * СтрокаДва objects from ДопНаим on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Attributes;
using System.Xml;

namespace LANBEREL.CameralCheckModel.Entities.NO_BONPF5_1_052_00_05_03_01
{
    /// <summary>
    /// Таблица 3 приложения бухгадлтерского баланса НПФ
    /// </summary>
    public class Лист3
    {
        /// <summary>
        /// The one piece of state every property reads through, assigned only by the constructor in
        /// the code here. The `?? "0"` guards cover only the final value on each path. Every node
        /// before it, such as ДвижИмущНакоп, ФинВлож, ЦенБумРФ or Долгосроч, is dereferenced
        /// directly, so the wrapped document must have all of them present. Otherwise reading any
        /// property whose path crosses a missing node throws, not returns 0. Reads are live, so
        /// changes to the wrapped object after construction appear in later reads.
        /// </summary>
        ФайлДокументПрилБалансНПФ _list3;
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="list3">Таблица 3</param>
        public Лист3(ФайлДокументПрилБалансНПФ list3)
        {
            // Stores the argument as it is, with no check, parsing or conversion. A missing or
            // malformed table therefore does not fail here. It fails only when a property is first
            // read and its getter dereferences this field or parses the text it reaches.
            _list3 = list3;
        }

        #region Строка 600

        /// <summary>
        /// КС_600_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/СумНач
        /// </summary>
        [InCameralCheckName("Код600Гр3")]
        public Int32 Код600Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.СумНач ?? "0"); } }

        /// <summary>
        /// КС_600_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/Увелич
        /// </summary>
        [InCameralCheckName("Код600Гр4")]
        public Int32 Код600Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.Увелич ?? "0"); } }

        /// <summary>
        /// КС_600_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/Уменьш
        /// </summary>
        [InCameralCheckName("Код600Гр5")]
        public Int32 Код600Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_600_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/СумКон
        /// </summary>
        [InCameralCheckName("Код600Гр6")]
        public Int32 Код600Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.СумКон ?? "0"); } }

        #endregion

        #region Строка 610

        /// <summary>
        /// КС_610_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/СумНач
        /// </summary>
        [InCameralCheckName("Код610Гр3")]
        public Int32 Код610Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.СумНач ?? "0"); } }

        /// <summary>
        /// КС_610_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Увелич
        /// </summary>
        [InCameralCheckName("Код610Гр4")]
        public Int32 Код610Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Увелич ?? "0"); } }

        /// <summary>
        /// КС_610_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Уменьш
        /// </summary>
        [InCameralCheckName("Код610Гр5")]
        public Int32 Код610Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_610_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/СумКон
        /// </summary>
        [InCameralCheckName("Код610Гр6")]
        public Int32 Код610Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.СумКон ?? "0"); } }

        #endregion

        #region Строка 611

        /// <summary>
        /// КС_611_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код611Гр3")]
        public Int32 Код611Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_611_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код611Гр4")]
        public Int32 Код611Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_611_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код611Гр5")]
        public Int32 Код611Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_611_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код611Гр6")]
        public Int32 Код611Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 612

        /// <summary>
        /// КС_612_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код612Гр3")]
        public Int32 Код612Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_612_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код612Гр4")]
        public Int32 Код612Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_612_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код612Гр5")]
        public Int32 Код612Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_612_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумРФ/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код612Гр6")]
        public Int32 Код612Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумРФ.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 620

        /// <summary>
        /// КС_620_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/СумНач
        /// </summary>
        [InCameralCheckName("Код620Гр3")]
        public Int32 Код620Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.СумНач ?? "0"); } }

        /// <summary>
        /// КС_620_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Увелич
        /// </summary>
        [InCameralCheckName("Код620Гр4")]
        public Int32 Код620Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Увелич ?? "0"); } }

        /// <summary>
        /// КС_620_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Уменьш
        /// </summary>
        [InCameralCheckName("Код620Гр5")]
        public Int32 Код620Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_620_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/СумКон
        /// </summary>
        [InCameralCheckName("Код620Гр6")]
        public Int32 Код620Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.СумКон ?? "0"); } }

        #endregion

        #region Строка 621

        /// <summary>
        /// КС_621_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код621Гр3")]
        public Int32 Код621Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_621_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код621Гр4")]
        public Int32 Код621Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_621_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код621Гр5")]
        public Int32 Код621Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_621_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код621Гр6")]
        public Int32 Код621Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 622

        /// <summary>
        /// КС_622_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код622Гр3")]
        public Int32 Код622Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_622_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код622Гр4")]
        public Int32 Код622Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_622_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код622Гр5")]
        public Int32 Код622Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_622_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумСуб/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код622Гр6")]
        public Int32 Код622Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумСуб.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 630

        /// <summary>
        /// КС_630_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/СумНач
        /// </summary>
        [InCameralCheckName("Код630Гр3")]
        public Int32 Код630Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.СумНач ?? "0"); } }

        /// <summary>
        /// КС_630_Гр4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Увелич
        /// </summary>
        [InCameralCheckName("Код630Гр4")]
        public Int32 Код630Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Увелич ?? "0"); } }

        /// <summary>
        /// КС_630_Гр5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Уменьш
        /// </summary>
        [InCameralCheckName("Код630Гр5")]
        public Int32 Код630Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_630_Гр6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/СумКон 
        /// </summary>
        [InCameralCheckName("Код630Гр6")]
        public Int32 Код630Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.СумКон ?? "0"); } }

        #endregion

        #region Строка 631

        /// <summary>
        /// КС_631_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код631Гр3")]
        public Int32 Код631Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_631_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код631Гр4")]
        public Int32 Код631Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_631_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код631Гр5")]
        public Int32 Код631Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_631_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код631Гр6")]
        public Int32 Код631Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 632

        /// <summary>
        /// КС_632_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код632Гр3")]
        public Int32 Код632Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_632_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код632Гр4")]
        public Int32 Код632Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_632_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код632Гр5")]
        public Int32 Код632Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_632_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ОблДрЭмит/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код632Гр6")]
        public Int32 Код632Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ОблДрЭмит.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 640

        /// <summary>
        /// КС_640_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/СумНач
        /// </summary>
        [InCameralCheckName("Код640Гр3")]
        public Int32 Код640Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.СумНач ?? "0"); } }

        /// <summary>
        /// КС_640_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Увелич
        /// </summary>
        [InCameralCheckName("Код640Гр4")]
        public Int32 Код640Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Увелич ?? "0"); } }

        /// <summary>
        /// КС_640_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Уменьш
        /// </summary>
        [InCameralCheckName("Код640Гр5")]
        public Int32 Код640Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_640_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/СумКон
        /// </summary>
        [InCameralCheckName("Код640Гр6")]
        public Int32 Код640Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.СумКон ?? "0"); } }

        #endregion

        #region Строка 641

        /// <summary>
        /// КС_641_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код641Гр3")]
        public Int32 Код641Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_641_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код641Гр4")]
        public Int32 Код641Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_641_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код641Гр5")]
        public Int32 Код641Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_641_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код641Гр6")]
        public Int32 Код641Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 642

        /// <summary>
        /// КС_642_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код642Гр3")]
        public Int32 Код642Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_642_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код642Гр4")]
        public Int32 Код642Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_642_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код642Гр5")]
        public Int32 Код642Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_642_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцЭмитОАО/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код642Гр6")]
        public Int32 Код642Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцЭмитОАО.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 650

        /// <summary>
        /// КС_650_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/СумНач
        /// </summary>
        [InCameralCheckName("Код650Гр3")]
        public Int32 Код650Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.СумНач ?? "0"); } }

        /// <summary>
        /// КС_650_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Увелич
        /// </summary>
        [InCameralCheckName("Код650Гр4")]
        public Int32 Код650Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Увелич ?? "0"); } }

        /// <summary>
        /// КС_650_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Уменьш
        /// </summary>
        [InCameralCheckName("Код650Гр5")]
        public Int32 Код650Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_650_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/СумКон
        /// </summary>
        [InCameralCheckName("Код650Гр6")]
        public Int32 Код650Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.СумКон ?? "0"); } }

        #endregion

        #region Строка 651

        /// <summary>
        /// КС_651_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код651Гр3")]
        public Int32 Код651Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_651_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код651Гр4")]
        public Int32 Код651Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_651_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код651Гр5")]
        public Int32 Код651Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_651_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код651Гр6")]
        public Int32 Код651Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 652

        /// <summary>
        /// КС_652_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код652Гр3")]
        public Int32 Код652Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_652_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код652Гр4")]
        public Int32 Код652Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_652_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код652Гр5")]
        public Int32 Код652Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_652_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/АкцИнвФонд/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код652Гр6")]
        public Int32 Код652Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.АкцИнвФонд.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 660

        /// <summary>
        /// КС_660_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/СумНач
        /// </summary>
        [InCameralCheckName("Код660Гр3")]
        public Int32 Код660Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.СумНач ?? "0"); } }

        /// <summary>
        /// КС_660_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Увелич
        /// </summary>
        [InCameralCheckName("Код660Гр4")]
        public Int32 Код660Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Увелич ?? "0"); } }

        /// <summary>
        /// КС_660_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Уменьш
        /// </summary>
        [InCameralCheckName("Код660Гр5")]
        public Int32 Код660Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_660_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/СумКон
        /// </summary>
        [InCameralCheckName("Код660Гр6")]
        public Int32 Код660Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.СумКон ?? "0"); } }

        #endregion

        #region Строка 661

        /// <summary>
        /// КС_661_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код661Гр3")]
        public Int32 Код661Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_661_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код661Гр4")]
        public Int32 Код661Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_661_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код661Гр5")]
        public Int32 Код661Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_661_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код661Гр6")]
        public Int32 Код661Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 662

        /// <summary>
        /// КС_662_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код662Гр3")]
        public Int32 Код662Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_662_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код662Гр4")]
        public Int32 Код662Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_662_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код662Гр5")]
        public Int32 Код662Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_662_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ЦенБумИпот/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код662Гр6")]
        public Int32 Код662Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.ЦенБумИпот.Краткосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 670

        /// <summary>
        /// КС_670_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/СумНач
        /// </summary>
        [InCameralCheckName("Код670Гр3")]
        public Int32 Код670Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.СумНач ?? "0"); } }

        /// <summary>
        /// КС_670_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Увелич
        /// </summary>
        [InCameralCheckName("Код670Гр4")]
        public Int32 Код670Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Увелич ?? "0"); } }

        /// <summary>
        /// КС_670_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Уменьш
        /// </summary>
        [InCameralCheckName("Код670Гр5")]
        public Int32 Код670Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_670_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/СумКон
        /// </summary>
        [InCameralCheckName("Код670Гр6")]
        public Int32 Код670Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.СумКон ?? "0"); } }

        #endregion

        #region Строка 671

        /// <summary>
        /// КС_671_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Долгосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код671Гр3")]
        public Int32 Код671Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Долгосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_671_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Долгосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код671Гр4")]
        public Int32 Код671Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Долгосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_671_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Долгосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код671Гр5")]
        public Int32 Код671Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Долгосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_671_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Долгосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код671Гр6")]
        public Int32 Код671Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Долгосроч.СумКон ?? "0"); } }

        #endregion

        #region Строка 672

        #region Графы 3-6

        /// <summary>
        /// КС_672_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Краткосроч/СумНач
        /// </summary>
        [InCameralCheckName("Код672Гр3")]
        public Int32 Код672Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Краткосроч.СумНач ?? "0"); } }

        /// <summary>
        /// КС_672_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Краткосроч/Увелич
        /// </summary>
        [InCameralCheckName("Код672Гр4")]
        public Int32 Код672Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Краткосроч.Увелич ?? "0"); } }

        /// <summary>
        /// КС_672_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Краткосроч/Уменьш
        /// </summary>
        [InCameralCheckName("Код672Гр5")]
        public Int32 Код672Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Краткосроч.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_672_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/БанкВл/Краткосроч/СумКон
        /// </summary>
        [InCameralCheckName("Код672Гр6")]
        public Int32 Код672Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.ФинВлож.БанкВл.Краткосроч.СумКон ?? "0"); } }

        #endregion

        /// <summary>
        /// КС_672 Строка Доп = ДвижИмущФНПФ/ДвижИмущНакоп/ФинВлож/ДопНаим
        /// </summary>
        [InCameralCheckName("Код672Доп")]
        public List<СтрокаДва> Код672Доп { get { return _list3.ДвижИмущНакоп.ФинВлож.ДопНаим.Select(s => new СтрокаДва(s)).ToList(); } }

        #endregion

        #region Строка 680

        /// <summary>
        /// КС_680_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОРуб/СумНач
        /// </summary>
        [InCameralCheckName("Код680Гр3")]
        public Int32 Код680Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОРуб.СумНач ?? "0"); } }

        /// <summary>
        /// КС_680_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОРуб/Увелич
        /// </summary>
        [InCameralCheckName("Код680Гр4")]
        public Int32 Код680Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОРуб.Увелич ?? "0"); } }

        /// <summary>
        /// КС_680_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОРуб/Уменьш
        /// </summary>
        [InCameralCheckName("Код680Гр5")]
        public Int32 Код680Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОРуб.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_680_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОРуб/СумКон
        /// </summary>
        [InCameralCheckName("Код680Гр6")]
        public Int32 Код680Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОРуб.СумКон ?? "0"); } }

        #endregion

        #region Строка 690

        /// <summary>
        /// КС_690_Гр_3 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОВал/СумНач
        /// </summary>
        [InCameralCheckName("Код690Гр3")]
        public Int32 Код690Гр3 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОВал.СумНач ?? "0"); } }

        /// <summary>
        /// КС_690_Гр_4 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОВал/Увелич
        /// </summary>
        [InCameralCheckName("Код690Гр4")]
        public Int32 Код690Гр4 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОВал.Увелич ?? "0"); } }

        /// <summary>
        /// КС_690_Гр_5 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОВал/Уменьш
        /// </summary>
        [InCameralCheckName("Код690Гр5")]
        public Int32 Код690Гр5 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОВал.Уменьш ?? "0"); } }

        /// <summary>
        /// КС_690_Гр_6 = ДвижИмущФНПФ/ДвижИмущНакоп/СредКОВал/СумКон
        /// </summary>
        [InCameralCheckName("Код690Гр6")]
        public Int32 Код690Гр6 { get { return XmlConvert.ToInt32(_list3.ДвижИмущНакоп.СредКОВал.СумКон ?? "0"); } }

        #endregion
    }
}
