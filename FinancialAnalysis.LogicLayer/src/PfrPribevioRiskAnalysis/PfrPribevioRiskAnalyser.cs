/*
 * Rates inspection risk for one company and year from PFR exchange filings, PRIBEVIO filings and a
 * set of yes/no answers. Analyse builds the result by calling five document checks, then fills
 * five more ratings straight from the answer flags. Each document check follows the same pattern:
 * it filters the year's filings, groups them by quarter, runs a per-quarter lambda over all four
 * Квартал values, and folds the four verdicts into one level and one text list. The two helpers at
 * the end turn a Квартал into the period key each filing source uses, so every lookup depends on
 * them. The checks share no fields, but they can read the same content streams, which is why each
 * stream is rewound before it is parsed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FinancialAnalysis.LogicLayer.RiskAnalysis;
using FinancialAnalysis.LogicLayer.Shared.Enums;
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2013;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2014;
using LANBEREL.Pfr.LogicLayer.Entities.RSV2015;
using LANBEREL.Utility;
using LANBEREL.Utility.Comparers;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Reflection;
using IDocument = LANBEREL.Pribevio.DAL.Entities.IDocument;
using IDocumentExchange = LANBEREL.Pfr.DAL.Entities.IDocumentExchange;
using Pribevio2012 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2012;
using Pribevio2013 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2013;
using Pribevio2014 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2014;
using Pribevio2015 = LANBEREL.Pribevio.LogicaLayer.Entities.PRIBEVIO4_2015;

namespace FinancialAnalysis.LogicLayer.PfrPribevioRiskAnalysis
{
    /// <summary>
    /// Rates the risk of a joint PFR and PRIBEVIO inspection for one company and year. Each check
    /// returns a level plus explanatory lines, and reports Неизвестно rather than throwing when a
    /// filing is missing or unreadable.
    /// </summary>
    public class PfrPribevioRiskAnalyser : IPfrPribevioRiskAnalyser
    {
        #region Квартал
        /// <summary>
        /// Declaration order drives Enum.GetValues, so quarters are evaluated and their messages
        /// listed from first to fourth. The StringValue text is what appears inside the messages.
        /// </summary>
        private enum Квартал : byte
        {
            /// <summary>
            /// The members carry no explicit values, so they are 0 to 3 in this order, and each
            /// helper maps all four of them to a period key.
            /// </summary>
            [StringValue("первый квартал")]
            Первый,
            [StringValue("второй квартал")]
            Второй,
            [StringValue("третий квартал")]
            Третий,
            [StringValue("четвертый квартал")]
            Четвертый,
        }
        #endregion

        /// <summary>
        /// Each check is computed independently from the same inputs. дополнительныеСведения must
        /// not be null, because its flags are read directly.
        /// </summary>
        public ИРезультатАнализаРисковПроверкиПФРиФСС Analyse(ICompany company, int year, IEnumerable<IDocumentExchange> pfrDocuments, IEnumerable<IDocument> pribevioDocuments, ИДополнительныеСведения дополнительныеСведения, IEnumerable<IDocument> pribevioDocsFromPreviousYear)
        {
            // The company and year go to the constructor, and each initializer runs in the order
            // written without using another's output. The decrease check receives the current-year
            // list joined with the previous-year list. When pribevioDocuments is null it receives
            // null and ends Неизвестно even if previous-year filings exist. A null previous-year
            // list is replaced by an empty sequence, so every quarter then fails its previous-year
            // lookup.
            var result = new РезультатАнализаРисковПроверкиПФРиФСС(company, year)
            {
                ПоПолнотеПредставленияОтчетов = ПоПолнотеПредставленияОтчетовРасчетРиска(pfrDocuments, pribevioDocuments, year),
                ПоРасходамНаСтрахование = ПоРасходамНаСтрахованиеРасчетРиска(pribevioDocuments, year),
                ПоНачислениюВыплатРаботникам = ПоНачислениюВыплатРаботникамРасчетРиска(pribevioDocuments, year),
                ПоНесоответствиюВОтчетахНачисленийПРФиФСС = ПоНесоответствиюВОтчетахНачисленийПФРиФССРасчетРиска(pfrDocuments, pribevioDocuments, year),
                ПоУменьшениеСуммыНачисленныхВзносов = ПоУменьшениеСуммыНачисленныхВзносовРасчетРиска(pribevioDocuments.IsNotNull() ? pribevioDocuments.Concat(pribevioDocsFromPreviousYear ?? Enumerable.Empty<IDocument>()) : null, year)
            };

            // This is the only flag where true means no risk. The other flags are negated, so for
            // them false means no risk.
            if (дополнительныеСведения.СовместнаяПроверкаПФРиФСС)
                result.ПоПериодичностиПроверок = new АнализРиска(РискПроверки.НетРиска, new[] { "в течении последних трех лет у Вас совместная проверка ФСС и ПФР проводилась" });
            else
                result.ПоПериодичностиПроверок = new АнализРиска(РискПроверки.ЕстьРиск, new[] { "В последние три года проверок не было" });

            // Each remaining rating maps one flag to a fixed two-way verdict with one sentence, so
            // none of them can come out Неизвестно, unlike the document checks above.
            if (!дополнительныеСведения.НеоднократноеВнесениеКорректировок)
                result.ПоНеоднокртномуВнесениюИзменений = new АнализРиска(РискПроверки.НетРиска, new[] { "в анализируемом периоде многократной подачи корректирующих отчетов не было" });
            else
                result.ПоНеоднокртномуВнесениюИзменений = new АнализРиска(РискПроверки.ЕстьРиск, new[] { "Было неоднократное внесение изменений и корректировок в расчеты по начисленным и уплаченным страховым взносам за анализируемый период" });

            // A true flag here means late submission was reported, so it gives ЕстьРиск.
            if (!дополнительныеСведения.НесвоевременноеПредоставлениеСведений)
                result.ПоНесвоевременномуПредставлениюСведений = new АнализРиска(РискПроверки.НетРиска, new[] { "индивидуальные сведения были представлены в установленные сроки" });
            else
                result.ПоНесвоевременномуПредставлениюСведений = new АнализРиска(РискПроверки.ЕстьРиск, new[] { "За анализируемый период было несвоевременное предоставление сведений индивидуального персонифицированного учета" });

            // A true flag here means reduced tariffs were applied in the period, which is treated
            // as a risk.
            if (!дополнительныеСведения.ПрименениеПониженныхТарифов)
                result.ПоПрименениюПонижающихТарифов = new АнализРиска(РискПроверки.НетРиска, new[] { "в анализируемом периоде пониженные тарифы не применялись" });
            else
                result.ПоПрименениюПонижающихТарифов = new АнализРиска(РискПроверки.ЕстьРиск, new[] { "За анализируемый период использовалось применение пониженных тарифов страховых взносов" });

            // A true flag here means debt was reported, which is treated as a risk.
            if (!дополнительныеСведения.НаличиеЗадолженности)
                result.ПоНаличиюЗадолжностиСтраховыхВзносов = new АнализРиска(РискПроверки.НетРиска, new[] { "в анализируемом периоде длительной задолжности не было" });
            else
                result.ПоНаличиюЗадолжностиСтраховыхВзносов = new АнализРиска(РискПроверки.ЕстьРиск, new[] { "У вас есть задолженности по страховым взносам в течении более двух отчетных периодов подряд" });

            // The result holds ten ratings: five from the filings and five from the flags.
            return result;
        }

        /// <summary>
        /// Tests, for each quarter, only whether a primary PFR filing and a primary PRIBEVIO filing
        /// exist for the year. No content is parsed, so a filing with an empty stream still counts
        /// as present. Example: PFR filed for quarters one to three and PRIBEVIO for all four gives
        /// ЕстьРиск in the fourth quarter, so the aggregate is ЕстьРиск with the text saying
        /// reporting was incomplete.
        /// </summary>
        private ИРискПроверки ПоПолнотеПредставленияОтчетовРасчетРиска(IEnumerable<IDocumentExchange> декларацииПФР, IEnumerable<IDocument> декларацииФСС,
        int год)
        {
            // These locals change only inside the null guard below. resultDescription then holds
            // the four per-quarter verdicts.
            РискПроверки riskLevel = РискПроверки.Неизвестно;
            var resultDescription = Enumerable.Empty<ИРискПроверки>();
            IEnumerable<string> description = Enumerable.Empty<string>();
            // If either list is null, the result stays Неизвестно with an empty description.
            if (декларацииПФР.IsNotNull() && декларацииФСС.IsNotNull())
            {
                #region Нормализуем исходные данные
                // PFR filings with an empty PeriodCode are dropped, since they cannot be matched
                // to a quarter.
                var декларацииПФРпоКварталам = декларацииПФР
                .Where(x => !String.IsNullOrEmpty(x.PeriodCode) && x.Year == год)
                .GroupBy(x => x.PeriodCode);
                // PRIBEVIO filings without a quarter are dropped and never count toward any quarter.
                var декларацииФССпоКварталам = декларацииФСС
                .Where(x => x.Year == год && x.Quart.HasValue)
                .GroupBy(x => x.Quart.Value);
                #endregion

                // The lambda closes over the two grouped queries. They are deferred LINQ queries,
                // so the source lists are filtered and grouped again on each of the four calls.
                Func<Квартал, ИРискПроверки> ПоПолнотеПредставленияОтчетовРасчетРискаЗаКвартал = (Квартал квартал) =>
                {
                    // The result starts as Неизвестно and a rule can raise it to ЕстьРиск. If no
                    // rule fires, it is switched to НетРиска after the try block.
                    РискПроверки result = РискПроверки.Неизвестно;
                    var desc = new List<string>();
                    try
                    {
                        // Only the primary filing counts here, so a quarter that has nothing but
                        // filings with a non-zero CorrectionNumber is treated as not filed. The
                        // PFR group key is compared as text, so PeriodCode must hold the decimal
                        // form of the Quarter enum's integer value.
                        var документПФР = декларацииПФРпоКварталам.Where(g => g.Key == ((Int32)GetReportingPeriodTypeForPfr(квартал)).ToString()).SelectMany(x => x)
                            .Where(x => !x.CorrectionNumber.HasValue || x.CorrectionNumber.Value == 0).FirstOrDefault();
                        // The PRIBEVIO group key is the period enum itself, so it is compared
                        // directly with the helper's result. As on the PFR side, only a filing
                        // with no or zero CorrectionNumber counts, and the first such filing in
                        // input order is taken.
                        var документФСС = декларацииФССпоКварталам.Where(g => g.Key == GetReportingPeriodTypeForPribevio(квартал)).SelectMany(x => x)
                            .Where(x => !x.CorrectionNumber.HasValue || x.CorrectionNumber.Value == 0).FirstOrDefault();

                        // Exactly one of the two primary filings being present is a risk, and so
                        // is neither being present, each with its own message. Both being present
                        // is no risk.
                        if (документПФР.IsNull() && документФСС.IsNotNull() || документПФР.IsNotNull() && документФСС.IsNull())
                        {
                            // Either one-sided case lands here. The text speaks of unequal counts
                            // even though only presence is compared.
                            result = РискПроверки.ЕстьРиск;
                            desc.Add(String.Format("Количество отчетности ПФР не равно Количеству отчетности ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год));
                        }
                        else if (документПФР.IsNull() && документФСС.IsNull())
                        {
                            // Neither side being found is a risk as well, and its text names both
                            // sources as missing.
                            result = РискПроверки.ЕстьРиск;
                            desc.Add(String.Format("Для ПФР и ФСС не было найдено отчености за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год));
                        }
                    }
                    catch (Exception)
                    {
                        // Any failure, including a parser error, makes the quarter unknown without
                        // a message. This is how the aggregate can end up Неизвестно with an empty
                        // description.
                        return new АнализРиска(РискПроверки.Неизвестно, new string[] { });
                    }

                    // At this point Неизвестно means no rule fired, because quarters that hit a
                    // problem have already returned. So this line only turns a clean pass into
                    // НетРиска.
                    if (result == РискПроверки.Неизвестно) result = РискПроверки.НетРиска;

                    // desc is empty when both filings were found, so a НетРиска quarter carries no
                    // text.
                    return new АнализРиска(result, desc);
                };

                // All four quarters are always evaluated, so a quarter that has not been filed yet
                // counts as missing.
                resultDescription = Enum.GetValues(typeof(Квартал)).Cast<Квартал>()
                .Select(квартал => ПоПолнотеПредставленияОтчетовРасчетРискаЗаКвартал(квартал))
                .ToArray();

                // НетРиска and the text saying reporting was complete survive only when all four
                // quarters came back НетРиска.
                riskLevel = РискПроверки.НетРиска;
                description = new[] { "в анализируемом периоде отчетность предоставлена полностью" };
                // Precedence is Неизвестно over ЕстьРиск over НетРиска. A single quarter that
                // could not be evaluated hides any risk found in the other quarters.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.ЕстьРиск))
                {
                    // A risk in any one quarter is enough. The fixed sentence replaces the
                    // description, and the per-quarter texts are not copied into it.
                    description = new[] { "в анализируемом периоде отчетность предоставлена не полностью" };
                    riskLevel = РискПроверки.ЕстьРиск;
                }
                // This test runs after the risk test, so it overwrites both the level and the text
                // whenever any quarter is Неизвестно.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.Неизвестно))
                {
                    // When a quarter is unknown, the description holds only the messages of the
                    // unknown quarters. Quarters that failed through an exception contribute
                    // nothing, so the description can be empty.
                    description = resultDescription.Where(x => x.РискПроверки == РискПроверки.Неизвестно).Select(x => x.Описание).SelectMany(x => x);
                    riskLevel = РискПроверки.Неизвестно;
                }
            }
            // In the Неизвестно case the description is a lazy query over the stored array of
            // quarter verdicts. It is not a fresh list.
            return new АнализРиска(riskLevel, description);
        }

        /// <summary>
        /// Flags a quarter when the latest PRIBEVIO filing of the year reports insurance expenses
        /// above half of the accrued contributions, in Table 1 of section 1 or in Table 7 of
        /// section 2. Unlike the completeness check, the latest correction is used and its content
        /// is parsed. A missing filing or missing content makes the quarter Неизвестно with a
        /// message, and that message then becomes the check's whole description.
        /// </summary>
        private ИРискПроверки ПоРасходамНаСтрахованиеРасчетРиска(IEnumerable<IDocument> декларацииФСС,
        int год)
        {
            РискПроверки riskLevel = РискПроверки.Неизвестно;
            var resultDescription = Enumerable.Empty<ИРискПроверки>();
            IEnumerable<string> description = Enumerable.Empty<string>();
            // A null list leaves the check Неизвестно with no text. An empty list instead makes
            // all four quarters Неизвестно, each with a 'not found' message.
            if (декларацииФСС.IsNotNull())
            {
                #region Нормализуем исходные данные
                // Filings of other years or without a quarter are dropped before grouping. The
                // groups are keyed by the PRIBEVIO period type.
                var декларацииФССпоКварталам = декларацииФСС.Where(x => x.Year == год && x.Quart.HasValue).GroupBy(x => x.Quart.Value);
                // A null CorrectionNumber ranks as 0, so ordering descending puts the latest
                // correction first. OrderByDescending is stable, so among filings with the same
                // number the one that came first in the input wins.
                var comparer = new FuncComparer<IDocument>((a1, a2) => (a1.CorrectionNumber ?? 0).CompareTo((a2.CorrectionNumber ?? 0)));
                #endregion

                // Every early return below happens before any parsing, so the parser is reached
                // only with a filing whose content exists.
                Func<Квартал, ИРискПроверки> ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал = (Квартал квартал) =>
                {
                    РискПроверки result = РискПроверки.Неизвестно;
                    var desc = new List<string>();
                    try
                    {
                        // If no group matches the quarter, the outer FirstOrDefault yields null,
                        // which is handled just below.
                        var документФСС = декларацииФССпоКварталам.Where(x => x.Key == GetReportingPeriodTypeForPribevio(квартал))
                            .Select(e => e.OrderByDescending(x => x, comparer).FirstOrDefault()).FirstOrDefault();

                        // Here null means this quarter of the year has no filing at all. The
                        // message is the only text that can reach the aggregate for this quarter.
                        if (null == документФСС)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа 4-ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        // A filing can be present with no content stream, and that case is also
                        // Неизвестно, with its own message.
                        if (null == документФСС.Content)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа 4-ФСС за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }

                        // The content is rewound because the same document object may already have
                        // been read by an earlier check. Without this, the parser would start
                        // wherever the last reader stopped.
                        документФСС.Content.Position = 0;
                        // Only 2013, 2014 and 2015 have a parser here. For any other year no
                        // branch runs, nothing is flagged and the quarter ends as НетРиска.
                        if (год == 2015)
                        {
                            // Create reads the stream as a 2015 form. If it throws, the catch
                            // below turns the quarter into Неизвестно with no text.
                            var фсс = Pribevio2015.F4ReportType.Create(документФСС.Content);

                            // This flags the quarter when expenses are strictly greater than half
                            // of the accrued contributions. Example: with 1000 accrued, expenses
                            // of 600 exceed 500 and flag it; expenses of exactly 500 do not.
                            if (фсс.Раздел1.Таблица1.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                // Both table tests always run, and result only ever moves to
                                // ЕстьРиск, never back.
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 1 «Расходы на цели обязательного страхования > ½ стр.2 Таблицы 1 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                            // Table 7 of section 2 is tested the same way and can add a second
                            // message for the same quarter.
                            if (фсс.Раздел2.Таблица7.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 7 «Расходы по обязательному социальному страхованию» > ½ стр.2 Таблицы 7 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        // The year tests are separate ifs rather than else-ifs, but at most one
                        // can match because год is a single value.
                        if (год == 2014)
                        {
                            // The 2014 form class exposes the same section, table, line and column
                            // path, so these two tests mirror the 2015 ones.
                            var фсс = Pribevio2014.F4ReportType.Create(документФСС.Content);

                            if (фсс.Раздел1.Таблица1.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 1 «Расходы на цели обязательного страхования > ½ стр.2 Таблицы 1 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                            if (фсс.Раздел2.Таблица7.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 7 «Расходы по обязательному социальному страхованию» > ½ стр.2 Таблицы 7 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        if (год == 2013)
                        {
                            // The 2013 form class is used for 2013 filings, with the same two
                            // half-of-contributions tests.
                            var фсс = Pribevio2013.F4ReportType.Create(документФСС.Content);

                            if (фсс.Раздел1.Таблица1.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел1.Таблица1.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 1 «Расходы на цели обязательного страхования > ½ стр.2 Таблицы 1 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                            if (фсс.Раздел2.Таблица7.Строка15.Графа3.Расходы_на_цели_обязательного_страхования >
                            0.5 * фсс.Раздел2.Таблица7.Строка2.Графа3.Начислено_к_уплате_страховых_взносов)
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("cтр.15 Таблицы 7 «Расходы по обязательному социальному страхованию» > ½ стр.2 Таблицы 7 «Начислено к уплате страховых взносов» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception in the try block discards the messages gathered so far and
                        // leaves the quarter Неизвестно.
                        return new АнализРиска(РискПроверки.Неизвестно, new string[] { });
                    }

                    // This is reached only with no early return and no exception, so the quarter
                    // is either ЕстьРиск from a test or becomes НетРиска here.
                    if (result == РискПроверки.Неизвестно) result = РискПроверки.НетРиска;

                    return new АнализРиска(result, desc);
                };

                // Quarters are run in declaration order and materialised with ToArray. So the
                // lambda runs exactly four times, even though the array is scanned up to three
                // times below.
                resultDescription = Enum.GetValues(typeof(Квартал)).Cast<Квартал>()
                .Select(квартал => ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал(квартал))
                .ToArray();

                riskLevel = РискПроверки.НетРиска;
                description = new[] { "Расходы, за счет средств ФСС в анализируемом периоде не превысили суммы начисленных взносов" };
                // One flagged quarter in either table gives ЕстьРиск for the whole period.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.ЕстьРиск))
                {
                    description = new[] { "Расходы, за счет средств ФСС в анализируемом периоде были больше половины суммы начисленных взносов" };
                    riskLevel = РискПроверки.ЕстьРиск;
                }
                // Unknown quarters take precedence. Example: if only the fourth quarter has no
                // filing, the check is Неизвестно and its text is just that quarter's 'not found'
                // message, whatever the other quarters showed.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.Неизвестно))
                {
                    description = resultDescription.Where(x => x.РискПроверки == РискПроверки.Неизвестно).Select(x => x.Описание).SelectMany(x => x);
                    riskLevel = РискПроверки.Неизвестно;
                }
            }
            return new АнализРиска(riskLevel, description);
        }

        private ИРискПроверки ПоНачислениюВыплатРаботникамРасчетРиска(IEnumerable<IDocument> декларацииФСС,
        int год)
        {
            РискПроверки riskLevel = РискПроверки.Неизвестно;
            var resultDescription = Enumerable.Empty<ИРискПроверки>();
            IEnumerable<string> description = Enumerable.Empty<string>();
            if (декларацииФСС.IsNotNull())
            {
                #region Нормализуем исходные данные
                // Only the year's filings that carry a quarter are grouped, so filings from other
                // years are ignored even when the list contains them.
                var декларацииФССпоКварталам = декларацииФСС.Where(x => x.Year == год && x.Quart.HasValue).GroupBy(x => x.Quart.Value);
                // Sorting by this comparer in descending order puts the highest CorrectionNumber
                // first. A filing with no number sorts together with those numbered 0.
                var comparer = new FuncComparer<IDocument>((a1, a2) => (a1.CorrectionNumber ?? 0).CompareTo((a2.CorrectionNumber ?? 0)));
                #endregion

                Func<Квартал, ИРискПроверки> ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал = (Квартал квартал) =>
                {
                    РискПроверки result = РискПроверки.Неизвестно;
                    var desc = new List<string>();
                    try
                    {
                        // The inner FirstOrDefault gives the latest correction of the matching
                        // group, and the outer one gives null when the quarter has no group.
                        var документФСС = декларацииФССпоКварталам.Where(x => x.Key == GetReportingPeriodTypeForPribevio(квартал))
                            .Select(e => e.OrderByDescending(x => x, comparer).FirstOrDefault()).FirstOrDefault();

                        if (null == документФСС)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа 4-ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        if (null == документФСС.Content)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа 4-ФСС за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }

                        // The expenses check is called earlier in Analyse with the same list and
                        // the same selection rule, so this stream may already be at its end.
                        документФСС.Content.Position = 0;
                        if (год == 2015)
                        {
                            // Parsing happens again here rather than reusing the earlier check's
                            // form, so each check pays its own parse and can fail on its own.
                            var фсс = Pribevio2015.F4ReportType.Create(документФСС.Content);

                            // The threshold is 5% of line 1 column 3 of Table 3. It is set against
                            // line 2 of Table 3 less the expenses in line 15 of Table 1. Example:
                            // line 1 = 10000 gives 500; line 2 = 900 with expenses of 300 leaves
                            // 600, which exceeds 500 and flags the quarter.
                            if ((0.05 * фсс.Раздел1.Таблица3.Строка1.
                            Графа3) <
                            (фсс.Раздел1.Таблица3.Строка2.Графа3 -
                            фсс.Раздел1.Таблица1.Строка15.Графа3.
                            Расходы_на_цели_обязательного_страхования))
                            {
                                // Only one year branch can run, so a flagged quarter adds exactly
                                // one message.
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("5% от стр.1 гр.3 Таблицы 3 ≥ стр.2 гр.3 Таблицы 3 - стр.15 Таблицы 1 «Расходы на цели обязательного страхования» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        if (год == 2014)
                        {
                            // 2014 applies the same 5% test through its own form class.
                            var фсс = Pribevio2014.F4ReportType.Create(документФСС.Content);

                            if ((0.05 * фсс.Раздел1.Таблица3.Строка1.
                            Графа3) <
                            (фсс.Раздел1.Таблица3.Строка2.Графа3 -
                            фсс.Раздел1.Таблица1.Строка15.Графа3.
                            Расходы_на_цели_обязательного_страхования))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("5% от стр.1 гр.3 Таблицы 3 ≥ стр.2 гр.3 Таблицы 3 - стр.15 Таблицы 1 «Расходы на цели обязательного страхования» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        if (год == 2013)
                        {
                            // 2013 applies the same 5% test through its own form class. Any other
                            // year reaches no branch, and the quarter passes.
                            var фсс = Pribevio2013.F4ReportType.Create(документФСС.Content);

                            if ((0.05 * фсс.Раздел1.Таблица3.Строка1.
                            Графа3) <
                            (фсс.Раздел1.Таблица3.Строка2.Графа3 -
                            фсс.Раздел1.Таблица1.Строка15.Графа3.
                            Расходы_на_цели_обязательного_страхования))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("5% от стр.1 гр.3 Таблицы 3 ≥ стр.2 гр.3 Таблицы 3 - стр.15 Таблицы 1 «Расходы на цели обязательного страхования» за {0} {1} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // An exception from any branch leaves the quarter Неизвестно with no text,
                        // and that alone makes the aggregate Неизвестно.
                        return new АнализРиска(РискПроверки.Неизвестно, new string[] { });
                    }

                    if (result == РискПроверки.Неизвестно) result = РискПроверки.НетРиска;

                    return new АнализРиска(result, desc);
                };

                // Each quarter's verdict depends only on that quarter's filing, so one bad quarter
                // does not change another quarter's result.
                resultDescription = Enum.GetValues(typeof(Квартал)).Cast<Квартал>()
                .Select(квартал => ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал(квартал))
                .ToArray();

                riskLevel = РискПроверки.НетРиска;
                // This sentence is kept only when all four quarters passed the 5% test.
                description = new[] { "Выплаты, не облагаемые страховыми взносами, не финансируемые за счет средств ФСС не превышали 5% от общей суммы выплат" };
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.ЕстьРиск))
                {
                    description = new[] { "Выплаты, не облагаемые страховыми взносами, не финансируемые за счет средств ФСС превышали 5% от общей суммы выплат" };
                    riskLevel = РискПроверки.ЕстьРиск;
                }
                // Example: if the first quarter's filing has null Content, the check is Неизвестно
                // and its only text is the 'empty content' message for the first quarter.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.Неизвестно))
                {
                    description = resultDescription.Where(x => x.РискПроверки == РискПроверки.Неизвестно).Select(x => x.Описание).SelectMany(x => x);
                    riskLevel = РискПроверки.Неизвестно;
                }
            }
            return new АнализРиска(riskLevel, description);
        }

        private ИРискПроверки ПоНесоответствиюВОтчетахНачисленийПФРиФССРасчетРиска(IEnumerable<IDocumentExchange> декларацииПФР, IEnumerable<IDocument> декларацииФСС,
        int год)
        {
            РискПроверки riskLevel = РискПроверки.Неизвестно;
            var resultDescription = Enumerable.Empty<ИРискПроверки>();
            IEnumerable<string> description = Enumerable.Empty<string>();
            if (декларацииФСС.IsNotNull() && декларацииПФР.IsNotNull())
            {
                #region Нормализуем исходные данные
                // The PRIBEVIO side is grouped by the enum period key and the PFR side by the
                // PeriodCode string, so the two lookups below compare different key types.
                var декларацииФССпоКварталам = декларацииФСС.Where(x => x.Year == год && x.Quart.HasValue).GroupBy(x => x.Quart.Value);
                var comparerPribevio = new FuncComparer<IDocument>((a1, a2) => (a1.CorrectionNumber ?? 0).CompareTo((a2.CorrectionNumber ?? 0)));

                var декларацииПФРпоКварталам = декларацииПФР.Where(x => x.Year == год && !String.IsNullOrEmpty(x.PeriodCode)).GroupBy(x => x.PeriodCode);
                // A second comparer is needed because the PFR filings are a different element
                // type. It also treats a null CorrectionNumber as 0.
                var comparerPFR = new FuncComparer<IDocumentExchange>((a1, a2) => (a1.CorrectionNumber ?? 0).CompareTo((a2.CorrectionNumber ?? 0)));
                #endregion

                Func<Квартал, ИРискПроверки> ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал = (Квартал квартал) =>
                {
                    РискПроверки result = РискПроверки.Неизвестно;
                    var desc = new List<string>();
                    try
                    {
                        // This picks the latest PRIBEVIO correction in the same way as the two
                        // previous checks.
                        var документФСС = декларацииФССпоКварталам.Where(x => x.Key == GetReportingPeriodTypeForPribevio(квартал))
                            .Select(e => e.OrderByDescending(x => x, comparerPribevio).FirstOrDefault()).FirstOrDefault();

                        // Unlike the completeness check, both sides here take the latest
                        // correction of the quarter.
                        var документПФР = декларацииПФРпоКварталам.Where(x => x.Key == ((Int32)GetReportingPeriodTypeForPfr(квартал)).ToString())
                            .Select(e => e.OrderByDescending(x => x, comparerPFR).FirstOrDefault()).FirstOrDefault();

                        // Each missing input returns at once with a single message, so a quarter
                        // never carries more than one 'not found' text.
                        if (null == документФСС)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа 4-ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        if (null == документФСС.Content)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа 4-ФСС за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        // The PRIBEVIO side is checked first, so when both filings are missing the
                        // message names 4-PRIBEVIO.
                        if (null == документПФР)
                        {
                            // The PFR filing must exist before the PRIBEVIO stream is rewound or
                            // parsed.
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа РСВ-1 за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }

                        // The PRIBEVIO stream is rewound once here for all year branches. The
                        // РСВ-1 stream is rewound inside each branch, after its existence is
                        // checked.
                        документФСС.Content.Position = 0;
                        if (год == 2015)
                        {
                            // The PRIBEVIO form is parsed before the РСВ-1 document is looked up,
                            // so a parse failure here skips the PFR side entirely.
                            var фсс = Pribevio2015.F4ReportType.Create(документФСС.Content);
                            // Only the first transaction of the PFR filing is searched. An empty
                            // Transactions makes First throw, which ends the quarter as Неизвестно
                            // with no message. The document type must match the year: 2015 uses
                            // Rsv1_2014F03, 2014 uses Rsv1F03 and 2013 uses Rsv1F02.
                            var рсв1Документ = документПФР.Transactions.First().Documents.Where(x => x.DocumentType == PFRDocumentType.RSV_1_2015).FirstOrDefault();
                            // A first transaction that holds no document of this type gives the
                            // same message as a missing PFR filing.
                            if (null == рсв1Документ)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа РСВ-1 за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }
                            if (null == рсв1Документ.Content)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа РСВ-1 за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }

                            // The РСВ-1 content is rewound only once it is known to exist.
                            рсв1Документ.Content.Position = 0;
                            // RSV12015_0700_01 parses the rewound stream, and the Раздел2
                            // collection it exposes is summed below.
                            var рсв1 = RSV12015_0700_01.Create(рсв1Документ.Content);

                            // This is exact inequality with no tolerance. The 4-PRIBEVIO total must
                            // equal line 200 column 3 summed over every Раздел2 entry and every
                            // row of its Подраздел1. Example: two entries holding 300 and 700 must
                            // meet a value of 1000 in the PRIBEVIO table.
                            if (фсс.Раздел1.Таблица3.Строка1.Графа3 != рсв1.Раздел2.Sum(x => x.Подраздел1.Sum(x1 => x1.Строка200.Графа3)))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 3 (4-ФСС) ≠ Стр.200 гр.3 Раздела 2 (РСВ-1) за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        if (год == 2014)
                        {
                            // 2014 repeats the 2015 steps with its own PRIBEVIO form, document
                            // type and RSV12014_0700_01 parser.
                            var фсс = Pribevio2014.F4ReportType.Create(документФСС.Content);
                            var рсв1Документ = документПФР.Transactions.First().Documents.Where(x => x.DocumentType == PFRDocumentType.RSV_1_2014).FirstOrDefault();
                            if (null == рсв1Документ)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа РСВ-1 за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }
                            if (null == рсв1Документ.Content)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа РСВ-1 за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }

                            рсв1Документ.Content.Position = 0;
                            var рсв1 = RSV12014_0700_01.Create(рсв1Документ.Content);

                            if (фсс.Раздел1.Таблица3.Строка1.Графа3 != рсв1.Раздел2.Sum(x => x.Подраздел1.Sum(x1 => x1.Строка200.Графа3)))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 3 (4-ФСС) ≠ Стр.200 гр.3 Раздела 2 (РСВ-1) за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                        if (год == 2013)
                        {
                            var фсс = Pribevio2013.F4ReportType.Create(документФСС.Content);
                            // 2013 selects an RSV_1_2013 document from the first transaction and
                            // parses it with RSV12013_0700_01.
                            var рсв1Документ = документПФР.Transactions.First().Documents.Where(x => x.DocumentType == PFRDocumentType.RSV_1_2013).FirstOrDefault();
                            if (null == рсв1Документ)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа РСВ-1 за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }
                            if (null == рсв1Документ.Content)
                            {
                                return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа РСВ-1 за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                                год) });
                            }

                            рсв1Документ.Content.Position = 0;
                            var рсв1 = RSV12013_0700_01.Create(рсв1Документ.Content);

                            // For 2013 the PFR side is lines 201, 202 and 203 added per row, in
                            // place of line 200.
                            if (фсс.Раздел1.Таблица3.Строка1.Графа3 != рсв1.Раздел2.Sum(x => x.Подраздел1.Sum(x1 => x1.Строка201.Графа3 + x1.Строка202.Графа3 + x1.Строка203.Графа3)))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 3 (4-ФСС) ≠ Стр.201 гр.3 + Стр.202 гр.3 + Стр.203 гр.3 Раздела 2 (РСВ-1) за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал), год));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return new АнализРиска(РискПроверки.Неизвестно, new string[] { });
                    }

                    // A quarter in a year with no branch has found every input, so it passes here
                    // as НетРиска.
                    if (result == РискПроверки.Неизвестно) result = РискПроверки.НетРиска;

                    return new АнализРиска(result, desc);
                };

                resultDescription = Enum.GetValues(typeof(Квартал)).Cast<Квартал>()
                .Select(квартал => ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал(квартал))
                .ToArray();

                riskLevel = РискПроверки.НетРиска;
                // This matching text is kept only when all four quarters found both documents and
                // their totals were equal.
                description = new[] { "Суммы выплат и иных вознаграждений, указанных в отчетности ПРФ и ФСС совпадают" };
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.ЕстьРиск))
                {
                    description = new[] { "Сумма выплат и иных вознаграждений, указанных в отчетности ПРФ – не соответствует сумме выплат и иных вознаграждений, указанных в отчетности ФСС" };
                    riskLevel = РискПроверки.ЕстьРиск;
                }
                // Example: a PFR filing for the second quarter whose first transaction is empty
                // throws, so the whole check becomes Неизвестно with an empty description.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.Неизвестно))
                {
                    description = resultDescription.Where(x => x.РискПроверки == РискПроверки.Неизвестно).Select(x => x.Описание).SelectMany(x => x);
                    riskLevel = РискПроверки.Неизвестно;
                }
            }
            return new АнализРиска(riskLevel, description);
        }

        private ИРискПроверки ПоУменьшениеСуммыНачисленныхВзносовРасчетРиска(IEnumerable<IDocument> декларацииФСС, int год)
        {
            РискПроверки riskLevel = РискПроверки.Неизвестно;
            var resultDescription = Enumerable.Empty<ИРискПроверки>();
            IEnumerable<string> description = Enumerable.Empty<string>();
            // Analyse passes null here when the current-year list is null, and the check then ends
            // Неизвестно with no text.
            if (декларацииФСС.IsNotNull())
            {
                #region Нормализуем исходные данные
                // The same list is filtered once per year, so a filing's Year alone decides which
                // side it lands on.
                var декларацииФССпоКварталамЗаТекущийГод = декларацииФСС.Where(x => x.Year == год && x.Quart.HasValue).GroupBy(x => x.Quart.Value);
                // Rows for year - 1 come from the concatenated list built in Analyse. The
                // current-year filter above ignores them.
                var декларацииФССпоКварталамЗаПредыдущийГод = декларацииФСС.Where(x => x.Year == ( год - 1 ) && x.Quart.HasValue).GroupBy(x => x.Quart.Value);
                // One comparer serves both years, so each side takes its own latest correction.
                var comparer = new FuncComparer<IDocument>((a1, a2) => (a1.CorrectionNumber ?? 0).CompareTo((a2.CorrectionNumber ?? 0)));
                #endregion

                Func<Квартал, ИРискПроверки> ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал = (Квартал квартал) =>
                {
                    РискПроверки result = РискПроверки.Неизвестно;
                    var desc = new List<string>();
                    try
                    {
                        // The current-year lookup is the same as in the other PRIBEVIO checks.
                        var документФСС = декларацииФССпоКварталамЗаТекущийГод.Where(x => x.Key == GetReportingPeriodTypeForPribevio(квартал))
                            .Select(e => e.OrderByDescending(x => x, comparer).FirstOrDefault()).FirstOrDefault();

                        // The same period key is used for the previous year, so quarter one is
                        // matched with quarter one.
                        var документФССЗаПредыдущийГод = декларацииФССпоКварталамЗаПредыдущийГод.Where(x => x.Key == GetReportingPeriodTypeForPribevio(квартал))
                            .Select(e => e.OrderByDescending(x => x, comparer).FirstOrDefault()).FirstOrDefault();

                        // The current-year filing is checked first, and these messages name год.
                        if (null == документФСС)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа 4-ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        if (null == документФСС.Content)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа 4-ФСС за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                            год) });
                        }
                        // Without a filing for the same quarter of the previous year, the quarter
                        // is unknown. The message then names year - 1.
                        if (null == документФССЗаПредыдущийГод)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Не найдено документа 4-ФСС за {0} {1} года", StringValueAttribute.GetStringValueFrom(квартал),
                            (год-1)) });
                        }
                        // The previous-year filing can exist without content. That is also
                        // Неизвестно, with the message naming год - 1.
                        if (null == документФССЗаПредыдущийГод.Content)
                        {
                            return new АнализРиска(РискПроверки.Неизвестно, new[] { String.Format("Содержимое документа 4-ФСС за {0} {1} года пусто", StringValueAttribute.GetStringValueFrom(квартал),
                            ( год - 1 )) });
                        }

                        // The current-year stream may have been read by the three earlier checks,
                        // so it is rewound as well.
                        документФСС.Content.Position = 0;
                        // Both streams are rewound before parsing, since either may already have
                        // been read.
                        документФССЗаПредыдущийГод.Content.Position = 0;
                        if (год == 2015)
                        {
                            // Each year is read with its own form class, so the previous year uses
                            // the previous year's form.
                            var фсс2014 = Pribevio2014.F4ReportType.Create(документФССЗаПредыдущийГод.Content);
                            // The previous-year stream is parsed first, so if that parse throws,
                            // the current year is never parsed.
                            var фсс2015 = Pribevio2015.F4ReportType.Create(документФСС.Content);

                            // The same quarter is compared across the two years, not consecutive
                            // quarters. Each side is line 1 column 3 of Table 1 divided by the
                            // headcount on the title page. Any exception thrown while parsing or
                            // dividing is caught below and leaves the quarter Неизвестно with no
                            // text.
                            if (( фсс2014.Раздел1.Таблица1.Строка1.Графа3 / фсс2014.ТитульныйЛист.Численность_работников ) <= ( фсс2015.Раздел1.Таблица1.Строка1.Графа3 / фсс2015.ТитульныйЛист.Численность_работников ))
                            {
                                // Example: 100000 over 10 employees a year earlier gives 10000,
                                // and 120000 over 10 now gives 12000. Since 10000 <= 12000, the
                                // quarter is flagged, and an equal ratio would be flagged too.
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {1} года ≥ Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {2} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год, ( год - 1 )));
                            }
                        }
                        if (год == 2014)
                        {
                            // For 2014 the earlier year is read with the 2013 form and the current
                            // year with the 2014 form.
                            var фсс2013 = Pribevio2013.F4ReportType.Create(документФССЗаПредыдущийГод.Content);
                            var фсс2014 = Pribevio2014.F4ReportType.Create(документФСС.Content);

                            if (( фсс2013.Раздел1.Таблица1.Строка1.Графа3 / фсс2013.ТитульныйЛист.Численность_работников ) <= ( фсс2014.Раздел1.Таблица1.Строка1.Графа3 / фсс2014.ТитульныйЛист.Численность_работников ))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {1} года ≥ Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {2} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год, ( год - 1 )));
                            }
                        }
                        if (год == 2013)
                        {
                            // For 2013 the earlier year uses the 2012 form class, the oldest one
                            // imported here. For years outside 2013 to 2015 no branch runs.
                            var фсс2012 = Pribevio2012.F4ReportType.Create(документФССЗаПредыдущийГод.Content);
                            var фсс2013 = Pribevio2013.F4ReportType.Create(документФСС.Content);

                            if (( фсс2012.Раздел1.Таблица1.Строка1.Графа3 / фсс2012.ТитульныйЛист.Численность_работников ) <= ( фсс2013.Раздел1.Таблица1.Строка1.Графа3 / фсс2013.ТитульныйЛист.Численность_работников ))
                            {
                                result = РискПроверки.ЕстьРиск;
                                desc.Add(String.Format("Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {1} года ≥ Стр.1 гр.3 Таблица 1 / численность работников Титульный лист за {0} {2} года",
                                                        StringValueAttribute.GetStringValueFrom(квартал), год, ( год - 1 )));
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A headcount or form that makes the division or the parse throw ends
                        // here, as Неизвестно with no text.
                        return new АнализРиска(РискПроверки.Неизвестно, new string[] { });
                    }

                    if (result == РискПроверки.Неизвестно) result = РискПроверки.НетРиска;

                    return new АнализРиска(result, desc);
                };

                // The four quarters are evaluated in order. Each one needs both years' filings, so
                // a company without a previous-year filing for a quarter can never get НетРиска
                // for the period.
                resultDescription = Enum.GetValues(typeof(Квартал)).Cast<Квартал>()
                .Select(квартал => ПоРасходамНаСтрахованиеРасчетРискаЗаКвартал(квартал))
                .ToArray();

                riskLevel = РискПроверки.НетРиска;
                // This sentence is kept only when no quarter was flagged and every quarter had
                // both years' filings.
                description = new[] { "Уменьшения начислений на одного работника за анализируемый период не наблюдалось" };
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.ЕстьРиск))
                {
                    description = new[] { "В течение анализируемого периода суммы начислений на одного работника уменьшались" };
                    riskLevel = РискПроверки.ЕстьРиск;
                }
                // Example: if the previous-year filing for the third quarter is missing, the check
                // is Неизвестно and its text names the third quarter of год - 1.
                if (resultDescription.Any(x => x.РискПроверки == РискПроверки.Неизвестно))
                {
                    description = resultDescription.Where(x => x.РискПроверки == РискПроверки.Неизвестно).Select(x => x.Описание).SelectMany(x => x);
                    riskLevel = РискПроверки.Неизвестно;
                }
            }
            return new АнализРиска(riskLevel, description);
        }

        #region helpers
        /// <summary>
        /// Получить квартал для ПФР
        /// </summary>
        private Quarter GetReportingPeriodTypeForPfr(Квартал quarter)
        {
            // The default branch can be reached only by a value cast from a byte outside the four
            // members. The ArgumentException would then be caught by the calling check and
            // reported as Неизвестно.
            switch (quarter)
            {
                // The completeness and mismatch checks cast this Quarter to Int32 and turn it into
                // text to match the PeriodCode keys.
                case Квартал.Первый:
                    return Quarter.First;
                case Квартал.Второй:
                    return Quarter.Second;
                case Квартал.Третий:
                    return Quarter.Third;
                case Квартал.Четвертый:
                    return Quarter.Fourth;
                default:
                    throw new ArgumentException("never here");
            }
        }

        /// <summary>
        /// Получить квартал для ФСС
        /// </summary>
        private PribevioReportingPeriodType GetReportingPeriodTypeForPribevio(Квартал quarter)
        {
            // Maps the quarters to OneQuarter, HalfYear, NineMonths and Year in order. The
            // PRIBEVIO filings are grouped by these Quart values.
            switch (quarter)
            {
                case Квартал.Первый:
                    return PribevioReportingPeriodType.OneQuarter;
                case Квартал.Второй:
                    return PribevioReportingPeriodType.HalfYear;
                case Квартал.Третий:
                    return PribevioReportingPeriodType.NineMonths;
                case Квартал.Четвертый:
                    return PribevioReportingPeriodType.Year;
                default:
                    throw new ArgumentException("never here");
            }
        }
        #endregion
    }
}
