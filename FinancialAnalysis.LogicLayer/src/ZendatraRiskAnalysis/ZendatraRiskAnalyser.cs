/*
 * Evaluates tax-risk indicators for one company and year from a set of filed documents, picking
 * each form by its Knd code and parsing it into a typed form object. Analyse creates the result
 * and fills it from independent checks: VAT deduction share and special-regime eligibility for
 * every taxpayer, then either loss and expense-versus-income checks for organisations or a
 * deduction-share check for individual entrepreneurs. Each per-document check keeps a three-valued
 * outcome in which ЕстьРиск, once set, is never reset and НетРиска only replaces Неизвестно, and
 * it appends readable messages to a list shared within its check group. Thresholds come from the
 * injected check parameters and, for the income limit, from the deflator table, and multi-part
 * groups are merged by АнализРискаПроверок.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.Extensions;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using FinancialAnalysis.LogicLayer.TaxAnalysis;
using LANBEREL.CameralCheckModel.Entities.NO_BUHMP_1_136_00_05_03_01;
using LANBEREL.CameralCheckModel.Entities.NO_BUHOTCH_1_105_00_05_05_01;
using LANBEREL.CameralCheckModel.Entities.NO_ENVD_1_029_00_05_05_01;
using LANBEREL.CameralCheckModel.Entities.NO_ESHN_1_018_00_05_03_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_09_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_04_01;
using LANBEREL.CameralCheckModel.Entities.NO_PRIB_1_002_00_05_06_04;
using LANBEREL.CameralCheckModel.Entities.NO_USN_1_030_00_05_04_01;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;

namespace FinancialAnalysis.LogicLayer.ZendatraRiskAnalysis
{
    /// <summary>
    /// Анализатор налоговых рисков ФНС
    /// </summary>
    public class ZendatraRiskAnalyser : IZendatraRiskAnalyser
    {
        #region Поля

        /// <summary>
        /// Per-year coefficient table; only РазмерДоходовРасчетРиска reads it, and a year with no
        /// entry makes that sub-check return Неизвестно with a message.
        /// </summary>
        private USN.ДефляторыУСН _дефляторыУсн;
        /// <summary>
        /// Named threshold source; each check reads its limit through ПолучитьПараметр by a fixed
        /// key such as "ДоляВычетовНДС" or "ПредельнаяЧисленность", on every call rather than once
        /// at construction.
        /// </summary>
        private ПараметрыПроверки _параметрыПроверки;

        #endregion

        #region Конструктор

        /// <summary>
        /// Both dependencies are stored as given, with no null checks, so a missing one only
        /// surfaces when a check first uses it.
        /// </summary>
        public ZendatraRiskAnalyser(USN.ДефляторыУСН дефляторыУсн, ПараметрыПроверки параметрыПроверки)
        {
            _дефляторыУсн = дефляторыУсн;
            _параметрыПроверки = параметрыПроверки;
        }

        #endregion

        #region IZendatraRiskAnalyser Members

        /// <summary>
        /// Поиск налоговых рисков в документах
        /// </summary>
        public ИРезультатАнализаНалоговыхРисков Analyse(ICompany company, int year, IEnumerable<IDocument> documents)
        {
            var result = new РезультатАнализаНалоговыхРисков(company, year);
            // Every check receives the same unfiltered sequence and selects its own forms by Knd,
            // and many also by the requested year, so documents of other kinds and years can be
            // passed in together.
            var тек4КварДекларации = documents;
            // The VAT and special-regime checks run for every taxpayer type, before the
            // type-specific checks below.
            result.ПоДолеВычетовНДС = НдсРасчетРиска(тек4КварДекларации);
            result.ПоПравуНаСпецрежимы = СпецрежимыРасчетРиска(тек4КварДекларации, year);
            // The loss and expense/income checks run only for legal entities, and the deduction check only
            // for individual entrepreneurs. For the other types, including any value not
            // listed, those result properties are left as the result constructor set them.
            switch (company.TaxpayerType)
            {
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Organization:
                    result.ПоУбыточнойДеятельности = УбыточностьДеятельностиРасчетРиска(тек4КварДекларации, year);
                    result.ПоРасходамДоходамОтРеализации = РасходыДоходыОтРеализацииРасчетРиска(тек4КварДекларации, year);
                    break;
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithoutWorkers:
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.IndividualWithWorkers:
                    result.ПоРасходамДоходамИП = РасходыДоходыИПРасчетРиска(тек4КварДекларации);
                    break;
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.None:
                    break;
                case LANBEREL.Repository.Enums.TaxpayerTypeEnum.Branch:
                    break;
            }

            return result;
        }

        #endregion

        #region Доли вычетов НДС

        /// <summary>
        /// Расчет риска по доле вычетов НДС
        /// </summary>
        private ИРискПроверки НдсРасчетРиска(IEnumerable<IDocument> декларации)
        {
            // Starts as Неизвестно so that a set with no parsable "1151001" documents reports
            // unknown rather than no risk.
            var проверка = РискПроверки.Неизвестно;
            var ошибки = new List<string>();
            // Threshold percent that строка190 * 100 / строка110 is compared against; reaching it
            // counts as risk.
            var баннер = _параметрыПроверки.ПолучитьПараметр("ДоляВычетовНДС").Значение;

            // Only the Knd code filters here; documents of every year are included.
            var документы = from e in декларации where e.Knd == "1151001" select e;
            foreach (var e in документы)
            {
                // A parse failure, a missing section or a zero строка110 (DivideByZeroException
                // from the division) throws inside the try, and that document is skipped without a
                // message.
                try
                {
                    var d = NO_NDS_1_003_00_05_04_01.Create(e.Content);
                    var строка190 = int.Parse(d.Раздел3.Строка190);
                    var строка110 = int.Parse(d.Раздел3.Строка110);

                    // Multiplying by 100L widens to long so large line values do not overflow int
                    // before dividing, and the integer division truncates. Example: строка190 =
                    // 890, строка110 = 1000 gives 89000 / 1000 = 89, a risk when the threshold is
                    // 89 or lower; 889 would give 88.
                    if ((строка190 * 100L / строка110) >= баннер)
                    {
                        проверка = РискПроверки.ЕстьРиск;
                        ошибки.Add(String.Format("Риск НДС дата создания {0}; стр.190 Раздела 3 * 100 / стр.110 Раздела 3 >= 89", e.CreationDate));
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The message list is passed through directly, so when no risk is found it is simply
            // empty.
            return new АнализРиска(проверка, ошибки);
        }

        #endregion

        #region Правомерность применения спецрежимов
        /// <summary>
        /// Расчет риска по правомерности применения спецрежимов УСН, ЕСХН, ЕНВД
        /// </summary>
        private ИРискПроверки СпецрежимыРасчетРиска(IEnumerable<IDocument> декларации, int год)
        {
            var результат = new List<РискПроверки>();
            var ошибки = new List<string>();

            // All three regime checks always run and write into the same ошибки list, so the final
            // messages can mix regimes.
            результат.Add(СпецрежимУснРасчетРиска(декларации, ошибки, год));
            результат.Add(СпецрежимЕсхнРасчетРиска(декларации, ошибки, год));
            результат.Add(СпецрежимЕнвдРасчетРиска(декларации, ошибки, год));

            // Any ЕстьРиск wins, otherwise any НетРиска, otherwise Неизвестно.
            return АнализРискаПроверок(результат, ошибки);
        }

        /// <summary>
        /// Расчет риска по правомерности применения УСН
        /// </summary>
        private РискПроверки СпецрежимУснРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var результат = new List<РискПроверки>();

            // Both sub-checks run even when the first already finds risk, so both can add
            // messages.
            результат.Add(СреднесписочнаяРасчетРиска(декларации, ошибки, год));
            результат.Add(РазмерДоходовРасчетРиска(декларации, ошибки, год));

            // Same priority as АнализРискаПроверок but only the enum is returned; messages stay in
            // the caller's list. Example: Неизвестно from headcount and НетРиска from income give
            // НетРиска.
            if (результат.Contains(РискПроверки.ЕстьРиск))
            {
                return РискПроверки.ЕстьРиск;
            }
            if (результат.Contains(РискПроверки.НетРиска))
            {
                return РискПроверки.НетРиска;
            }
            return РискПроверки.Неизвестно;
        }

        /// <summary>
        /// Расчет риска по среднесписочной численности работников
        /// </summary>
        private РискПроверки СреднесписочнаяРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;
            // One calculator instance is reused, but each document is passed alone so every form
            // is judged on its own.
            var расчет = new SrchisCalculator();
            var предел = _параметрыПроверки.ПолучитьПараметр("ПредельнаяЧисленность").Значение;

            var документ = from e in декларации where e.Knd == "1110018" && e.Tax.Year == год select e;
            foreach (var d in документ)
            {
                var ошибочки = new List<string>();
                // Calculator messages go into a per-document list and are not copied to ошибки;
                // they only decide whether the value is used.
                var srch = расчет.Calculate(new IDocument[] { d }, ref ошибочки);
                // A document with any calculator message or no value leaves the state unchanged,
                // so if all fail the result stays Неизвестно.
                if (ошибочки.Count == 0 && srch.HasValue)
                {
                    // The limit is inclusive: a headcount equal to предел already counts as risk.
                    if (srch.Value >= предел)
                    {
                        ошибки.Add(String.Format("Риск Сведения о среднесписочной численности работников дата создания {0}: среднесписочная численность >= {1}", d.CreationDate, предел));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по размеру доходов
        /// </summary>
        private РискПроверки РазмерДоходовРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var дефлятор = _дефляторыУсн.ПолучитьДефляторДляГода(год);
            // A missing deflator stops this sub-check before any document is read; its message is
            // lost from the final result if the group ends as НетРиска, because
            // АнализРискаПроверок then passes no messages.
            if (дефлятор.Отсутствует())
            {
                ошибки.Add(String.Format("Отсутствует коэффициент-дефлятор для {0} года", год));
                return РискПроверки.Неизвестно;
            }

            var проверка = РискПроверки.Неизвестно;
            var предел = _параметрыПроверки.ПолучитьПараметр("ПредельныйРазмерДоходов").Значение;
            var бан = 0.0;
            var нелегально = дефлятор.Коэффициент;
            // Threshold = limit × coefficient × 5 / 100, held as double. Example: предел = 100 and
            // Коэффициент = 1.2 give 100 × 1.2 × 5 / 100 = 6.
            бан = предел * нелегально * 5 / 100;
            var проверки = from e in декларации where e.Knd == "1152017" && e.Tax.Year == год select e;
            foreach (var e in проверки)
            {
                try
                {
                    var d = NO_USN_1_030_00_05_04_01.Create(e.Content);
                    var доход = 0;
                    // Income comes from Стр113 of Раздел2_1 when Отсутствует does not report that
                    // section absent, otherwise from Стр213 of Раздел2_2; if neither can be read,
                    // the catch skips the document.
                    if (!d.Раздел2_1.Отсутствует())
                    {
                        доход = int.Parse(d.Раздел2_1.Стр113);
                    }
                    else
                    {
                        доход = int.Parse(d.Раздел2_2.Стр213);
                    }
                    // Inclusive comparison: income equal to бан is already a risk.
                    if (доход >= бан)
                    {
                        ошибки.Add(String.Format("Риск УСН дата создания {0}: размер доходов по итогам года более 60 млн. рублей", e.CreationDate));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по правомерности применения ЕСХН
        /// </summary>
        private РискПроверки СпецрежимЕсхнРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            // Three document groups: ЕСХН returns for the year, and two alternative comparison
            // sources that are selected regardless of year.
            var ДохЕСХН = from e in декларации where e.Knd == "1151059" && e.Tax.Year == год select e;
            var ДохНеЕСХН = from e in декларации where e.Knd == "0710099" select e;
            var ДохОбщ = from e in декларации where e.Knd == "0710098" select e;

            // Grouping by RelatedRoute.Identifier lets documents be paired only within the same
            // route; a document whose RelatedRoute is null throws here, outside any try.
            var счетчик1 = ДохЕСХН.GroupBy(e => e.RelatedRoute.Identifier).ToList();
            var счетчик2 = ДохНеЕСХН.GroupBy(e => e.RelatedRoute.Identifier).ToList();
            var счетчик3 = ДохОбщ.GroupBy(e => e.RelatedRoute.Identifier).ToList();
            // The check needs ЕСХН returns and exactly one kind of comparison source; with no ЕСХН
            // returns, no source, or both kinds present, it returns Неизвестно without a message.
            if (счетчик1.Count == 0)
            {
                return РискПроверки.Неизвестно;
            }
            if ((счетчик2.Count == 0) && (счетчик3.Count == 0))
            {
                return РискПроверки.Неизвестно;
            }
            if ((счетчик2.Count != 0) && (счетчик3.Count != 0))
            {
                return РискПроверки.Неизвестно;
            }
            var проверка = РискПроверки.Неизвестно;

            // Minimum percentage of the comparison income that the ЕСХН income must reach.
            var долюДохода = _параметрыПроверки.ПолучитьПараметр("ДоляДохода").Значение;
            // Shared by both branches below; it captures проверка and ошибки and updates them
            // directly. Integer arithmetic truncates: 30 and 100 give 3000 / 100 = 30, a risk when
            // долюДохода is above 30. A zero total throws DivideByZeroException, which the
            // caller's try catches, skipping that pair.
            Action<int, int> анализРиска = (ДохЕСХНсумма, ДохОбщсумма) =>
            {
                if ((ДохЕСХНсумма * 100 / ДохОбщсумма) < долюДохода)
                {
                    ошибки.Add(String.Format("Риск ЕСХН: ДохЕСХН * 100 / ДохОбщ < {0}", долюДохода));
                    проверка = РискПроверки.ЕстьРиск;
                }
                else if (проверка != РискПроверки.ЕстьРиск)
                {
                    // The != ЕстьРиск test has the same effect as in the other checks: НетРиска
                    // never overrides a risk already found.
                    проверка = РискПроверки.НетРиска;
                }
            };

            // Only one branch can run, because the checks above leave exactly one of счетчик2 and
            // счетчик3 non-empty.
            if (счетчик2.Count > 0)
            {
                foreach (var _ДохЕСХН in счетчик1)
                {
                    foreach (var _ДохНеЕСХН in счетчик2)
                    {
                        // Groups match by route identifier; within a match the i-th document of
                        // each group is paired in enumeration order and surplus documents in the
                        // longer group are ignored. Example: 3 ЕСХН and 2 comparison documents
                        // give 2 pairs.
                        if (_ДохЕСХН.Key == _ДохНеЕСХН.Key)
                        {
                            var ДохЕСХНlist = new List<IDocument>(_ДохЕСХН);
                            var ДохНеЕСХНlist = new List<IDocument>(_ДохНеЕСХН);
                            var length = Math.Min(ДохЕСХНlist.Count, ДохНеЕСХНlist.Count);
                            for (var i = 0; i < length; i++)
                            {
                                try
                                {
                                    var ДохЕСХНсумма = int.Parse(NO_ESHN_1_018_00_05_03_01.Create(ДохЕСХНlist[i].Content).Документ.ЕСХН.РасчНал.СумДоход);
                                    // Графа4 is passed straight to анализРиска without int.Parse,
                                    // so its type already converts to int.
                                    var ДохНеЕСХНсумма = NO_BUHOTCH_1_105_00_05_05_01.Create(ДохНеЕСХНlist[i].Content).ОтчетФорма2.Cтрока2110.Графа4;
                                    анализРиска(ДохЕСХНсумма, ДохНеЕСХНсумма);
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                foreach (var _ДохЕСХН in счетчик1)
                {
                    foreach (var _ДохОбщ in счетчик3)
                    {
                        if (_ДохЕСХН.Key == _ДохОбщ.Key)
                        {
                            var ДохЕСХНlist = new List<IDocument>(_ДохЕСХН);
                            var ДохОбщlist = new List<IDocument>(_ДохОбщ);
                            var length = Math.Min(ДохЕСХНlist.Count, ДохОбщlist.Count);
                            for (var i = 0; i < length; i++)
                            {
                                try
                                {
                                    var ДохЕСХНсумма = int.Parse(NO_ESHN_1_018_00_05_03_01.Create(ДохЕСХНlist[i].Content).Документ.ЕСХН.РасчНал.СумДоход);
                                    // In this branch the comparison total is the
                                    // ПрибУб.Выруч.СумОтч text of the other form type, parsed like
                                    // the ЕСХН sum.
                                    var ДохОбщсумма = int.Parse(NO_BUHMP_1_136_00_05_03_01.Create(ДохОбщlist[i].Content).Документ.ПрибУб.Выруч.СумОтч);
                                    анализРиска(ДохЕСХНсумма, ДохОбщсумма);
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по правомерности применения ЕНВД
        /// </summary>
        private РискПроверки СпецрежимЕнвдРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;
            var проверки = from e in декларации where e.Knd == "1152016" && e.Tax.Year == год select e;
            foreach (var d in проверки)
            {
                // The try wraps the whole return, so an exception in one Раздел2 entry also skips
                // the entries after it in that return.
                try
                {
                    var c = NO_ENVD_1_029_00_05_05_01.Create(d.Content);
                    // One return can hold several Раздел2 entries; each is judged separately and
                    // any one over its limit marks risk.
                    foreach (var e in c.Разделы2)
                    {
                        var код = e.Строка010;
                        var строка070 = e.Строка070;
                        var строка080 = e.Строка080;
                        var строка090 = e.Строка090;
                        var sum = Math.Max(строка070, Math.Max(строка080, строка090));//сравнение максимального числа в строках 070-090 с допустимыми значениями из "Параметров проверки"
                        var лимит = 0.0;
                        // Only codes "07", "11", "05" and "17" have a limit parameter; the default
                        // continue moves to the next Раздел2 entry, so other codes change nothing.
                        switch (код)
                        {
                            case "07":
                                лимит = _параметрыПроверки.ПолучитьПараметр("ПлощадьЗалаТорговли").Значение;
                                break;
                            case "11":
                                лимит = _параметрыПроверки.ПолучитьПараметр("ПлощадьЗалаОбслуживания").Значение;
                                break;
                            case "05":
                                лимит = _параметрыПроверки.ПолучитьПараметр("ТранспортКоличество").Значение;
                                break;
                            case "17":
                                лимит = _параметрыПроверки.ПолучитьПараметр("ПлощадьСпальныхПомещений").Значение;
                                break;
                            default:
                                continue;
                        }

                        // Strict comparison: a value equal to the limit is allowed. Example: 070 =
                        // 50, 080 = 120, 090 = 80 give sum = 120, a risk against a limit of 100.
                        if (sum > лимит)
                        {
                            ошибки.Add(String.Format("Риск ЕНВД дата создания {0}: стр.070, 080, 090 по гр.2 > {1}", d.CreationDate, лимит));
                            проверка = РискПроверки.ЕстьРиск;
                        }
                        else if (проверка == РискПроверки.Неизвестно)
                        {
                            проверка = РискПроверки.НетРиска;
                        }
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return проверка;
        }

        #endregion

        #region Убыточность деятельности

        /// <summary>
        /// Расчет риска по убыточности деятельности
        /// </summary>
        private ИРискПроверки УбыточностьДеятельностиРасчетРиска(IEnumerable<IDocument> декларации, int год)
        {
            var ошибки = new List<string>();
            var результат = new List<РискПроверки>();

            // All three loss checks run and share ошибки; a check with no matching forms stays
            // Неизвестно and only decides the outcome if all do.
            результат.Add(УбыточностьОбщаяСистемаРасчетРиска(декларации, ошибки, год));
            результат.Add(УбыточностьУснРасчетРиска(декларации, ошибки, год));
            результат.Add(УбыточностьЕсхнРасчетРиска(декларации, ошибки, год));

            return АнализРискаПроверок(результат, ошибки);
        }

        /// <summary>
        /// Расчет риска по убыточности деятельности для Общей системы налогообложения
        /// </summary>
        private РискПроверки УбыточностьОбщаяСистемаРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;

            var декларацияОтчет = from d in декларации where d.Knd == "1151006" && d.Tax.Year == год select d;

            foreach (var d in декларацияОтчет)
            {
                try
                {
                    var декларация = NO_PRIB_1_002_00_05_06_04.Create(d.Content);
                    var суммаОстУбытков = 0;
                    // Takes every ФайлДокументПрибыльРасчНал item, then its УбытУменНБ entries and
                    // their ОстУбытНачПерГод entries, flattening each level with the Union
                    // extension; other item types in Items are ignored.
                    var группированнаяСумма = декларация.Документ.Прибыль.Items.OfType<ФайлДокументПрибыльРасчНал>()
                        .Select(x => x.УбытУменНБ.AsEnumerable())
                        .Union()
                        .Select(x => x.ОстУбытНачПерГод.AsEnumerable())
                        .Union();
                    foreach (var z in группированнаяСумма)
                    {
                        // Null or empty values are skipped instead of parsed, so a return with no
                        // filled amounts sums to zero and counts as no risk.
                        if (!String.IsNullOrEmpty(z.ОстУбыт))
                        {
                            суммаОстУбытков += int.Parse(z.ОстУбыт);
                        }
                    }
                    // Only a positive remaining-loss total marks risk; zero or a negative total
                    // does not.
                    if (суммаОстУбытков > 0)
                    {
                        ошибки.Add(String.Format("Риск НД на прибыль организаций дата создания {0}: Стр.040-130 Приложения №4 к Л.02 > 0 ", d.CreationDate));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по убыточности деятельности для УСН
        /// </summary>
        private РискПроверки УбыточностьУснРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;

            var декларацияОтчет = from d in декларации where d.Knd == "1152017" && d.Tax.Year == год select d;

            foreach (var d in декларацияОтчет)
            {
                try
                {
                    var декларация = NO_USN_1_030_00_05_04_01.Create(d.Content);
                    // Only Стр230 of Раздел2_2 is read; if it cannot be read or parsed, the catch
                    // skips the document and the state is unchanged.
                    if (int.Parse(декларация.Раздел2_2.Стр230) > 0)
                    {
                        ошибки.Add(String.Format("Риск УСН дата создания {0}: стр.230 Раздела 2.2 > 0 ", d.CreationDate));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по убыточности деятельности для ЕСХН
        /// </summary>
        private РискПроверки УбыточностьЕсхнРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;

            var декларацияОтчет = from d in декларации where d.Knd == "1151059" && d.Tax.Year == год select d;

            foreach (var d in декларацияОтчет)
            {
                try
                {
                    // The With chain reaches the yearly loss entries; the next check handles the
                    // case where it yields nothing.
                    var МестСвУбытГод = NO_ESHN_1_018_00_05_03_01.Create(d.Content).Документ.ЕСХН.With(x => x.РасчУбытУмНБ).With(x => x.УбытПред.УбытПредГод);
                    // A return with no loss entries counts as no risk for that document, not as
                    // unknown.
                    if (МестСвУбытГод.Отсутствует() || МестСвУбытГод.Count == 0)
                    {
                        if (проверка == РискПроверки.Неизвестно)
                        {
                            проверка = РискПроверки.НетРиска;
                        }
                        continue;
                    }
                    var СвУбытГод = 0;
                    foreach (var d1 in МестСвУбытГод)
                    {
                        СвУбытГод += int.Parse(d1.СумУбыт);
                    }
                    // Entries are summed first, so positive and negative amounts can offset; only
                    // a positive total is a risk.
                    if (СвУбытГод > 0)
                    {
                        ошибки.Add(String.Format("Риск ЕСХН дата создания {0}: стр.020-110 Раздела 2.1 > 0  ", d.CreationDate));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return проверка;
        }

        #endregion

        #region Соотношение расходов и доходов от реализации

        /// <summary>
        /// Расчет риска по соотношению расходов и доходов от реализации
        /// </summary>
        private ИРискПроверки РасходыДоходыОтРеализацииРасчетРиска(IEnumerable<IDocument> декларации, int год)
        {
            var ошибки = new List<string>();
            var результат = new List<РискПроверки>();

            // These checks compare the requested year with the previous one, so the document set
            // must contain returns for both years.
            результат.Add(УРасходыДоходыОбщаяСистемаРасчетРиска(декларации, ошибки, год));
            результат.Add(РасходыДоходыУснРасчетРиска(декларации, ошибки, год));
            результат.Add(РасходыДоходыЕсхнРасчетРиска(декларации, ошибки, год));

            return АнализРискаПроверок(результат, ошибки);
        }

        /// <summary>
        /// Расчет риска по соотношению расходов и доходов для Общей системы налогообложения
        /// </summary>
        private РискПроверки УРасходыДоходыОбщаяСистемаРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;
            var текущие = декларации.Where(e => e.Knd == "1151006" && e.Tax.Year == год).ToList();

            var прошлые = декларации.Where(e => e.Knd == "1151006" && e.Tax.Year == год - 1).ToList();
            // Without returns for both years the check stays Неизвестно. This loop has no
            // try/catch, so a parse failure or a zero previous-year total throws out of Analyse.
            if (текущие.Count == 0 || прошлые.Count == 0)
            {
                return проверка;
            }
            // Current and previous returns are paired by position in the order the sequence yields
            // them; surplus returns in the longer list are ignored.
            var length = Math.Min(текущие.Count, прошлые.Count);
            for (var i = 0; i < length; i++)
            {
                var текущая = NO_PRIB_1_002_00_05_06_04.Create(текущие[i].Content);
                var прошлая = NO_PRIB_1_002_00_05_06_04.Create(прошлые[i].Content);
                var текущаяРасчНал = текущая.Документ.Прибыль.Items.OfType<ФайлДокументПрибыльРасчНал>();
                var прошлаяРасчНал = прошлая.Документ.Прибыль.Items.OfType<ФайлДокументПрибыльРасчНал>();
                var текущаяДохРеал = текущаяРасчНал.Sum(e => int.Parse(e.ДохРеал));
                var текущаяДохВнереал = текущаяРасчНал.Sum(e => int.Parse(e.ДохВнереал));
                var текущаяРасхУмРеал = текущаяРасчНал.Sum(e => int.Parse(e.РасхУмРеал));
                var текущаяРасхВнереал = текущаяРасчНал.Sum(e => int.Parse(e.РасхВнереал));
                var прошлаяДохРеал = прошлаяРасчНал.Sum(e => int.Parse(e.ДохРеал));
                var прошлаяДохВнереал = прошлаяРасчНал.Sum(e => int.Parse(e.ДохВнереал));
                var прошлаяРасхУмРеал = прошлаяРасчНал.Sum(e => int.Parse(e.РасхУмРеал));
                var прошлаяРасхВнереал = прошлаяРасчНал.Sum(e => int.Parse(e.РасхВнереал));

                // Growth percentages use integer division. Example: expenses 100 → 120 give 120,
                // income 100 → 110 give 110, and 120 > 110 is a risk; equal growth is not.
                var ростРасходов = (текущаяРасхУмРеал + текущаяРасхВнереал) * 100 / (прошлаяРасхУмРеал + прошлаяРасхВнереал);
                var ростДоходов = (текущаяДохРеал + текущаяДохВнереал) * 100 / (прошлаяДохРеал + прошлаяДохВнереал);
                if (ростРасходов > ростДоходов)
                {
                    ошибки.Add(String.Format("Риск НД на прибыль организаций дата создания {0}: (стр.030+стр.040) Текущего отчетного года *100 / (стр.030+стр.040) Предыдущего отчетного года > (стр.010+стр.020) Текущего отчетного года *100 / (стр.010+стр.020) Предыдущего отчетного года", текущие[i].CreationDate));
                    проверка = РискПроверки.ЕстьРиск;
                }
                else if (проверка == РискПроверки.Неизвестно)
                {
                    проверка = РискПроверки.НетРиска;
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по соотношению расходов и доходов для УСН
        /// </summary>
        private РискПроверки РасходыДоходыУснРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;
            var текущие = декларации.Where(e => e.Knd == "1152017" && e.Tax.Year == год).ToList();

            var прошлые = декларации.Where(e => e.Knd == "1152017" && e.Tax.Year == год - 1).ToList();
            if (текущие.Count == 0 || прошлые.Count == 0)
            {
                return проверка;
            }
            var length = Math.Min(текущие.Count, прошлые.Count);
            for (var i = 0; i < length; i++)
            {
                var текущая = NO_USN_1_030_00_05_04_01.Create(текущие[i].Content);
                var прошлая = NO_USN_1_030_00_05_04_01.Create(прошлые[i].Content);
                // Pairs where either return lacks Раздел2_2 are skipped without changing the
                // state, so if all are skipped the result stays Неизвестно.
                if (!(текущая.Раздел2_2.Отсутствует() || прошлая.Раздел2_2.Отсутствует()))
                {
                    var текущаяСтр223 = int.Parse(текущая.Раздел2_2.Стр223);
                    var текущаяСтр213 = int.Parse(текущая.Раздел2_2.Стр213);
                    var прошлаяСтр223 = int.Parse(прошлая.Раздел2_2.Стр223);
                    var прошлаяСтр213 = int.Parse(прошлая.Раздел2_2.Стр213);
                    // A zero previous-year Стр223 or Стр213 throws DivideByZeroException, which
                    // this method does not catch.
                    var ростРасходов = текущаяСтр223 * 100 / прошлаяСтр223;
                    var ростДоходов = текущаяСтр213 * 100 / прошлаяСтр213;
                    if (ростРасходов > ростДоходов)
                    {
                        ошибки.Add(String.Format("Риск УСН дата создания {0}: Стр.223 Раздела 2.2 Текущего отчетного года * 100 / стр.223 Предыдущего отчетного года > Стр.213 Раздела 2.2 Текущего отчетного года * 100 / стр.213 Предыдущего отчетного года", текущие[i].CreationDate));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
            }

            return проверка;
        }

        /// <summary>
        /// Расчет риска по соотношению расходов и доходов для ЕСХН
        /// </summary>
        private РискПроверки РасходыДоходыЕсхнРасчетРиска(IEnumerable<IDocument> декларации, List<string> ошибки, int год)
        {
            var проверка = РискПроверки.Неизвестно;
            var текущие = декларации.Where(e => e.Knd == "1151059" && e.Tax.Year == год).ToList();

            var прошлые = декларации.Where(e => e.Knd == "1151059" && e.Tax.Year == год - 1).ToList();
            if (текущие.Count == 0 || прошлые.Count == 0)
            {
                return проверка;
            }
            var length = Math.Min(текущие.Count, прошлые.Count);
            for (var i = 0; i < length; i++)
            {
                // Same positional pairing and integer growth comparison on СумРасход and СумДоход;
                // parse errors or a zero previous-year value throw, and nothing here catches them.
                var текущая = NO_ESHN_1_018_00_05_03_01.Create(текущие[i].Content);
                var прошлая = NO_ESHN_1_018_00_05_03_01.Create(прошлые[i].Content);
                var текущаяСумДоход = int.Parse(текущая.Документ.ЕСХН.РасчНал.СумДоход);
                var текущаяСумРасход = int.Parse(текущая.Документ.ЕСХН.РасчНал.СумРасход);
                var прошлаяСумДоход = int.Parse(прошлая.Документ.ЕСХН.РасчНал.СумДоход);
                var прошлаяСумРасход = int.Parse(прошлая.Документ.ЕСХН.РасчНал.СумРасход);
                var ростРасходов = текущаяСумРасход * 100 / прошлаяСумРасход;
                var ростДоходов = текущаяСумДоход * 100 / прошлаяСумДоход;
                if (ростРасходов > ростДоходов)
                {
                    ошибки.Add(String.Format("Риск ЕСХН дата создания {0}: стр.020 Текущего отчетного года *100 / стр.020 Предыдущего отчетного года > стр.010 Текущего отчетного года *100 / стр.010 Предыдущего отчетного года", текущие[i].CreationDate));
                    проверка = РискПроверки.ЕстьРиск;
                }
                else if (проверка == РискПроверки.Неизвестно)
                {
                    проверка = РискПроверки.НетРиска;
                }
            }

            return проверка;
        }

        #endregion

        #region Проверка Индивидуального предпринимателя

        /// <summary>
        /// Расчет риска по расходам и доходам ИП
        /// </summary>
        private ИРискПроверки РасходыДоходыИПРасчетРиска(IEnumerable<IDocument> декларации)
        {
            var проверка = РискПроверки.Неизвестно;
            var ошибки = new List<string>();
            // Maximum allowed percentage of deductions relative to total taxable income.
            var баннер = _параметрыПроверки.ПолучитьПараметр("ПроцентРасходовДоходов").Значение;
            // Returns of every year with this Knd are checked, not only the requested one.
            var проверки = from e in декларации where e.Knd == "1151020" select e;
            foreach (var e in проверки)
            {
                try
                {
                    var ндфл = NO_NDFL3_1_033_00_05_09_01.Create(e.Content);
                    var счетчикДоход = false;
                    // One НалБаза entry over the limit is enough; the loop stops at the first.
                    foreach (var d in ндфл.Документ.НДФЛ3.НалБаза)
                    {
                        var сумУменДох = (double)d.РасчНалБаза.ДоходОбщНал;
                        // Computed in double, so a zero ДоходОбщНал gives Infinity (over the limit
                        // when СумНалВыч is positive) or NaN (never over) instead of throwing.
                        // Example: 45 deducted of 100 gives 45, a risk when баннер is below 45.
                        if ((((double)d.РасчНалБаза.СумНалВыч * 100) / сумУменДох) > баннер)
                        {
                            счетчикДоход = true;
                            break;
                        }
                    }
                    if (счетчикДоход)
                    {
                        ошибки.Add(String.Format("Риск 3 - НДФЛ дата создания {0}: =(стр.040 Раздела 2) * 100 / стр.030 раздела 2 > {1} ", e.CreationDate, баннер));
                        проверка = РискПроверки.ЕстьРиск;
                    }
                    else if (проверка == РискПроверки.Неизвестно)
                    {
                        проверка = РискПроверки.НетРиска;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return new АнализРиска(проверка, ошибки);
        }

        #endregion

        /// <summary>
        /// Упрощеный расчет риска по результатам проверок
        /// </summary>
        private static ИРискПроверки АнализРискаПроверок(List<РискПроверки> проверка, List<string> ошибки)
        {
            // Priority is ЕстьРиск, then НетРиска, then Неизвестно. On НетРиска no message list is
            // passed (null), so sub-check messages such as a missing deflator are not carried into
            // the result; the other two outcomes keep the full list.
            ИРискПроверки res = null;
            if (проверка.Any(e => e == РискПроверки.ЕстьРиск))
            {
                res = new АнализРиска(РискПроверки.ЕстьРиск, ошибки);
            }
            else if (проверка.Any(e => e == РискПроверки.НетРиска))
            {
                res = new АнализРиска(РискПроверки.НетРиска, null);
            }
            else
            {
                res = new АнализРиска(РискПроверки.Неизвестно, ошибки);
            }

            return res;
        }
    }
}
