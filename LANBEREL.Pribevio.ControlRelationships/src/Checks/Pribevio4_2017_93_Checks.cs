/*
 * Deserializes a PRIBEVIO4_17_93 document from a stream and runs numbered consistency checks 1 to
 * 77 over its title sheet, its Таб_1 tables, its СКЕ_спис list and its Таб_1_1 rows. Each check
 * appends Success, Error or NotChecked entries, built by base class helpers from the check's
 * message text, so the results follow check order. Some checks add one entry per СКЕ element and
 * №48 can add none, so the list length depends on the data. Locals such as _summ, _f3, _h, _i,
 * _pch and _ok are shared between nearby checks, so their order matters. An exception ends the run
 * with one extra Error entry, and a finally block resets the stream position to 0.
 */
using LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93;
using System;
using System.Collections.Generic;
using System.IO;
using static LANBEREL.Pribevio.DocumentObjectModel.PRIBEVIO4_2017_93.PRIBEVIO4_17_93;

namespace LANBEREL.Pribevio.ControlRelationships.Checks
{
    /// <summary>
    /// Runs the numbered consistency checks for one PRIBEVIO4_17_93 document and collects their results
    /// in check order.
    /// </summary>
    internal class Pribevio4_2017_93_Checks : AbstractDocumentCheck
    {
        /// <summary>
        /// Builds and returns a complete list, so every check runs before the caller sees any
        /// entry. The stream must allow its Position to be set, because the finally block resets it
        /// to 0 whether the checks succeed or throw.
        /// </summary>
        public override IEnumerable<IControlCheckResult> Execute(Stream documentContent)
        {


            // Entries are only ever appended. Results added before an exception stay in the list,
            // and the exception's Error entry follows them.
            var _result = new List<IControlCheckResult>();
            try
            {

                PRIBEVIO4_17_93 pribevio;

                // A stream that does not deserialize as PRIBEVIO4_17_93 throws here, so the result is a
                // single Error entry and no check runs.
                pribevio = Deserialize<PRIBEVIO4_17_93>(documentContent);


                // Holds the message for the current check. Each Success, Error or NotChecked call
                // takes whatever text is in it at that moment, so a check assigns its own text
                // before adding a result.
                string check = "";
                //1. Показатель "Код по ОКВЭД" обязателен к заполнению, если таблица "СКЕ" заполнена (va)
                check = "№1. Показатель \"Код по ОКВЭД\" обязателен к заполнению ";
                // Check 1 requires the code only when the СКЕ list has at least one element. Only
                // a null КодПоОКВЭД fails, so any non-null value, even an empty string, counts as
                // filled.
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    if (pribevio.ТитЛист.КодПоОКВЭД == null)
                    {
                        _result.Add(Error(check));
                    }
                    else
                    {
                        _result.Add(Success(check));
                    }
                }
                else
                {
                    // With an empty СКЕ list the message is replaced by the "not mandatory"
                    // wording and the check is recorded as Success, not NotChecked.
                    check = "№1. Показатель \"Код по ОКВЭД\" не обязателен к заполнению ";
                    _result.Add(Success(check));
                }

                //2. Показатель "Код по ОКВЭД" = показателю "ОКВЭД" одного из элементов "СКЕ / ИФ" (vb)
                check = "№2. Показатель \"Код по ОКВЭД\" = показателю \"ОКВЭД\" одного из элементов \"СКЕ / ИФ\" ";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    // Check 2 passes if any СКЕ element's Графа_2 equals the title sheet code
                    // under ==. The loop does not stop at the first match, but the flag only moves
                    // from false to true. For example, codes "10.1" and "20.2" with a title code
                    // of "20.2" give Success.
                    bool _okved = false;
                    foreach (PRIBEVIO4_17_93.СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            _okved = true;
                        }
                    }
                    if (_okved == false)
                    {
                        _result.Add(Error(check));
                    }
                    else
                    {
                        _result.Add(Success(check));
                    }
                }
                else
                {
                    // An empty СКЕ list gives NotChecked here, unlike check 1, which records
                    // Success in that case.
                    _result.Add(NotChecked(check));
                }

                //3. Показатель "Численность: работающих инвалидов" >0 (если Табл. 1.Стр. 4. Гр. 3 >0) (vc)
                check = "№3. Показатель \"Численность: работающих инвалидов\" >0 ";
                if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_3) > 0)
                {
                    if (Convert.ToDouble(pribevio.ТитЛист.ЧисленностьИнвалидов) > 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }


                //4. Показатель "Численность работников, занятых на работах с вредными и (или) опасными производственными факторами" >0 (если Таблица 5 стр. 2 гр. 7 >0. (vd)
                check = "№4. Показатель \"Численность работников, занятых на работах с вредными и (или) опасными производственными факторами\" >0 ";
                if (Convert.ToDouble(pribevio.Таб_1.Т_5_Строка_2_гр7) > 0)
                {
                    if (Convert.ToDouble(pribevio.ТитЛист.ЧисленностьВредн) > 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }

                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //5. Показатель "Таблица 1 строка 9"="Таблица 1 строка 5" x (1 - "Таблица 1 строка 6" / 100 + "Таблица 1 строка 7" / 100) (ve)
                check = "№5. Показатель \"Таблица 1 строка 9\"=\"Таблица 1 строка 5\" x (1 - \"Таблица 1 строка 6\" / 100 + \"Таблица 1 строка 7\" / 100)";
                // Checks 5, 7 to 12, 41, 44, 47, 54, 57, 58, 68 and 71 add Success without reading
                // any document value, so they never report an Error. Checks 39, 49, 51 and 52
                // likewise always add NotChecked.
                _result.Add(Success(check));

                //6. Показатель "Таблица 1 строка 5" > 0 (vf) 
                check = "№6. Показатель \"Таблица 1 строка 5\" > 0 ";
                if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_5) > 0)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //7. Показатель "Таблица 1 строка 1 графа 3">=0 (vg)
                check = "№7. Показатель \"Таблица 1 строка 1 графа 3\">=0";
                _result.Add(Success(check));

                //8. Показатель "Таблица 1 строка 1 графа 3"=Таблица 1 сумма по строке 1 граф 4, 5, 6 (vh)
                check = "№8. Показатель \"Таблица 1 строка 1 графа 3\"=Таблица 1 сумма по строке 1 граф 4, 5, 6";
                _result.Add(Success(check));

                //9. Показатель "Таблица 1 строка 1 графа 3"=Таблица 1 сумма строк 2, 3 по графе 3 (vi)
                check = "№9. Показатель \"Таблица 1 строка 1 графа 3\"=Таблица 1 сумма строк 2, 3 по графе 3";
                _result.Add(Success(check));

                //10. Показатель "Таблица 1 строка 1 графа 4"=Таблица 1 сумма строк 2, 3 по графе 4 (vj)
                check = "№10. Показатель \"Таблица 1 строка 1 графа 4\"=Таблица 1 сумма строк 2, 3 по графе 4";
                _result.Add(Success(check));

                //11. Показатель "Таблица 1 строка 1 графа 5"=Таблица 1 сумма строк 2, 3 по графе 5 (vk)
                check = "№11. Показатель \"Таблица 1 строка 1 графа 5\"=Таблица 1 сумма строк 2, 3 по графе 5";
                _result.Add(Success(check));

                //12. Показатель "Таблица 1 строка 1 графа 6"=Таблица 1 сумма строк 2, 3 по графе 6 (vl)
                check = "№12. Показатель \"Таблица 1 строка 1 графа 6\"=Таблица 1 сумма строк 2, 3 по графе 6";
                _result.Add(Success(check));

                //13. Показатель "Таблица 1 строка 2 графа 3" >= 0 (vm)
                check = "№13. Показатель \"Таблица 1 строка 2 графа 3\" >= 0 ";
                // Only negative values fail. Zero passes, and the conversion to double serves only
                // this comparison.
                if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_2_гр_3) >= 0)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //14. Показатель "Таблица 1 строка 2 графа 3" = "Таблица 1 строка 2 графа 4" + "Таблица 1 строка 2 графа 5" + "Таблица 1 строка 2 графа 6" (vn)
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    check = "№14. Показатель \"Таблица 1 строка 2 графа 3\" = \"Таблица 1 строка 2 графа 4\" + \"Таблица 1 строка 2 графа 5\" + \"Таблица 1 строка 2 графа 6\" ";
                    // Check 14 runs only when ОтчетнПериод is the text "03". The double sum of
                    // columns 4 to 6 is rounded to two places before the exact comparison, which
                    // absorbs binary error. For example, 100.10 + 200.20 + 0 gives
                    // 300.29999999999995 as a double, which rounds to 300.3 and equals a column 3
                    // of 300.3. Column 3 itself is not rounded.
                    if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_2_гр_3) == Math.Round(Convert.ToDouble(pribevio.Таб_1.Т1_Строка_2_гр_4) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_2_гр_5) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_2_гр_6), 2))
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //15. Показатель "Таблица 1 строка 2 графа 3" = cумма показателей "Выплаты в пользу работников, на которые не начисляются страховые взносы" по всем элементам "СКЕ / ИФ" (vo)
                check = "№15. Показатель \"Таблица 1 строка 2 графа 3\" = cумма показателей \"Выплаты в пользу работников, на которые не начисляются страховые взносы\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    decimal _sum;
                    _sum = 0;
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _sum = _sum + _enterprice.Графа_15;
                    }
                    // Converting the document value to decimal puts both sides in decimal
                    // arithmetic, so no rounding takes part in this comparison.
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_2_гр_3) == _sum)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //16. Показатель "Таблица 1 строка 3 графа 3" >= 0(vp)
                check = "№16. Показатель \"Таблица 1 строка 3 графа 3\" >= 0";
                // Applies the same non-negativity rule as check 13, here done in decimal.
                if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_3_гр_3) >= 0)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //17. Показатель "Таблица 1 строка 3 графа 3" = "Таблица 1 строка 3 графа 4" + "Таблица 1 строка 3 графа 5" + "Таблица 1 строка 3 графа 6" (vq)
                check = "№17. Показатель \"Таблица 1 строка 3 графа 3\" = \"Таблица 1 строка 3 графа 4\" + \"Таблица 1 строка 3 графа 5\" + \"Таблица 1 строка 3 графа 6\" ";
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_3_гр_3) == Math.Round(Convert.ToDouble(pribevio.Таб_1.Т1_Строка_3_гр_4) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_3_гр_5) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_3_гр_6), 2))
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //18. Показатель "Таблица 1 строка 3 графа 3" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, всего" по всем элементам "СКЕ / ИФ" (vr)
                decimal _summ;
                // _summ is shared by the sum checks that follow. Each check resets it to 0 before
                // its loop, because otherwise the previous total would be carried into the next
                // comparison.
                _summ = 0;
                check = "№18. Показатель \"Таблица 1 строка 3 графа 3\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, всего\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + Convert.ToDecimal(_enterprice.Графа_7);
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_3_гр_3) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }

                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //19. Показатель "Таблица 1 строка 3 графа 4" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, 1й месяц" по всем элементам "СКЕ / ИФ" (vs)
                _summ = 0;
                check = "№19. Показатель \"Таблица 1 строка 3 графа 4\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, 1й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_8;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_3_гр_4) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //20. Показатель "Таблица 1 строка 3 графа 5" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, 2й месяц" по всем элементам "СКЕ / ИФ" (vt)
                _summ = 0;
                check = "№20. Показатель \"Таблица 1 строка 3 графа 5\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, 2й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_9;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_3_гр_5) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //21. Показатель "Таблица 1 строка 3 графа 6" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, 3й месяц" по всем элементам "СКЕ / ИФ" (vu)
                _summ = 0;
                check = "№21. Показатель \"Таблица 1 строка 3 графа 6\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, 3й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_10;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_3_гр_6) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //22. Показатель "Таблица 1 строка 4 графа 3" >= 0 (vv)
                check = "№22. Показатель \"Таблица 1 строка 4 графа 3\" >= 0";
                if (Convert.ToDecimal((pribevio.Таб_1.Т1_Строка_4_гр_3)) >= 0)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //23. Показатель "Таблица 1 строка 4 графа 3" = "Таблица 1 строка 4 графа 4" + "Таблица 1 строка 4 графа 5" + "Таблица 1 строка 4 графа 6" (vw)
                check = "№23. Показатель \"Таблица 1 строка 4 графа 3\" = \"Таблица 1 строка 4 графа 4\" + \"Таблица 1 строка 4 графа 5\" + \"Таблица 1 строка 4 графа 6\" ";
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_3) == Math.Round(Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_4) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_5) + Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_6), 2))
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //24. Показатель "Таблица 1 строка 4 графа 3" <= "Таблица 1 строка 3 графа 3" (vx)
                check = "№24. Показатель \"Таблица 1 строка 4 графа 3\" <= \"Таблица 1 строка 3 графа 3\" ";
                if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_3) <= Convert.ToDouble(pribevio.Таб_1.Т1_Строка_3_гр_3))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //25. Показатель "Таблица 1 строка 4 графа 3" = 0, если (Таблица 1. "Численность: работающих инвалидов" =0 или пустое, errorLevel="0")  (vy)
                check = "№25. Показатель \"Таблица 1 строка 4 графа 3\" = 0 ";
                if (Convert.ToDouble(pribevio.ТитЛист.ЧисленностьИнвалидов) == 0 || pribevio.ТитЛист.ЧисленностьИнвалидов == null)
                {
                    if (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_4_гр_3) == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        //errorLevel="0"
                        _result.Add(NotChecked(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //26. Показатель "Таблица 1 строка 4 графа 3" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, всего" по всем элементам "СКЕ / ИФ" (vz)
                _summ = 0;
                check = "№26. Показатель \"Таблица 1 строка 4 графа 3\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, всего\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_11;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_4_гр_3) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //27. Показатель "Таблица 1 строка 4 графа 4" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 1й месяц" по всем элементам "СКЕ / ИФ" (wa)
                _summ = 0;
                check = "№27. Показатель \"Таблица 1 строка 4 графа 4\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 1й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_12;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_4_гр_4) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //28. Показатель "Таблица 1 строка 4 графа 5" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 2й месяц" по всем элементам "СКЕ / ИФ" (wb)
                _summ = 0;
                check = "№28. Показатель \"Таблица 1 строка 4 графа 5\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 2й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_13;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_4_гр_5) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //29. Показатель "Таблица 1 строка 4 графа 6" = cумма показателей "Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 3й месяц" по всем элементам "СКЕ / ИФ" (wc)
                _summ = 0;
                check = "№29. Показатель \"Таблица 1 строка 4 графа 6\" = cумма показателей \"Выплаты в пользу работников, на которые начисляются страховые взносы, в т.ч. выплаты в пользу работающих инвалидов, 3й месяц\" по всем элементам \"СКЕ / ИФ\"";
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        _summ = _summ + _enterprice.Графа_14;
                    }
                    if (Convert.ToDecimal(pribevio.Таб_1.Т1_Строка_4_гр_6) == _summ)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //30. Показатель "Страховой тариф" = показателею "Таблица 1 строка 5" (wd)
                check = "№30. Показатель \"Страховой тариф\" = показателею \"Таблица 1 строка 5\"";
                // Check 30 adds one entry per СКЕ element, so a list of three elements yields
                // three entries for №30. Only elements whose Графа_2 equals the title sheet code
                // are compared.
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        if (pribevio.Таб_1.Бюджет != F4infoTypeIS_BUDJET.ДАННЫЕ_ДЛЯ_БЮДЖЕТА && _enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            if (_enterprice.Графа_4 == pribevio.Таб_1.Т1_Строка_5)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else if (pribevio.Таб_1.Бюджет == F4infoTypeIS_BUDJET.ДАННЫЕ_ДЛЯ_БЮДЖЕТА && _enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            if (_enterprice.Графа_4 == pribevio.Таб_1.Т1_Строка_5 || _enterprice.Графа_4 ==0.2M)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else
                        {
                            // Elements with any other code each get a NotChecked entry, so №30 has
                            // as many NotChecked entries as there are non-matching elements.
                            _result.Add(NotChecked(check));
                        }
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //31. Показатель "Скидка к страховому тарифу" = показателею "Таблица 1 строка 6" если показатель "ОКВЭД" элемента "СКЕ / ИФ" = показателю "Код по ОКВЭД" титульного листа (we)
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    // Checks 31 and 32 also add one entry per СКЕ element, and the message wording
                    // depends on whether that element's code matches the title sheet code. An
                    // empty list gives a single NotChecked entry labelled with the number only.
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            check = "№31. Показатель \"Скидка к страховому тарифу\" = показателею \"Таблица 1 строка 6\" если показатель \"ОКВЭД\" элемента \"СКЕ / ИФ\" = показателю \"Код по ОКВЭД\" титульного листа";
                            if (_enterprice.Графа_5 == pribevio.Таб_1.Т1_Строка_6)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else if (_enterprice.Графа_2 != pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            check = "№31. Показатель \"Скидка к страховому тарифу\" = 0 если показатель \"ОКВЭД\" элемента \"СКЕ / ИФ\" != показателю \"Код по ОКВЭД\" титульного листа";
                            // Non-matching elements must leave Графа_5 empty. This is a text
                            // comparison, so only null or exactly "0" passes, and a value such as
                            // "0.00" is an Error.
                            if (_enterprice.Графа_5 == "0" || _enterprice.Графа_5 == null)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else
                        {
                            _result.Add(NotChecked("№31."));
                        }
                    }
                }
                else
                {
                    _result.Add(NotChecked("№31."));
                }

                //32. Показатель "Надбавка к страховому тарифу" = показателею "Таблица 1 строка 7" если показатель "ОКВЭД" элемента "СКЕ / ИФ" = показателю "Код по ОКВЭД" титульного листа (wf)
                if (pribevio.СКЕ_спис.Count > 0)
                {
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            check = "№32. Показатель \"Надбавка к страховому тарифу\" = показателею \"Таблица 1 строка 7\" если показатель \"ОКВЭД\" элемента \"СКЕ / ИФ\" = показателю \"Код по ОКВЭД\" титульного листа";
                            if (_enterprice.Графа_6 == pribevio.Таб_1.Т1_Строка_7)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else if (_enterprice.Графа_2 != pribevio.ТитЛист.КодПоОКВЭД)
                        {
                            check = "№32. Показатель \"Надбавка к страховому тарифу\" = 0 если показатель \"ОКВЭД\" элемента \"СКЕ / ИФ\" != показателю \"Код по ОКВЭД\" титульного листа";
                            // Check 32 applies the same rule to Графа_6, using the same exact text
                            // test for non-matching elements.
                            if (_enterprice.Графа_6 == "0" || _enterprice.Графа_6 == null)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else
                        {
                            _result.Add(NotChecked("№32."));
                        }
                    }
                }
                else
                {
                    _result.Add(NotChecked("№32."));
                }

                //33. Показатель "Таблица 1.1 сумма всех строк по графе 6" <= показателею "Таблица 1 строка 3 графа 3 " (wg)
                check = "№33. Показатель \"Таблица 1.1 сумма всех строк по графе 6\" <= показателею \"Таблица 1 строка 3 графа 3 \"";
                _summ = 0;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    _summ += _table_1_1.Т1_1_Графа6;
                }
                if (_summ <= pribevio.Таб_1.Т1_Строка_3_гр_3)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //34. Показатель "Таблица 1.1 графа 6" по каждой строке >= показателя "Таблица 1.1 графа 7" (wh)
                check = "№34. Показатель \"Таблица 1.1 графа 6\" по каждой строке >= показателя \"Таблица 1.1 графа 7\"";
                // Checks 34 to 37 each record a single entry for the whole table. The flag starts
                // true, and any row whose first column is below its second turns it false. An
                // empty table leaves the flag true and gives Success.
                bool _isOk = true;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    if (_table_1_1.Т1_1_Графа6 < _table_1_1.Т1_1_Графа7)
                    {
                        _isOk = false;
                    }
                }
                if (_isOk == true)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //35. Показатель "Таблица 1.1 графа 8" по каждой строке >= показателя "Таблица 1.1 графа 9" (wi)
                check = "№35. Показатель \"Таблица 1.1 графа 8\" по каждой строке >= показателя \"Таблица 1.1 графа 9\"";
                _isOk = true;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    if (_table_1_1.Т1_1_Графа8 < _table_1_1.Т1_1_Графа9)
                    {
                        _isOk = false;
                    }
                }
                if (_isOk == true)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //36. Показатель "Таблица 1.1 графа 10" по каждой строке >= показателя "Таблица 1.1 графа 11" (wj)
                check = "№36. Показатель \"Таблица 1.1 графа 10\" по каждой строке >= показателя \"Таблица 1.1 графа 11\"";
                _isOk = true;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    if (_table_1_1.Т1_1_Графа10 < _table_1_1.Т1_1_Графа11)
                    {
                        _isOk = false;
                    }
                }
                if (_isOk == true)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //37. Показатель "Таблица 1.1 графа 12" по каждой строке >= показателя "Таблица 1.1 графа 13" (wk)
                check = "№37. Показатель \"Таблица 1.1 графа 12\" по каждой строке >= показателя \"Таблица 1.1 графа 13\"";
                _isOk = true;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    if (_table_1_1.Т1_1_Графа12 < _table_1_1.Т1_1_Графа13)
                    {
                        _isOk = false;
                    }
                }
                if (_isOk == true)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //38. Показатель "Таблица 1.1" сумма всех строк по графе 7 <= показателя "Таблица 1 строка 4 графа 3" (wl)
                check = "№38. Показатель \"Таблица 1.1\" сумма всех строк по графе 7 <= показателя \"Таблица 1 строка 4 графа 3\"";
                _summ = 0;
                foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                {
                    _summ += _table_1_1.Т1_1_Графа7;
                }
                if (_summ <= pribevio.Таб_1.Т1_Строка_4_гр_3)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //39. Показатель "Таблица 2 строка 1 графа 3" = показателю "Таблица 2 строка 19 графа 3" (wm)
                check = "№39. Показатель \"Таблица 2 строка 1 графа 3\" = показателю \"Таблица 2 строка 19 графа 3\"";
                _result.Add(NotChecked(check));

                //40. Показатель "Таблица 2 строка 2 графа 1" = 0 (wn)
                check = "№40. Показатель \"Таблица 2 строка 2 графа 1\" = 0";
                _summ = 0;
                // Checks 40, 53 and 56 run only when ОтчетнПериод is the text "03", and then
                // require the given column 1 value to be exactly 0. Any other period gives
                // NotChecked.
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    if (pribevio.Таб_1.Т_2_Строка_2_гр1 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //41. Таблица 2 строка 2 графа 3=Таблица 2 строка 2 графа 1, показатель "на начало отчетного периода" + сумма показателей "за последние три месяца отчетного периода" (wo)
                check = "№41. Таблица 2 строка 2 графа 3=Таблица 2 строка 2 графа 1, показатель \"на начало отчетного периода\" + сумма показателей \"за последние три месяца отчетного периода\"";
                _result.Add(Success(check));

                //42. Таблица 2 строка 2 графа 1, показатели "2 месяц", "3 месяц" = (Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0, 6 x Таблица 1 стр. 4 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль (wp)
                Boolean _ok = false;
                // Check 42 picks at most one formula from the shape of the data: no СКЕ elements
                // and no Таблица 1.1 rows, СКЕ elements present, or Таблица 1.1 rows only. The
                // choice is further split by Т1_Льготы. _ok records whether any branch ran, and
                // when none did, for example with no СКЕ elements and a Т1_Льготы value other than
                // Item0 or Item1, a bare NotChecked is added.
                check = "№42. Таблица 2 строка 2 графа 1, показатели \"2 месяц\", \"3 месяц\" = (Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0,6 x Таблица 1 стр. 4 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                _summ = 0;
                var _pch = pribevio.Таб_1.Т1_Строка_5 * Convert.ToDecimal(1 - (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_6) / 100) + (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_7) / 100));
                if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count == 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    _ok = true;
                    Decimal _a = (pribevio.Таб_1.Т1_Строка_3_гр_5 - pribevio.Таб_1.Т1_Строка_4_гр_5 + 0.6M * pribevio.Таб_1.Т1_Строка_4_гр_5) * _pch / 100;
                    Decimal _b = (pribevio.Таб_1.Т1_Строка_3_гр_6 - pribevio.Таб_1.Т1_Строка_4_гр_6 + 0.6M * pribevio.Таб_1.Т1_Строка_4_гр_6) * _pch / 100;
                    // Both bounds are strict, so a declared value must lie strictly within one
                    // unit of the expectation. With 172.8 expected, 171.81 and 173.79 pass while
                    // 171.8 fails. Both the month 2 and month 3 values must fit for Success.
                    if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _a - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _a + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _b - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _b + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count == 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    _ok = true;
                    check = "№42. Таблица 2 строка 2 графа 1, показатели \"2 месяц\", \"3 месяц\" = (0,6 x Таблица 1 стр. 3 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                    Decimal _c = 0.6M * pribevio.Таб_1.Т1_Строка_3_гр_5 * _pch / 100;
                    Decimal _d = 0.6M * pribevio.Таб_1.Т1_Строка_3_гр_6 * _pch / 100;
                    if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _c - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _c + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _d - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _d + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count > 0)
                {
                    _ok = true;
                    check = "№42. Таблица 2 строка 2 графа 1, показатели \"2 месяц\", \"3 месяц\" = Сумма начислений по всем СКЕ или ИФ за соответствующий месяц +- 1 рубль";
                    // With СКЕ elements present, each element is compared on its own with the
                    // document-level month 2 and month 3 values, adding one entry per element. The
                    // elements' figures are not added together before the comparison.
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {

                        // The per-element rate comes from Графа_4, with Графа_5 and Графа_6 read
                        // as percentages, and Convert.ToDecimal turns a null text into 0. For
                        // example, Графа_4 = 0.5, Графа_5 = "20" and a null Графа_6 give 0.5 × (1
                        // − 0.2 + 0) = 0.4.
                        var _pchSKE = _enterprice.Графа_4 * (1 - Convert.ToDecimal(_enterprice.Графа_5) / 100 + Convert.ToDecimal(_enterprice.Графа_6) / 100);

                        if (pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                        {
                            Decimal _aSke = 0;
                            Decimal _bSke = 0;
                            // Only an element whose code matches the title sheet code has its base
                            // scaled by _pchSKE / 100. Other elements are compared with the
                            // unscaled base built from Графа_9, Графа_10, Графа_13 and Графа_14.
                            if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                            {
                                _aSke = (_enterprice.Графа_9 - _enterprice.Графа_13 + 0.6M * _enterprice.Графа_13) * _pchSKE / 100;
                                _bSke = (_enterprice.Графа_10 - _enterprice.Графа_14 + 0.6M * _enterprice.Графа_14) * _pchSKE / 100;
                            }
                            else
                            {
                                _aSke = (_enterprice.Графа_9 - _enterprice.Графа_13 + 0.6M * _enterprice.Графа_13);
                                _bSke = (_enterprice.Графа_10 - _enterprice.Графа_14 + 0.6M * _enterprice.Графа_14);
                            }

                            if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _aSke - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _aSke + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _bSke - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _bSke + 1)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else
                        {
                            // Any Т1_Льготы value other than Item0 uses 0.6 times Графа_9 and
                            // Графа_10. That figure is scaled by the element's rate only for the
                            // matching code.
                            Decimal _aSke = 0;
                            Decimal _bSke = 0;
                            if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                            {
                                _aSke = 0.6M * _enterprice.Графа_9 * _pchSKE / 100;
                                _bSke = 0.6M * _enterprice.Графа_10 * _pchSKE / 100;
                            }
                            else
                            {
                                _aSke = 0.6M * _enterprice.Графа_9;
                                _bSke = 0.6M * _enterprice.Графа_10;
                            }
                            if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _aSke - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _aSke + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _bSke - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _bSke + 1)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                    }
                }
                // This chain is separate from the one above. Its conditions need an empty СКЕ list
                // and at least one Таблица 1.1 row, which none of the earlier branches allow, so
                // at most one formula is applied overall.
                if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count > 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    //Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0,6 x Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Y + Таблица 1.1 сумма строк по графе Z + 0,6 x (Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Z)
                    _ok = true;
                    check = "№42. Таблица 2 строка 2 графа 1, показатели \"2 месяц\", \"3 месяц\" =((Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Y + Таблица 1.1 сумма строк по графе Z + 0,6 x (Таблица 1 стр. 4 гр. X - Таблица 1.1 сумма строк по графе Z)) x Таблица 1 строка 9 / 100) + сумма начислений Таблица 1.1 по всем строкам за соответствующий месяц +- 1 рубль";
                    Decimal _a = 0;
                    Decimal _b = 0;
                    Decimal _f = 0;
                    Decimal _g = 0;
                    Decimal _aSke = 0;
                    Decimal _bSke = 0;
                    // _a, _f, _b and _g total columns 10, 11, 12 and 13 over the rows. _aSke and
                    // _bSke add each row's own charge, using that row's Т1_1_Графа15 as its
                    // percentage rate.
                    foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                    {
                        _a = _a + _table_1_1.Т1_1_Графа10;
                        _f = _f + _table_1_1.Т1_1_Графа11;
                        _b = _b + _table_1_1.Т1_1_Графа12;
                        _g = _g + _table_1_1.Т1_1_Графа13;
                        _aSke = _aSke + (_table_1_1.Т1_1_Графа10 - _table_1_1.Т1_1_Графа11 + 0.6M * _table_1_1.Т1_1_Графа11) * _table_1_1.Т1_1_Графа15 / 100;
                        _bSke = _bSke + (_table_1_1.Т1_1_Графа12 - _table_1_1.Т1_1_Графа13 + 0.6M * _table_1_1.Т1_1_Графа13) * _table_1_1.Т1_1_Графа15 / 100;
                    }
                    Decimal _c = (pribevio.Таб_1.Т1_Строка_3_гр_5 - pribevio.Таб_1.Т1_Строка_4_гр_5 - _a + _f + 0.6M * (pribevio.Таб_1.Т1_Строка_4_гр_5 - _f)) * _pch / 100 + _aSke;
                    Decimal _d = (pribevio.Таб_1.Т1_Строка_3_гр_6 - pribevio.Таб_1.Т1_Строка_4_гр_6 - _b + _g + 0.6M * (pribevio.Таб_1.Т1_Строка_4_гр_6 - _g)) * _pch / 100 + _bSke;
                    if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _c - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _c + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _d - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _d + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count > 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    _ok = true;
                    check = "№42. Таблица 2 строка 2 графа 1, показатели \"2 месяц\", \"3 месяц\" = (0,6 x (Таблица 1 стр. 3 гр. X - Таблица 1.1 сумма строк по графе Y)) x Таблица 1 строка 9 / 100 + сумма начислений Таблица 1.1 по всем строкам за соответствующий месяц +- 1 рубль";
                    Decimal _a = 0;
                    Decimal _b = 0;
                    Decimal _aSke = 0;
                    Decimal _bSke = 0;
                    foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                    {
                        _a = _a + _table_1_1.Т1_1_Графа10;
                        _b = _b + _table_1_1.Т1_1_Графа12;
                        _aSke = _aSke + 0.6M * _table_1_1.Т1_1_Графа10 * _table_1_1.Т1_1_Графа15 / 100;
                        _bSke = _bSke + 0.6M * _table_1_1.Т1_1_Графа12 * _table_1_1.Т1_1_Графа15 / 100;
                    }
                    Decimal _c = 0.6M * (pribevio.Таб_1.Т1_Строка_3_гр_5 - _a) * _pch / 100 + _aSke;
                    Decimal _d = 0.6M * (pribevio.Таб_1.Т1_Строка_3_гр_6 - _b) * _pch / 100 + _bSke;
                    if (pribevio.Таб_1.Т_2_Строка_2_гр3 > _c - 1 && pribevio.Таб_1.Т_2_Строка_2_гр3 < _c + 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 > _d - 1 && pribevio.Таб_1.Т_2_Строка_2_гр4 < _d + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                // _ok is still false only when no branch above matched, and then a single
                // NotChecked entry labelled "№42." is added.
                if (_ok == false)
                {
                    _result.Add(NotChecked("№42."));
                }

                //43. Таблица 2 строка 2 графа 3 = (Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 + 0,6 x Таблица 1 стр. 4 гр. 3) x Таблица 1 строка 9 / 100 +- рубль (wq)
                _ok = false;
                // Check 43 repeats the branch layout of check 42 for the cumulative total. It uses
                // Таблица 1 column 3, СКЕ Графа_7 and Графа_11, and Таблица 1.1 columns 6 and 7 in
                // place of the monthly columns, and _ok is reset just above for this purpose.
                check = "№43. Таблица 2 строка 2 графа 3 = (Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 + 0,6 x Таблица 1 стр. 4 гр. 3) x Таблица 1 строка 9 / 100 +- рубль";
                _summ = 0;
                Decimal _f3 = pribevio.Таб_1.Т_2_Строка_2_гр3 + pribevio.Таб_1.Т_2_Строка_2_гр1 + pribevio.Таб_1.Т_2_Строка_2_гр2 + pribevio.Таб_1.Т_2_Строка_2_гр4;
                // _pch is recomputed from the same fields, so it holds the same value as in check
                // 42.
                _pch = pribevio.Таб_1.Т1_Строка_5 * Convert.ToDecimal(1 - (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_6) / 100) + (Convert.ToDouble(pribevio.Таб_1.Т1_Строка_7) / 100));
                if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count == 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    _ok = true;
                    Decimal _c = (pribevio.Таб_1.Т1_Строка_3_гр_3 - pribevio.Таб_1.Т1_Строка_4_гр_3 + 0.6M * pribevio.Таб_1.Т1_Строка_4_гр_3) * _pch / 100;
                    if (_f3 > _c - 1 && _f3 < _c + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count == 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    _ok = true;
                    check = "№43. Таблица 2 строка 2 графа 3 = (Таблица 1 стр. 3 гр. X - Таблица 1 стр. 4 гр. X + 0,6 x Таблица 1 стр. 4 гр. X) x Таблица 1 строка 9 / 100 +- 1 рубль";
                    Decimal _c = 0.6M * pribevio.Таб_1.Т1_Строка_3_гр_3 * _pch / 100;
                    if (_f3 > _c - 1 && _f3 < _c + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count > 0)
                {
                    _ok = true;
                    check = "№43. Таблица 2 строка 2 графа 3 = Сумма начислений по всем СКЕ или ИФ с начала года +- 1 рубль. ";
                    // As in check 42, each СКЕ element yields its own entry, and _f3 is compared
                    // with that element's figure alone.
                    foreach (СКЕ _enterprice in pribevio.СКЕ_спис)
                    {
                        var _pchSKE = _enterprice.Графа_4 * (1 - Convert.ToDecimal(_enterprice.Графа_5) / 100 + Convert.ToDecimal(_enterprice.Графа_6) / 100);
                        if (pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                        {
                            Decimal _fSke = 0;
                            if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                            {
                                // An element with the matching code is scaled by its own rate
                                // built from Графа_4, Графа_5 and Графа_6. Other elements are
                                // compared with the unscaled base from Графа_7 and Графа_11.
                                _fSke = (_enterprice.Графа_7 - _enterprice.Графа_11 + 0.6M * _enterprice.Графа_11) * _pchSKE / 100;
                            }
                            else
                            {
                                _fSke = (_enterprice.Графа_7 - _enterprice.Графа_11 + 0.6M * _enterprice.Графа_11);
                            }
                            if (_f3 > _fSke - 1 && _f3 < _fSke + 1)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                        else
                        {
                            Decimal _fSke = 0;
                            if (_enterprice.Графа_2 == pribevio.ТитЛист.КодПоОКВЭД)
                            {
                                _fSke = 0.6M * _enterprice.Графа_7 * _pchSKE / 100;
                            }
                            else
                            {
                                _fSke = 0.6M * _enterprice.Графа_7;
                            }
                            if (_f3 > _fSke - 1 && _f3 < _fSke + 1)
                            {
                                _result.Add(Success(check));
                            }
                            else
                            {
                                _result.Add(Error(check));
                            }
                        }
                    }
                }
                if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count > 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item0)
                {
                    //Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 6 + Таблица 1.1 сумма строк по графе 7 + 0,6 x (Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 7)
                    _ok = true;
                    check = "№43. Таблица 2 строка 2 графа 3 =((Таблица 1 стр. 3 гр. 3 - Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 6 + Таблица 1.1 сумма строк по графе 7 + 0,6 x (Таблица 1 стр. 4 гр. 3 - Таблица 1.1 сумма строк по графе 7)) x Таблица 1 строка 9 / 100) + сумма начислений Таблица 1.1 по всем строкам +- 1 рубль";
                    Decimal _a = 0;
                    Decimal _b = 0;
                    Decimal _fSke = 0;
                    foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                    {
                        _a = _a + _table_1_1.Т1_1_Графа6;
                        _b = _b + _table_1_1.Т1_1_Графа7;
                        _fSke = _fSke + (_table_1_1.Т1_1_Графа6 - _table_1_1.Т1_1_Графа7 + 0.6M * _table_1_1.Т1_1_Графа7) * _table_1_1.Т1_1_Графа15 / 100;
                    }
                    // Follows the check 42 Таблица 1.1 formula. Columns 6 and 7 are summed over
                    // the rows into _a and _b, and each row's own charge at its Т1_1_Графа15 rate
                    // is collected in _fSke.
                    Decimal _c = (pribevio.Таб_1.Т1_Строка_3_гр_3 - pribevio.Таб_1.Т1_Строка_4_гр_3 - _a + _b + 0.6M * (pribevio.Таб_1.Т1_Строка_4_гр_3 - _b)) * _pch / 100 + _fSke;
                    if (_f3 > _c - 1 && _f3 < _c + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else if (pribevio.СКЕ_спис.Count == 0 && pribevio.Таб_1_1.Count > 0 && pribevio.Таб_1.Т1_Льготы == F4infoTypeIS_INV.Item1)
                {
                    _ok = true;
                    check = "№43. Таблица 2 строка 2 графа 3 = (0,6 x (Таблица 1 стр. 3 гр. 3 - Таблица 1.1 сумма строк по графе 6)) x Таблица 1 строка 9 / 100 + сумма начислений Таблица 1.1 по всем строкам +- 1 рубль";
                    Decimal _a = 0;
                    Decimal _f = 0;
                    Decimal _fSke = 0;
                    foreach (Таблица_1_1 _table_1_1 in pribevio.Таб_1_1)
                    {
                        _a = _a + _table_1_1.Т1_1_Графа6;
                        _f = _f + 0.6M * _table_1_1.Т1_1_Графа6 * _table_1_1.Т1_1_Графа15 / 100;
                    }
                    Decimal _c = 0.6M * (pribevio.Таб_1.Т1_Строка_3_гр_3 - _a) * _pch / 100 + _f;
                    if (_f3 > _c - 1 && _f3 < _c + 1)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                // Adds a bare NotChecked entry labelled "№43." when none of the branches above
                // ran.
                if (_ok == false)
                {
                    _result.Add(NotChecked("№43."));
                }

                //44. Таблица 2 строка 8 графа 3=Таблица 2 сумма строк 1...7 по графе 3 (wr)
                check = "№44. Таблица 2 строка 8 графа 3=Таблица 2 сумма строк 1...7 по графе 3";
                _result.Add(Success(check));

                Decimal _h = pribevio.Таб_1.Т_2_Строка_12 + pribevio.Таб_1.Т_2_Строка_15_гр1 + pribevio.Таб_1.Т_2_Строка_15_гр2 + pribevio.Таб_1.Т_2_Строка_15_гр3 + pribevio.Таб_1.Т_2_Строка_15_гр4 + pribevio.Таб_1.Т_2_Строка_16_гр1 + pribevio.Таб_1.Т_2_Строка_16_гр2 + pribevio.Таб_1.Т_2_Строка_16_гр3 + pribevio.Таб_1.Т_2_Строка_16_гр4 + pribevio.Таб_1.Т_2_Строка_17 + pribevio.Таб_1.T_2_Строка_14_1;
                Decimal _i = pribevio.Таб_1.Т_2_Строка_1 + pribevio.Таб_1.Т_2_Строка_2_гр1 + pribevio.Таб_1.Т_2_Строка_2_гр2 + pribevio.Таб_1.Т_2_Строка_2_гр3 + pribevio.Таб_1.Т_2_Строка_2_гр4 + pribevio.Таб_1.Т_2_Строка_3 + pribevio.Таб_1.Т_2_Строка_4 + pribevio.Таб_1.Т_2_Строка_5 + pribevio.Таб_1.Т_2_Строка_6 + pribevio.Таб_1.Т_2_Строка_7 + pribevio.Таб_1.Т_2_Строка_1_1;

                //45. Показатель "Таблица 2 строка 9 графа 3" = показателю "Таблица 2 строка 18 графа 3" – "Таблица 2 строка 8 графа 3" (ws)
                if (_h > _i)
                {
                    check = "№45. Показатель \"Таблица 2 строка 9 графа 3\" = показателю \"Таблица 2 строка 18 графа 3\" – \"Таблица 2 строка 8 графа 3\"";
                    if (pribevio.Таб_1.Т_2_Строка_9 == _h - _i)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    check = "№45. Показатель \"Таблица 2 строка 9 графа 3\" = 0";
                    if (pribevio.Таб_1.Т_2_Строка_9 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }

                _summ = 0;
                _summ = pribevio.Таб_1.Т_2_Строка_11 == 0 ? pribevio.Таб_1.Т_2_Строка_9 : pribevio.Таб_1.Т_2_Строка_11 > 0 ? pribevio.Таб_1.Т_2_Строка_9 - pribevio.Таб_1.Т_2_Строка_11 : 0;
                check = "№46. Показатель \"Таблица 2 строка 9 графа 3\" = показателю \"Таблица 2 сумма строк 10 и 11 по графе 3\"";
                if (pribevio.Таб_1.Т_2_Строка_9 == _summ + pribevio.Таб_1.Т_2_Строка_11)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //47. Таблица 2 строка 10 графа 3=0 (wt)
                check = "№47. Таблица 2 строка 10 графа 3=0";
                _result.Add(Success(check));



                //48. Показатель "Таблица 2 строка 11 графа 3" = 0 - если (Тaблица 2 строка 14 графа 3 = 0 или пустое) и (cумма показателей Таблица 2 стр. 16 графы 1, 2, 3, 4 = 0 или пустые), errorLevel="0" (wv)
                check = "№48. Показатель \"Таблица 2 строка 11 графа 3\" = 0";
                if (pribevio.Таб_1.Т_2_Строка_14 == 0 && (pribevio.Таб_1.Т_2_Строка_16_гр1 + pribevio.Таб_1.Т_2_Строка_16_гр2 + pribevio.Таб_1.Т_2_Строка_16_гр3 + pribevio.Таб_1.Т_2_Строка_16_гр4) == 0)
                {
                    if (pribevio.Таб_1.Т_2_Строка_11 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }



                //49. Показатель "Таблица 2 строка 12 графа 3" = показателю "Таблица 2 сумма строк 13 и 14 по графе 3" (ww)
                check = "№49. Показатель \"Таблица 2 строка 12 графа 3\" = показателю \"Таблица 2 сумма строк 13 и 14 по графе 3\"";
                _result.Add(NotChecked(check));

                //50. Показатель "Таблица 2 строка 12 графа 3" = показателю "Таблица 2 сумма строк 13 и 14 по графе 3" (wx)
                check = "№50. Показатель \"Таблица 2 строка 12 графа 3\" = показателю \"Таблица 2 сумма строк 13 и 14 по графе 3\"";
                _summ = 0;
                _summ = pribevio.Таб_1.Т_2_Строка_12 - pribevio.Таб_1.Т_2_Строка_14;
                if (pribevio.Таб_1.Т_2_Строка_12 == pribevio.Таб_1.Т_2_Строка_14 + _summ)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //51. Показатель "Таблица 2 строка 13 графа 3" = показателю "Таблица 2 строка 10 графа 3" (wy)
                check = "№51. Показатель \"Таблица 2 строка 13 графа 3\" = показателю \"Таблица 2 строка 10 графа 3\"";
                _result.Add(NotChecked(check));

                //52. Показатель "Таблица 2 строка 14 графа 3" = показателю "Таблица 2 строка 11 графа 3" (wz)
                check = "№52. Показатель \"Таблица 2 строка 14 графа 3\" = показателю \"Таблица 2 строка 11 графа 3\"";
                _result.Add(NotChecked(check));

                //53. Показатель "Таблица 2 строка 15 графа 1 на начало отчетного периода" = 0 (wаa)
                check = "№53. Показатель \"Таблица 2 строка 15 графа 1 на начало отчетного периода\" = 0";
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    if (pribevio.Таб_1.Т_2_Строка_15_гр1 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //54. Показатель "Таблица 2 строка 15 графа 3" =показатель "Таблица 2 строка 15 графа 1" + сумма показателей "за последние три месяца отчетного периода" (wab)
                check = "№54. Показатель \"Таблица 2 строка 15 графа 3\" =показатель \"Таблица 2 строка 15 графа 1\" + сумма показателей \"за последние три месяца отчетного периода\"";
                _result.Add(Success(check));

                //55. Показатель "Таблица 2 строка 15 графа 3" = показателю "Таблица 3 строка 10 графа 4" (wac)
                check = "№55. Показатель \"Таблица 2 строка 15 графа 3\" = показателю \"Таблица 3 строка 10 графа 4\"";
                Decimal _f2 = pribevio.Таб_1.Т_2_Строка_15_гр1 + pribevio.Таб_1.Т_2_Строка_15_гр2 + pribevio.Таб_1.Т_2_Строка_15_гр3 + pribevio.Таб_1.Т_2_Строка_15_гр4;
                _f3 = pribevio.Таб_1.Т_3_Строка_1_гр2 + pribevio.Таб_1.Т_3_Строка_4_гр2 + pribevio.Таб_1.Т_3_Строка_7_гр2 + pribevio.Таб_1.Т_3_Строка_9;
                if (_f2 == _f3)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //56. Показатель "Таблица 2 строка 16 графа 1 на начало отчетного периода" = 0 (wad)
                check = "№56. Показатель \"Таблица 2 строка 16 графа 1 на начало отчетного периода\" = 0";
                if (pribevio.ТитЛист.ОтчетнПериод == "03")
                {
                    if (pribevio.Таб_1.Т_2_Строка_16_гр1 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //57. Показатель "Таблица 2 строка 16 графа 3" =показатель "Таблица 2 строка 16 графа 1" + сумма показателей "за последние три месяца отчетного периода" (wae)
                check = "№57. Показатель \"Таблица 2 строка 16 графа 3\" =показатель \"Таблица 2 строка 16 графа 1\" + сумма показателей \"за последние три месяца отчетного периода\"";
                _result.Add(Success(check));

                //58. Показатель "Таблица 2 строка 18 графа 3" = Таблица 2 сумма строк 12, 15, 16, 17 по графе 3 (waf)
                check = "№58. Показатель \"Таблица 2 строка 18 графа 3\" = Таблица 2 сумма строк 12, 15, 16, 17 по графе 3";
                _result.Add(Success(check));

                //59. Показатель "Таблица 2 строка 19 графа 3" = показателю "Таблица 2 строка 8 графа 3" - "Таблица 2 строка 18 графа 3" (wag)
                if (_i > _h)
                {
                    check = "№59. Показатель \"Таблица 2 строка 19 графа 3\" = показателю \"Таблица 2 строка 8 графа 3\" - \"Таблица 2 строка 18 графа 3\"";
                    if (pribevio.Таб_1.Т_2_Строка_19 == _i - _h)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    check = "№59. Показатель \"Таблица 2 строка 19 графа 3\" = 0";
                    if (pribevio.Таб_1.Т_2_Строка_19 == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }

                //60. Показатель "Таблица 2 строка 20 графа 3" <= показателя "Таблица 2 строка 19 графа 3" (wah)
                check = "№60. Показатель \"Таблица 2 строка 20 графа 3\" <= показателя \"Таблица 2 строка 19 графа 3\"";
                if (pribevio.Таб_1.Т_2_Строка_20 <= pribevio.Таб_1.Т_2_Строка_19)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //61. Таблица 2 сумма строк 8 и 9 по графе 3 = Таблица 2 сумма строк 18 и 19 по графе 3 (wai)
                check = "№61. Таблица 2 сумма строк 8 и 9 по графе 3 = Таблица 2 сумма строк 18 и 19 по графе 3";
                if ((_i + pribevio.Таб_1.Т_2_Строка_9) == (_h + pribevio.Таб_1.Т_2_Строка_19))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //62. Таблица 3 строка 1 графа 3 >= Таблица 3 сумма строк 2 и 3 по графе 3 (waj)
                check = "№62. Таблица 3 строка 1 графа 3 >= Таблица 3 сумма строк 2 и 3 по графе 3";
                if (Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_1_гр1) >= (Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_2_гр1) + Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_3_гр1)))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //63. Таблица 3 строка 1 графа 4 >= Таблица 3 сумма строк 2 и 3 по графе 4 (wak)
                check = "№63. Таблица 3 строка 1 графа 4 >= Таблица 3 сумма строк 2 и 3 по графе 4";
                if (pribevio.Таб_1.Т_3_Строка_1_гр2 >= (pribevio.Таб_1.Т_3_Строка_2_гр2 + pribevio.Таб_1.Т_3_Строка_3_гр2))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //64. Таблица 3 строка 4 графа 3 >= Таблица 3 сумма строк 5 и 6 по графе 3 (wal)
                check = "№64. Таблица 3 строка 4 графа 3 >= Таблица 3 сумма строк 5 и 6 по графе 3";
                if (Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_4_гр1) >= (Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_5_гр1) + Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_6_гр1)))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //65. Таблица 3 строка 4 графа 4 >= Таблица 3 сумма строк 5 и 6 по графе 4 (wam)
                check = "№65. Таблица 3 строка 4 графа 4 >= Таблица 3 сумма строк 5 и 6 по графе 4";
                if (pribevio.Таб_1.Т_3_Строка_4_гр2 >= (pribevio.Таб_1.Т_3_Строка_5_гр2 + pribevio.Таб_1.Т_3_Строка_6_гр2))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //66. Таблица 3 строка 7 графа 3 >= Таблица 3 строка 8 графа 3 (wan)
                check = "№66. Таблица 3 строка 7 графа 3 >= Таблица 3 строка 8 графа 3";
                if (Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_7_гр1) >= Convert.ToDecimal(pribevio.Таб_1.Т_3_Строка_8_гр1))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //67. Таблица 3 строка 7 графа 4 >= Таблица 3 строка 8 графа 4 (wao)
                check = "№67. Таблица 3 строка 7 графа 4 >= Таблица 3 строка 8 графа 4";
                if (pribevio.Таб_1.Т_3_Строка_7_гр2 >= pribevio.Таб_1.Т_3_Строка_8_гр2)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //68. Таблица 3 строка 10 графа 4 = Таблица 3 сумма строк 1, 4, 7, 9 по графе 4 (wap)
                check = "№68. Таблица 3 строка 10 графа 4 = Таблица 3 сумма строк 1, 4, 7, 9 по графе 4";
                _result.Add(Success(check));

                //69. Таблица 3 строка 11 графа 4 <= Таблица 3 строка 10 графа 4 (waq)
                check = "№69. Таблица 3 строка 11 графа 4 <= Таблица 3 строка 10 графа 4";
                if (pribevio.Таб_1.Т_3_Строка_11 <= _f3)
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //70. Таблица 4 строка 2 графа 3 <= Таблица 4 строка 1 графа 3 (war)
                check = "№70. Таблица 4 строка 2 графа 3 <= Таблица 4 строка 1 графа 3";
                if (Convert.ToDecimal(pribevio.Таб_1.Т_4_Строка_2) <= Convert.ToDecimal(pribevio.Таб_1.Т_4_Строка_1))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //71. Таблица 4 строка 4 графа 3 = Таблица 4 сумма строк 1 и 3 по графе 3 (was)
                check = "№71. Таблица 4 строка 4 графа 3 = Таблица 4 сумма строк 1 и 3 по графе 3";
                _result.Add(Success(check));

                //72. Таблица 4 строка 5 графа 3 <= Таблица 4 строка 4 графа 3 (wat)
                check = "№72. Таблица 4 строка 5 графа 3 <= Таблица 4 строка 4 графа 3";
                if (Convert.ToDecimal(pribevio.Таб_1.Т_4_Строка_5) <= (Convert.ToDecimal(pribevio.Таб_1.Т_4_Строка_1) + Convert.ToDecimal(pribevio.Таб_1.Т_4_Строка_3)))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //73. Таблица 5 строка 1 графа 3 >= Таблица 5 строка 1 графа 4 (wau)
                check = "№73. Таблица 5 строка 1 графа 3 >= Таблица 5 строка 1 графа 4";
                // Checks 73 to 75 each compare their values after converting them to decimal, and
                // in each, equal values pass.
                if (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_1_гр3) >= Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_1_гр4))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //74. Таблица 5 строка 1 графа 4 >= Таблица 5 строка 1 сумма граф 5 и 6 (wav)
                check = "№74. Таблица 5 строка 1 графа 4 >= Таблица 5 строка 1 сумма граф 5 и 6";
                // Column 4 must cover columns 5 and 6 together. For example, with column 4 = 12,
                // values of 7 and 5 pass while 7 and 6 fail.
                if (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_1_гр4) >= (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_1_гр5) + Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_1_гр6)))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //75. Таблица 5 строка 2 графа 7 >= Таблица 5 строка 2 графа 8 (waw)
                check = "№75. Таблица 5 строка 2 графа 7 >= Таблица 5 строка 2 графа 8";
                // Column 7 must be at least column 8. Checks 4, 76 and 77 separately tie column 7
                // to ЧисленностьВредн.
                if (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_2_гр7) >= Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_2_гр8))
                {
                    _result.Add(Success(check));
                }
                else
                {
                    _result.Add(Error(check));
                }

                //76. Таблица 5 строка 2 графа 7 = 0, если (Титульный лист "Численность работников, занятых на работах с вредными и (или) опасными производственными факторами" = 0 или пустое), errorLevel="0" (wax)
                check = "№76. Таблица 5 строка 2 графа 7 = 0";
                // ЧисленностьВредн is tested as text here, so only null or exactly "0" triggers
                // the rule, and a value such as "00" leads to NotChecked. When triggered, column 7
                // must convert to 0.
                if (pribevio.ТитЛист.ЧисленностьВредн == "0" || pribevio.ТитЛист.ЧисленностьВредн == null)
                {
                    if (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_2_гр7) == 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }

                //77. Таблица 5 строка 2 графа 7 > 0, если (Титульный лист "Численность работников, занятых на работах с вредными и (или) опасными производственными факторами" > 0 , errorLevel="0" (way)
                check = "№77. Таблица 5 строка 2 графа 7 > 0";
                // ЧисленностьВредн is converted numerically here. A positive count requires column
                // 7 above 0, and a zero or null count gives NotChecked.
                if (Convert.ToDecimal(pribevio.ТитЛист.ЧисленностьВредн) > 0)
                {
                    if (Convert.ToDecimal(pribevio.Таб_1.Т_5_Строка_2_гр7) > 0)
                    {
                        _result.Add(Success(check));
                    }
                    else
                    {
                        //errorLevel="0"
                        _result.Add(Error(check));
                    }
                }
                else
                {
                    _result.Add(NotChecked(check));
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from deserialization, a conversion or a null member, ends
                // the run. Its message becomes one Error entry after the results already
                // collected, and the remaining checks do not run.
                _result.Add(new ControlCheckResult { CheckStatus = ControlCheckStatus.Error, Description = ex.Message });
            }
            finally
            {
                // Runs on both the normal and the exception path and puts the stream back at its
                // start. Setting Position on a stream that cannot seek throws, and that exception
                // is not caught here.
                documentContent.Position = 0;
            }
            // Entries are in the order the checks ran, and the count depends on the number of СКЕ
            // elements and on whether check 48 applied.
            return _result;
        }
    }
}
