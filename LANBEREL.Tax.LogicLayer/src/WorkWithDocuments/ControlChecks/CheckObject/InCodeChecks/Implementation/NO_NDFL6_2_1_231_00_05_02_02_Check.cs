/*
 * Runs a fixed sequence of numbered arithmetic checks on a 6-NDFL declaration. Some checks look
 * inside each per-rate summary block of РасчСумНал, some compare those blocks with the certificate
 * entries under СправДох, and some look inside each certificate entry. Execute deserializes the
 * declaration once and pulls out the collections it works on. It then appends success, error or
 * not-run results to one list, which it returns at the end. Checks that need certificates run only
 * for three period codes, while checks 1.2 to 1.4, 1.21 and 1.22 run for any period. Execute
 * catches no exceptions, so one unparsable value ends the run and no results are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDFL6_2_1_231_00_05_02_02;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Cross-checks one 6-NDFL declaration against the income certificates attached to it. Each
    /// check adds a passed, failed or not-run result, and nothing is thrown for a failed check.
    /// Checks over summary blocks add one result per block, all with the same code. Checks over
    /// certificates add one result per income entry, with the certificate number in the code.
    /// </summary>
    class NO_NDFL6_2_1_231_00_05_02_02_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// The declaration is always taken from env.GetDeclaration with a predicate that accepts
        /// anything, so document and relatedDocuments are never read here. The cast to Файл throws
        /// if the deserialized object is of another type.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document,
            IEnumerable<IDocument> relatedDocuments)
        {
            Файл file =
                (Файл)
                    env.GetDeclaration(d => true).DeserializedRepresentation;

            // Every check appends to this one list, and the same list is returned at the end.
            // Results are therefore grouped by check code in execution order. Block-level results
            // follow block order, and entry-level results follow certificate order, then entry
            // order within each certificate.
            List<ICameralCheckResult> result = new List<ICameralCheckResult>();

            // calc is read on every path, but it is only dereferenced in check 1.3, and only when
            // КолФЛ is non-empty.
            var calc = file.Документ.НДФЛ62.ОбязНА;
            // raschSum holds the per-rate summary blocks, which are indexed with [i - 1] and
            // counted with Count() below. Like calc, it is read through Документ.НДФЛ62, so a null
            // at either of those levels throws before any result has been added.
            var raschSum = file.Документ.НДФЛ62.РасчСумНал;
            // sprDoh holds the income certificates. Each certificate supplies its number НомСпр to
            // the entry-level result codes, an optional recipient ПолучДох used by 1.23 and 1.25,
            // and an optional list of income entries СведДох.
            var sprDoh = file.Документ.НДФЛ62.СправДох;
            // sumNach is shared by many checks as a running total. Every check that uses it first
            // assigns it or resets it to zero, so results never carry over from one check to the
            // next.
            decimal sumNach = 0;
            // l and summa are incremented by the loops below, but no result depends on them.
            ushort l;
            ushort summa;

            // The three block-only checks below each walk all blocks in their own loop. With two
            // blocks, the list therefore receives 1.2, 1.2, then both 1.3 results, then 1.4, 1.4,
            // not the three checks for the first block followed by the three for the second.
            if (raschSum != null)
            {
                // The index runs from 1 to Count() with i - 1 used for access, which is equivalent
                // to a zero-based loop over every block. Count() is re-evaluated on each pass.
                for (int i = 1; i <= raschSum.Count(); i++)
                {
                    // The two amounts are compared as they are, with no string conversion, and
                    // each block yields exactly one 1.2 result, pass or fail.
                    var блок = raschSum[i - 1];
                    // Check 1.2 requires accrued income to be at least the deductions in the same
                    // block. Equality passes.
                    if (блок.СумНачислНач >= блок.СумВыч)
                    {
                        // The result code carries no block index or rate. When there are several
                        // blocks, their 1.2 results can be told apart only by their position in
                        // the list. The same holds for every block-level check in this method.
                        AddSuccessResult(result, "1.2", "если строка 110 < строка 130, то завышена сумма налоговых вычетов");
                    }
                    else
                    {
                        AddErrorResult(result, "1.2", "если строка 110 < строка 130, то завышена сумма налоговых вычетов");
                    }
                }

                // This second pass repeats the 1.2 condition instead of reusing the earlier
                // outcome. Every block therefore gets exactly one 1.3 result, either evaluated or
                // not-run.
                for (int i = 1; i <= raschSum.Count(); i++)
                {
                    var блок = raschSum[i - 1];
                    if (блок.СумНачислНач >= блок.СумВыч)
                    {
                        // Expected tax is (income - deductions) * rate / 100. For example, (100000
                        // - 20000) * 13 / 100 = 10400. Convert.ToDecimal throws if Ставка is not
                        // numeric.
                        sumNach = ((блок.СумНачислНач - блок.СумВыч) * Convert.ToDecimal(блок.Ставка)) / 100;
                        // The allowed error is КолФЛ times the total number of СведСумНалУд
                        // entries across all obligation blocks. With КолФЛ = 5 and 3 entries the
                        // tolerance is 15. int.Parse throws on a non-numeric КолФЛ.
                        int кол = !string.IsNullOrEmpty(блок.КолФЛ)
                            ? int.Parse(блок.КолФЛ) * (calc != null ? calc.Sum(s => s.СведСумНалУд != null ? s.СведСумНалУд.Count() : 0) : 0)
                            : 1;
                        // A product of zero would mean no difference is tolerated at all, so the
                        // tolerance is raised to 1.
                        if (кол == 0)
                        {
                            // The product reaches zero when КолФЛ parses to 0, when calc is null,
                            // or when no obligation block has any СведСумНалУд entries. An empty
                            // КолФЛ has already been given 1 above.
                            кол = 1;
                        }

                        // The tolerance applies in both directions. For example, 10400 vs 10385
                        // with tolerance 15 passes, and 10400 vs 10384 fails.
                        if (Math.Abs(sumNach - Convert.ToDecimal(блок.СумНалИсч)) <= кол)
                        {
                            AddSuccessResult(result, "1.3", " если строка 110 - строка 130 / 100 * строка 100 <,> строка 140 (с учетом соотношения 1.2), то завышена/занижена сумма исчисленного налога. При этом, с учетом пункта 6 статьи 52 НК РФ, допускается погрешность в обе стороны, определяемая следующим образом: строка 120 * 1 руб. * количество строк 021");
                        }
                        else
                        {
                            AddErrorResult(result, "1.3", " если строка 110 - строка 130 / 100 * строка 100 <,> строка 140 (с учетом соотношения 1.2), то завышена/занижена сумма исчисленного налога. При этом, с учетом пункта 6 статьи 52 НК РФ, допускается погрешность в обе стороны, определяемая следующим образом: строка 120 * 1 руб. * количество строк 021");
                        }
                    }
                    else
                    {
                        // Check 1.3 is skipped when 1.2 would fail, because a negative base makes
                        // the expected tax meaningless.
                        AddNotExecuteResult(result, "1.3");
                    }
                }

                // Check 1.4 runs for every block regardless of how 1.2 or 1.3 came out, so a block
                // whose deductions exceed its income still gets a 1.4 result.
                for (int i = 1; i <= raschSum.Count(); i++)
                {
                    var блок = raschSum[i - 1];
                    // Check 1.4 requires the fixed advance payment to be no more than the computed
                    // tax. Null strings convert to 0.
                    if (Convert.ToDecimal(блок.СумНалИсч) >= Convert.ToDecimal(блок.СумФикс))
                    {
                        // Equal amounts pass. With СумНалИсч 10400, a СумФикс of 10400 succeeds
                        // and a СумФикс of 10401 fails.
                        AddSuccessResult(result, "1.4", "если строка 140 < строка 150, то завышена сумма фиксированного авансового платежа");
                    }
                    else
                    {
                        AddErrorResult(result, "1.4", "если строка 140 < строка 150, то завышена сумма фиксированного авансового платежа");
                    }
                }
            }
            else
            {
                // Without summary blocks, 1.2 to 1.4 are reported as a single not-run result under
                // a combined code.
                AddNotExecuteResult(result, "1.2 - 1.4");
            }

            // When sprDoh is null, checks 1.5 to 1.20 add nothing at all, because this if has no
            // else branch. The same holds for 1.23 to 1.25 further down.
            if (sprDoh != null)
            {
                // Checks 1.5 to 1.20 against the certificates run only for these three period
                // codes. For any other period they produce no result at all, not even a not-run
                // one.
                if (file.Документ.Период == ФайлДокументПериод.Item34 || file.Документ.Период == ФайлДокументПериод.Item90 || file.Документ.Период == ФайлДокументПериод.Item96)
                {
                    // Checks 1.5, 1.8, 1.9 and 1.10 each test raschSum again. Each adds a single
                    // not-run result under its own code when raschSum is null.
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            // For example, a block at "13" that reports 200000 passes only if all
                            // entries at "13" total exactly 200000. A block whose rate appears in
                            // no entry is compared with 0, because Sum over an empty sequence
                            // returns 0.
                            var selectedSection = raschSum[i - 1];
                            // Income from every certificate entry at exactly the same rate string
                            // is totalled, so "13" and "13.0" do not match. Null entries are
                            // filtered out, but СумИтНалПер is assumed non-null.
                            sumNach =
                                sprDoh.Where(ins => ins.СведДох != null)
                                    .SelectMany(ins => ins.СведДох)
                                    .Where(svd => svd != null && selectedSection.Ставка == svd.Ставка)
                                    .Sum(doh => doh.СумИтНалПер.СумДохОбщ);

                            // Exact decimal equality is required here, with no rounding tolerance.
                            if (selectedSection.СумНачислНач == sumNach)
                            {
                                AddSuccessResult(result, "1.5",
                                    "если строка 110 по соответствующей ставке (строка 100) <,> сумме строк \"Общая сумма дохода\" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                            }
                            else
                            {
                                AddErrorResult(result, "1.5",
                                    "если строка 110 по соответствующей ставке (строка 100) <,> сумме строк \"Общая сумма дохода\" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                            }
                        }
                    }
                    else
                    {
                        // This single not-run result stands in for all blocks, because without
                        // raschSum there are no blocks to iterate.
                        AddNotExecuteResult(result, "1.5");
                    }

                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            // Only СумНачислДив changes from block to block. The dividend total
                            // below has the same value on every pass, although it is recomputed
                            // each time.
                            decimal sumDiv = raschSum[i - 1].СумНачислДив;
                            // This total is not filtered by rate, so every block is compared with
                            // the same dividend sum (income code "1010") taken across all rates.
                            sumNach = sprDoh.Where(selectedInquiry => selectedInquiry.СведДох != null)
                                .SelectMany(selectedInquiry => selectedInquiry.СведДох)
                                .Where(selectedData => selectedData.ДохВыч != null)
                                .SelectMany(selectedData => selectedData.ДохВыч)
                                .Where(selectedSum => selectedSum.КодДоход == "1010").Sum(selectedSum => selectedSum.СумДоход);

                            // For example, suppose the certificates hold 5000 under code 1010. A
                            // block at 13 reporting 5000 of dividends passes, and a block at 15
                            // reporting 0 fails, because both are measured against the same 5000.
                            if (sumDiv == sumNach)
                            {
                                AddSuccessResult(result, "1.8",
                                    "если строка 111 <,> суммы дохода в виде дивидендов (по коду доходов 1010) приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода в виде дивидендов");
                            }
                            else
                            {
                                AddErrorResult(result, "1.8",
                                    "если строка 111 <,> суммы дохода в виде дивидендов (по коду доходов 1010) приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода в виде дивидендов");
                            }
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.8");
                    }
                    
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            // Entries with an empty НалИсчисл are left out of the sum rather than
                            // counted as 0. A non-empty non-numeric value throws.
                            sumNach =
                                sprDoh.Where(ins => ins.СведДох != null)
                                    .SelectMany(ins => ins.СведДох)
                                    .Where(
                                        svd =>
                                            svd != null && selectedSection.Ставка == svd.Ставка &&
                                            !string.IsNullOrEmpty(svd.СумИтНалПер.НалИсчисл))
                                    .Sum(doh => Convert.ToDecimal(doh.СумИтНалПер.НалИсчисл));

                            // Both sides go through Convert.ToDecimal, so a null block value reads
                            // as 0 and numeric text is parsed with the current culture. For
                            // example, entries at "13" with НалИсчисл "5200", "" and "1300" total
                            // 6500, and a block with СумНалИсч "6500" passes.
                            if (Convert.ToDecimal(selectedSection.СумНалИсч) == sumNach)
                            {
                                AddSuccessResult(result, "1.9",
                                    "если строка 140 по соответствующей ставке налога (строка 100) <,> сумме строк \"Сумма налога исчисленная\" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога исчисленного");
                            }
                            else
                            {
                                AddErrorResult(result, "1.9",
                                    "если строка 140 по соответствующей ставке налога (строка 100) <,> сумме строк \"Сумма налога исчисленная\" по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога исчисленного");
                            }
                        }
                    }
                    else
                    {
                        // Only 1.9 is marked not-run here. The other checks in this group record
                        // their own not-run results independently.
                        AddNotExecuteResult(result, "1.9");
                    }
                    
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            // The null-conditional operator lets entries without a СумДохНеУд
                            // section drop out instead of throwing.
                            sumNach =
                                sprDoh.Where(ins => ins.СведДох != null)
                                    .SelectMany(ins => ins.СведДох)
                                    .Where(
                                        svd =>
                                            svd != null && selectedSection.Ставка == svd.Ставка &&
                                            !string.IsNullOrEmpty(svd.СумДохНеУд?.СумНеУдНал))
                                    .Sum(doh => Convert.ToDecimal(doh.СумДохНеУд.СумНеУдНал));

                            // The block total must match exactly. For example, a block whose
                            // unwithheld tax is null or "0" passes only when no matching entry has
                            // a non-empty СумНеУдНал or those values add up to 0.
                            if (Convert.ToDecimal(selectedSection.СумНалНеУдерж) == sumNach)
                            {
                                AddSuccessResult(result, "1.10",
                                    "Если строка 170 <,> сумме строк \"Сумма налога не удержанная налоговым агентом\" приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога не удержанная налоговым агентом");
                            }
                            else
                            {
                                AddErrorResult(result, "1.10",
                                    "Если строка 170 <,> сумме строк \"Сумма налога не удержанная налоговым агентом\" приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то возможно занижена/завышена сумма налога не удержанная налоговым агентом");
                            }
                        }
                    }
                    else
                    {
                        // Like the checks before it, this adds a single not-run result when
                        // raschSum is null, and the per-entry checks that follow still run because
                        // they need only sprDoh.
                        AddNotExecuteResult(result, "1.10");
                    }

                    // sum1 holds the reported tax base and sum2 the recomputed base. Both are
                    // reused and overwritten by the later per-entry checks.
                    decimal sum1 = 0, sum2 = 0;

                    summa = 0;
                    // From here through 1.17, each check walks the certificates and their entries
                    // in a separate pass. Results for one certificate are spread across the list,
                    // grouped by check code rather than by certificate.
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        // A certificate with no СведДох gets exactly one not-run result for the
                        // check. A certificate with entries gets one result per entry.
                        if (ins.СведДох != null)
                        {
                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;

                                // Check 1.11 covers only entries at the 13 or 15 rate strings. Any
                                // other rate, including a null rate, gets a not-run result for
                                // that certificate.
                                if (svd.Ставка != null && (svd.Ставка == "13" || svd.Ставка == "15"))
                                {
                                    // sumNach is zeroed for each entry so that one entry's
                                    // per-month deductions never enter the next entry's base.
                                    sumNach = 0;
                                    // The recomputed base starts from the total income, and sum1
                                    // keeps the reported base for the comparison below.
                                    sum2 = svd.СумИтНалПер.СумДохОбщ;
                                    sum1 = svd.СумИтНалПер.НалБаза;

                                    // The base is recomputed as total income minus
                                    // standard/social/property deductions minus the per-month
                                    // deductions under ДохВыч. For example, 100000 - 1400 - 5000 =
                                    // 93600 must equal НалБаза exactly.
                                    if (svd.НалВычССИ != null)
                                    {
                                        // ПредВычССИ is assumed non-null whenever НалВычССИ is
                                        // present.
                                        foreach (var section_ins6_5 in svd.НалВычССИ.ПредВычССИ)
                                            sum2 = sum2 - section_ins6_5.СумВычет;
                                    }
                                    // ДохВыч holds per-month income records, each with an optional
                                    // list СвСумВыч of deductions. A null list at either level
                                    // adds nothing.
                                    var sprizhdohvych = svd.ДохВыч;
                                    if (sprizhdohvych != null)
                                    {
                                        foreach (var rechet in sprizhdohvych)
                                        {
                                            // Only the СумВычет amounts of these deductions are
                                            // used, and they are summed across every month of the
                                            // entry.
                                            var spizhvych = rechet.СвСумВыч;
                                            if (spizhvych != null)
                                            {
                                                foreach (var calculRaz in spizhvych)
                                                    sumNach += calculRaz.СумВычет;
                                            }
                                        }
                                    }
                                    // For example, a total of 120000, a section 3 deduction of
                                    // 3000 and per-month deductions of 1000 and 2000 give 120000 -
                                    // 3000 - 3000 = 114000. НалБаза must equal that.
                                    sum2 -= sumNach;

                                    // The base must match exactly, so a reported base that differs
                                    // by 0.01 fails. Unlike 1.3, there is no tolerance here.
                                    if (sum1 == sum2)
                                    {
                                        // The certificate number goes into the code, so different
                                        // certificates can be told apart, but several entries on
                                        // one certificate share a code. string.Format renders a
                                        // null НомСпр as an empty string.
                                        AddSuccessResult(result, string.Format("1.11 (Справка № {0})", ins.НомСпр),
                                            "Если строка \"Налоговая база\" раздела 2 приложения N 1 к 6НДФЛ <,> строки \"Общая сумма дохода\" Раздела 2 - сумма всех строк \"Сумма вычета\" Приложения \"Сведения о доходах и соответствующих вычетах по месяцам налогового периода\" - сумма всех строк \"Сумма вычета\" Раздела 3, то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база)");
                                    }
                                    else
                                    {
                                        AddErrorResult(result,
                                            string.Format("1.11 (Справка № {0})", ins.НомСпр),
                                            "Если строка \"Налоговая база\" раздела 2 приложения N 1 к 6НДФЛ <,> строки \"Общая сумма дохода\" Раздела 2 - сумма всех строк \"Сумма вычета\" Приложения \"Сведения о доходах и соответствующих вычетах по месяцам налогового периода\" - сумма всех строк \"Сумма вычета\" Раздела 3, то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база)");
                                    }
                                }
                                else
                                {
                                    // Entries at other rates still get a 1.11 result, as not-run,
                                    // so every entry of every certificate appears exactly once
                                    // under 1.11.
                                    AddNotExecuteResult(result, string.Format("1.11 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result, string.Format("1.11 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    summa = 0;

                    // For non-null rates, 1.12 is the complement of 1.11. An entry at "13" gets a
                    // real 1.11 result and a 1.12 not-run, an entry at "35" gets the reverse, and
                    // a null rate is not-run in both.
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {
                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;
                                // Check 1.12 mirrors 1.11 for every other non-null rate, except
                                // that the section 3 deductions under НалВычССИ are not subtracted.
                                if (svd.Ставка != null && svd.Ставка != "13" && svd.Ставка != "15")
                                {
                                    // Both the deduction total and the recomputed base are reset
                                    // for each entry.
                                    sumNach = 0;
                                    sum2 = svd.СумИтНалПер.СумДохОбщ;
                                    sum1 = svd.СумИтНалПер.НалБаза;

                                    // Only the per-month deductions are subtracted. For example, a
                                    // total of 50000 with per-month deductions of 500 and 500
                                    // requires НалБаза to be exactly 49000.
                                    if (svd.ДохВыч != null)
                                    {
                                        foreach (var rechet in svd.ДохВыч)
                                            if (rechet.СвСумВыч != null)
                                                foreach (var calculRaz in rechet.СвСумВыч)
                                                    sumNach += calculRaz.СумВычет;
                                    }
                                    sum2 -= sumNach;

                                    if (sum1 == sum2)
                                    {
                                        AddSuccessResult(result, string.Format("1.12 (Справка № {0})", ins.НомСпр),
                                            "Если строка \"Налоговая база\" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки, отличной от 13% и 15%) <,> строки \"Общая сумма дохода\" Раздела 2 - сумма всех строк \"Сумма вычета\" Приложения \"Сведения о доходах и соответствующих вычетах по месяцам налогового периода\", то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база).");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.12 (Справка № {0})", ins.НомСпр),
                                            "Если строка \"Налоговая база\" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки, отличной от 13% и 15%) <,> строки \"Общая сумма дохода\" Раздела 2 - сумма всех строк \"Сумма вычета\" Приложения \"Сведения о доходах и соответствующих вычетах по месяцам налогового периода\", то налоговая база не соответствует расчетному значению (завышена/занижена налоговая база).");
                                    }

                                }
                                else
                                {
                                    AddNotExecuteResult(result, string.Format("1.12 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            // As in 1.11, a certificate without entries gets one not-run result in
                            // place of one per entry.
                            AddNotExecuteResult(result, string.Format("1.12 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    // This reset does not affect 1.13, because sum2 is overwritten with the rate
                    // for each entry before it is read.
                    sum2 = 0;

                    summa = 0;
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {
                            // Check 1.13 compares the rate as a number, so any text that parses to
                            // 13 or 15 qualifies, not only the exact strings "13" and "15" that
                            // 1.11 and 1.12 require.
                            foreach (var svd in ins.СведДох)
                            {

                                // Convert.ToDecimal returns 0 for a null НалИсчисл and throws for
                                // non-numeric text. Entries outside 13 and 15 are filtered out
                                // only after this conversion.
                                sumNach = Convert.ToDecimal(svd.СумИтНалПер.НалИсчисл);
                                sum1 = svd.СумИтНалПер.НалБаза;
                                // A null rate converts to 0, so that entry takes the not-run
                                // branch without throwing.
                                sum2 = Convert.ToDecimal(svd.Ставка);

                                if (sum2 != 13 && sum2 != 15)
                                {
                                    AddNotExecuteResult(result, string.Format("1.13 (Справка № {0})", ins.НомСпр));
                                }
                                else
                                {
                                    // The difference is one-sided. The reported tax may fall short
                                    // of base * rate / 100 by any amount, and it fails only when
                                    // it exceeds that value by more than 1. For example, with base
                                    // 93600 at 13% the expected tax is 12168, so 12169 passes and
                                    // 12169.01 fails.
                                    if ((sumNach - ((sum1 * sum2) / 100)) <= 1)
                                    {
                                        AddSuccessResult(result, string.Format("1.13 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма налога исчисленна\" раздела 2 приложения N 1 к 6НДФЛ - \"Налоговая база\" * \"Ставка налога\" / 100 > 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }
                                    else
                                    {
                                        AddErrorResult(result, string.Format("1.13 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма налога исчисленная\" раздела 2 приложения N 1 к 6НДФЛ - \"Налоговая база\" * \"Ставка налога\" / 100 > 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A certificate without entries gets a single not-run result for 1.13.
                            AddNotExecuteResult(result, string.Format("1.13 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    summa = 0;
                    // ostatok collects the section 3 deductions of the current entry for check
                    // 1.14.
                    decimal ostatok = 0;

                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {
                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;

                                // Check 1.14 runs only when the reported tax is positive. Despite
                                // its message, it applies to every rate, not just 13 and 15.
                                if (Convert.ToDecimal(svd.СумИтНалПер.НалИсчисл) > 0)
                                {

                                    // Every accumulator is reset for each entry. sumNach holds the
                                    // per-month deductions, sum1 the per-month income and ostatok
                                    // the section 3 deductions, while sum2 holds the rate.
                                    sumNach = 0;
                                    sum1 = 0;
                                    // Ставка is converted here, so a non-numeric rate on any entry
                                    // with positive tax throws.
                                    sum2 = Convert.ToDecimal(svd.Ставка);
                                    ostatok = 0;

                                    if (svd.НалВычССИ != null)
                                    {
                                        foreach (var section_ins6_5 in svd.НалВычССИ.ПредВычССИ)
                                            ostatok += section_ins6_5.СумВычет;
                                    }
                                    // Unlike 1.11, the income side is rebuilt from the per-month
                                    // records under ДохВыч and not taken from СумДохОбщ. An entry
                                    // without ДохВыч therefore expects a tax of at most 0, which
                                    // passes whenever its reported tax is positive.
                                    if (svd.ДохВыч != null)
                                    {
                                        foreach (var rechet in svd.ДохВыч)
                                        {
                                            // Each month's income is added before its deductions
                                            // are read, so a month without СвСумВыч still
                                            // contributes its income.
                                            sum1 += rechet.СумДоход;
                                            if (rechet.СвСумВыч != null)
                                            {
                                                foreach (var calculRaz in rechet.СвСумВыч)
                                                    sumNach += calculRaz.СумВычет;
                                            }
                                        }
                                    }
                                    // The expected tax is built from the per-month income minus
                                    // both groups of deductions, times the rate. It fails only
                                    // when the expected value exceeds the reported tax by more
                                    // than 1. For example, (100000 - 5000 - 1400) * 13 / 100 =
                                    // 12168 against a reported 12100 fails, and against 12200 it
                                    // passes.
                                    if ((((sum1 - sumNach - ostatok) * sum2) / 100) - Convert.ToDecimal(svd.СумИтНалПер.НалИсчисл) <= 1)
                                    {
                                        AddSuccessResult(result,
                                            string.Format("1.14 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма налога исчисленная\" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки 13 или 15%) > больше 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }
                                    else
                                    {
                                        AddErrorResult(result,
                                            string.Format("1.14 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма налога исчисленная\" раздела 2 приложения N 1 к 6НДФЛ (при значении ставки 13 или 15%) > больше 1 руб., сумма налога исчисленная не соответствует расчетному значению");
                                    }

                                }
                                else
                                {
                                    // An entry whose НалИсчисл is null, zero or negative lands
                                    // here, because null converts to 0 and only values above 0 are
                                    // checked.
                                    AddNotExecuteResult(result,
                                        string.Format("1.14 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            // A certificate with no entries gets one not-run result for 1.14.
                            AddNotExecuteResult(result,
                                string.Format("1.14 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    // Check 1.15 compares the unwithheld income of each entry with its unwithheld
                    // tax.
                    summa = 0;
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {

                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;

                                // Check 1.15 runs only when there is unwithheld tax greater than
                                // 0. It fails when unwithheld income * rate / 100 exceeds the
                                // reported unwithheld tax by more than 1.
                                if (svd.СумДохНеУд != null && Convert.ToDecimal(svd.СумДохНеУд.СумНеУдНал) > 0)
                                {
                                    // For example, unwithheld income of 10000 at rate 13 gives
                                    // 1300. A reported 1299 passes with a gap of exactly 1,
                                    // 1298.50 fails, and any value of 1300 or more passes. A null
                                    // rate converts to 0, so the expected tax is 0 and the check
                                    // passes.
                                    if (((svd.СумДохНеУд.СумДохНеУдерж * Convert.ToDecimal(svd.Ставка)) / 100) - Convert.ToDecimal(svd.СумДохНеУд.СумНеУдНал) <= 1)
                                    {
                                        AddSuccessResult(result,
                                            string.Format("1.15 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма неудержанного налога\" раздела 2 приложения N 1 к 6НДФЛ > больше 1 руб., сумма неудержанного налога не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result,
                                            string.Format("1.15 (Справка № {0})", ins.НомСпр),
                                            "Если \"Сумма неудержанного налога\" раздела 2 приложения N 1 к 6НДФЛ > больше 1 руб., сумма неудержанного налога не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    // Entries with no СумДохНеУд, or whose unwithheld tax is null,
                                    // zero or negative, are reported as not-run.
                                    AddNotExecuteResult(result,
                                        string.Format("1.15 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result,
                                string.Format("1.15 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    summa = 0;
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {

                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;
                                // Entries with zero total income are skipped. The total must then
                                // equal the sum of per-month incomes exactly, and a missing ДохВыч
                                // counts as 0.
                                if (Convert.ToDecimal(svd.СумИтНалПер.СумДохОбщ) > 0)
                                {
                                    // The per-month income total is rebuilt from zero for each
                                    // entry.
                                    sumNach = 0;
                                    if (svd.ДохВыч != null)
                                    {
                                        foreach (var rechet in svd.ДохВыч)
                                        {
                                            sumNach += rechet.СумДоход;
                                        }
                                    }
                                    // For example, per-month records of 60000 and 40000 against a
                                    // total of 100000 pass. A total of 100000.01 fails, because
                                    // equality is exact.
                                    if (svd.СумИтНалПер.СумДохОбщ == sumNach)
                                    {
                                        AddSuccessResult(result,
                                            string.Format("1.16 (Справка № {0})", ins.НомСпр),
                                            "Если общая сумма дохода не равна сумме всех доходов, то данное значение не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result,
                                            string.Format("1.16 (Справка № {0})", ins.НомСпр),
                                            "Если общая сумма дохода не равна сумме всех доходов, то данное значение не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    // An entry with zero or negative total income is marked
                                    // not-run, even if it has per-month records.
                                    AddNotExecuteResult(result,
                                        string.Format("1.16 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result,
                                string.Format("1.16 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    // Check 1.17 uses the same gate as 1.15, so both checks evaluate exactly the
                    // same entries and mark the rest not-run.
                    summa = 0;
                    foreach (var ins in sprDoh)
                    {
                        summa++;
                        if (ins.СведДох != null)
                        {

                            l = 0;
                            foreach (var svd in ins.СведДох)
                            {
                                l++;
                                if (svd.СумДохНеУд != null && Convert.ToDecimal(svd.СумДохНеУд.СумНеУдНал) > 0)
                                {
                                    // Unwithheld income may equal total income but must not exceed
                                    // it.
                                    if (svd.СумДохНеУд.СумДохНеУдерж <= svd.СумИтНалПер.СумДохОбщ)
                                    {
                                        AddSuccessResult(result,
                                            string.Format("1.17 (Справка № {0})", ins.НомСпр),
                                            "Если сумма дохода, с которого не удержан налог налоговым агентом, превышает общую сумму дохода, то данное значение не соответствует расчетному значению.");
                                    }
                                    else
                                    {
                                        AddErrorResult(result,
                                            string.Format("1.17 (Справка № {0})", ins.НомСпр),
                                            "Если сумма дохода, с которого не удержан налог налоговым агентом, превышает общую сумму дохода, то данное значение не соответствует расчетному значению.");
                                    }
                                }
                                else
                                {
                                    AddNotExecuteResult(result,
                                        string.Format("1.17 (Справка № {0})", ins.НомСпр));
                                }
                            }
                        }
                        else
                        {
                            AddNotExecuteResult(result,
                                string.Format("1.17 (Справка № {0})", ins.НомСпр));
                        }
                    }

                    // raschSum and sprDoh are tested again here. sprDoh is already known to be
                    // non-null at this point, so only a missing raschSum leads to not-run.
                    if (raschSum != null && sprDoh != null)
                    {
                        // Block-level checks resume here. raschSum is walked with foreach instead
                        // of an index, and the results still follow block order.
                        foreach (ФайлДокументНДФЛ62РасчСумНал selectedSection in raschSum)
                        {
                            // Matching uses EndsWith, not equality. Block rate "13" matches entry
                            // rates "13" and "3", and an empty entry rate matches every block. A
                            // null entry rate throws.
                            decimal matchingIncomeCount = sprDoh.Where(i => i.СведДох != null)
                                .SelectMany(i => i.СведДох)
                                .Count(revSum => selectedSection.Ставка.EndsWith(revSum.Ставка));
                            // Convert.ToInt32 returns 0 for a null КолФЛ, so a block with no count
                            // passes only when no entries match.
                            if (Convert.ToInt32(selectedSection.КолФЛ) == matchingIncomeCount)
                            {
                                // The count is of income entries, not of certificates or people.
                                // One certificate with two entries whose rates end with the block
                                // rate counts twice. For example, КолФЛ "3" passes only with
                                // exactly three such entries.
                                AddSuccessResult(result, "1.18", 
                                    "Если количество физических лиц, получивших доход (строка 120) по соответствующей ставке (строка 100) <,> количество разделов 2 приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество физических лиц, получивших доход, облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                            }
                            else
                            {
                                AddErrorResult(result, "1.18",
                                    "Если количество физических лиц, получивших доход (строка 120) по соответствующей ставке (строка 100) <,> количество разделов 2 приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество физических лиц, получивших доход, облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                            }
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.18");
                    }


                    // Check 1.19 matches rates by exact string equality, unlike the EndsWith match
                    // in 1.18.
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            // Section 3 deductions are taken only from entries at exactly the
                            // block rate. The per-month deductions below use the same rate filter,
                            // and the two totals are added before the comparison.
                            decimal ssiDeductionSum =
                                sprDoh.Where(ins => ins.СведДох != null)
                                    .SelectMany(ins => ins.СведДох)
                                    .Where(svd => svd != null && selectedSection.Ставка == svd.Ставка && svd.НалВычССИ != null)
                                    .SelectMany(s => s.НалВычССИ.ПредВычССИ)
                                    .Sum(doh => doh.СумВычет);

                            // Check 1.19 sums both deduction groups, then compares the total to
                            // the block's deductions field СумВыч.
                            decimal incomeDeductionSum =
                                sprDoh.Where(ins => ins.СведДох != null)
                                    .SelectMany(ins => ins.СведДох)
                                    .Where(svd => svd != null && selectedSection.Ставка == svd.Ставка && svd.ДохВыч != null)
                                    .SelectMany(s => s.ДохВыч)
                                    .Where(h => h.СвСумВыч != null)
                                    .SelectMany(ss => ss.СвСумВыч)
                                    .Sum(doh => doh.СумВычет);

                            // For example, a section 3 deduction of 2800 plus per-month deductions
                            // of 5000 and 1200 at the block rate require СумВыч to be exactly
                            // 9000.
                            if (selectedSection.СумВыч == ssiDeductionSum + incomeDeductionSum)
                            {
                                AddSuccessResult(result, "1.19", "Если общая сумма вычетов не равна сумме всех вычетов, то данное значение не соответствует расчетному значению");
                            }
                            else
                            {
                                AddErrorResult(result, "1.19", "Если общая сумма вычетов не равна сумме всех вычетов, то данное значение не соответствует расчетному значению");
                            }
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.19");
                    }

                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            // The null-conditional operator also tolerates a missing СумИтНалПер,
                            // but only in this check.
                            sumNach = sprDoh.Where(ins => ins.СведДох != null)
                                .SelectMany(ins => ins.СведДох)
                                .Where(svd =>
                                    svd != null && selectedSection.Ставка == svd.Ставка &&
                                    !string.IsNullOrEmpty(svd.СумИтНалПер?.АвансПлатФикс))
                                .Sum(doh => Convert.ToDecimal(doh.СумИтНалПер.АвансПлатФикс));

                            // A null block СумФикс converts to 0. For example, entries at the
                            // block rate with "1000" and "2000" require СумФикс to convert to
                            // exactly 3000.
                            if (Convert.ToDecimal(selectedSection.СумФикс) == sumNach)
                            {
                                AddSuccessResult(result, "1.20",
                                    "Если общая сумма фиксированных авансовых платежей не равна сумме всех фиксированных авансовых платежей, то данное значение не соответствует расчетному значению.");
                            }
                            else
                            {
                                AddErrorResult(result, "1.20",
                                    "Если общая сумма фиксированных авансовых платежей не равна сумме всех фиксированных авансовых платежей, то данное значение не соответствует расчетному значению.");
                            }
                        }
                    }
                    else
                    {
                        AddNotExecuteResult(result, "1.20");
                    }
                }
            }

            // Checks 1.21 and 1.22 run for every period, unlike the block above. When raschSum is
            // null they add no result at all, not even a not-run one.
            if (raschSum != null)
            {
                // These two loops need only raschSum, so they also run when sprDoh is null.
                for (int i = 1; i <= raschSum.Count(); i++)
                {
                    var блок = raschSum[i - 1];
                    if (блок.СумНачислНач >= блок.СумНачислКвал)
                    {
                        AddSuccessResult(result, "1.21", "если строка 110 < строка 115, то занижена сумма дохода, начисленная физическим лицам");
                    }
                    else
                    {
                        AddErrorResult(result, "1.21", "если строка 110 < строка 115, то занижена сумма дохода, начисленная физическим лицам");
                    }
                }

                for (int i = 1; i <= raschSum.Count(); i++)
                {
                    var блок = raschSum[i - 1];
                    // Check 1.22 requires the computed dividend tax to be at least the profit-tax
                    // credit. Null strings convert to 0.
                    if (Convert.ToDecimal(блок.СумНалИсчДив) >= Convert.ToDecimal(блок.СумНалПриб))
                    {
                        // For example, with СумНалИсчДив "5000", a СумНалПриб of "5000" passes and
                        // "5001" fails.
                        AddSuccessResult(result, "1.22", "если строка 141 < строки 155, то завышена сумма налога на прибыль организаций, подлежащая зачету");
                    }
                    else
                    {
                        AddErrorResult(result, "1.22", "если строка 141 < строки 155, то завышена сумма налога на прибыль организаций, подлежащая зачету");
                    }
                }
            }

            // Checks 1.23 to 1.25 need sprDoh, a matching period and raschSum. Unlike 1.5 to 1.20,
            // a null raschSum leaves no result under these codes.
            if (sprDoh != null)
            {
                // The same period filter is applied again, because checks 1.23 to 1.25 sit outside
                // the earlier block.
                if (file.Документ.Период == ФайлДокументПериод.Item34 || file.Документ.Период == ФайлДокументПериод.Item90 || file.Документ.Период == ФайлДокументПериод.Item96)
                {
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            summa = 0;
                            // The reset for each block matters here, because the total is built
                            // with += inside the nested loops below.
                            sumNach = 0;
                            foreach (var selectedInquiry in sprDoh)
                            {
                                summa++;
                                // Only certificates whose recipient status is Item2 or Item6 count
                                // toward 1.23 and 1.25. Certificates without ПолучДох are ignored.
                                if (selectedInquiry.ПолучДох != null)
                                    if (selectedInquiry.ПолучДох.Статус ==
                                        ФайлДокументНДФЛ62СправДохПолучДохСтатус.Item2 ||
                                        selectedInquiry.ПолучДох.Статус ==
                                        ФайлДокументНДФЛ62СправДохПолучДохСтатус.Item6)
                                    {
                                        // A qualifying certificate with no СведДох contributes
                                        // nothing and produces no result of its own.
                                        if (selectedInquiry.СведДох != null)
                                        {
                                            foreach (var selectedData in selectedInquiry.СведДох)
                                            {
                                                // Rate matching uses EndsWith, as in 1.18, while
                                                // 1.24 below uses exact equality.
                                                if (selectedSection.Ставка.EndsWith(selectedData.Ставка))
                                                {
                                                    // Only the total income of each matching entry is
                                                    // added, and that entry's СумИтНалПер must be
                                                    // present.
                                                    sumNach += selectedData.СумИтНалПер.СумДохОбщ;
                                                }
                                            }
                                        }
                                    }
                            }

                            // This is a lower bound only. The income of qualifying recipients must
                            // be at least line 115, and any excess passes.
                            if (sumNach >= selectedSection.СумНачислКвал)
                            {
                                AddSuccessResult(result, "1.23",
                                    "если строка 115 по соответствующей ставке (строка 100) <,> сумме строк \"Общая сумма дохода\" раздела 2 по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                            }
                            else
                            {
                                AddErrorResult(result, "1.23",
                                    "если строка 115 по соответствующей ставке (строка 100) <,> сумме строк \"Общая сумма дохода\" раздела 2 по соответствующей ставке налога приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма начисленного дохода");
                            }
                        }
                    }

                    // Check 1.24 ignores recipient status, so every certificate contributes,
                    // unlike 1.23 and 1.25.
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            summa = 0;

                            sumNach = 0;

                            foreach (var selectedInquiry in sprDoh)
                            {
                                summa++;
                                if (selectedInquiry.СведДох != null)
                                {
                                    foreach (var selectedData in selectedInquiry.СведДох)
                                    {
                                        if (selectedSection.Ставка == selectedData.Ставка)
                                        {
                                            // Entries at the matching rate add their profit-tax
                                            // credit. A null value converts to 0, and a
                                            // non-numeric string throws.
                                            sumNach += Convert.ToDecimal(selectedData.СумИтНалПер.СумНалПрибЗач);
                                        }
                                    }
                                }
                            }

                            // The match is exact. For example, entries at the block rate with
                            // "700" and "300" require СумНалПриб to convert to exactly 1000.
                            if (sumNach == Convert.ToDecimal(selectedSection.СумНалПриб))
                            {
                                AddSuccessResult(result, "1.24", "если строка 155 <,> суммы строк \"Сумма налога на прибыль организаций, подлежащая зачету\" раздела 2 приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма налога на прибыль организаций, подлежащая зачету");
                            }
                            else
                            {
                                AddErrorResult(result, "1.24", "если строка 155 <,> суммы строк \"Сумма налога на прибыль организаций, подлежащая зачету\" раздела 2 приложений N 1 к 6НДФЛ, представленных по всем налогоплательщикам этим налоговым агентом, то занижена/завышена сумма налога на прибыль организаций, подлежащая зачету");
                            }
                        }
                    }

                    // Check 1.25 combines the recipient status filter of 1.23 with the exact rate
                    // match of 1.24.
                    if (raschSum != null)
                    {
                        for (int i = 1; i <= raschSum.Count(); i++)
                        {
                            var selectedSection = raschSum[i - 1];
                            summa = 0;

                            // The counter restarts at zero for each block, so each block is
                            // compared only with its own matching entries.
                            sumNach = 0;
                            foreach (var selectedInquiry in sprDoh)
                            {
                                summa++;
                                if (selectedInquiry.ПолучДох != null)
                                    if (selectedInquiry.ПолучДох.Статус == ФайлДокументНДФЛ62СправДохПолучДохСтатус.Item2 || selectedInquiry.ПолучДох.Статус == ФайлДокументНДФЛ62СправДохПолучДохСтатус.Item6)
                                    {
                                        if (selectedInquiry.СведДох != null)
                                        {
                                            foreach (var selectedData in selectedInquiry.СведДох)
                                            {
                                                if (selectedSection.Ставка == selectedData.Ставка)
                                                {
                                                    // sumNach is used here as a counter of matching
                                                    // income entries, not a sum. A recipient with two
                                                    // entries at the same rate is counted twice.
                                                    sumNach++;
                                                }
                                            }
                                        }
                                    }
                            }

                            // A null КолКвал converts to 0, so the check passes only when no entry
                            // matches.
                            if (sumNach == Convert.ToDecimal(selectedSection.КолКвал))
                            {
                                // For example, two qualifying recipients, each with one entry at
                                // "13", need КолКвал "2" on the block at 13.
                                AddSuccessResult(result, "1.25", "Если количество высококвалифицированных специалистов, получивших доход по трудовым договорам (контрактам) и гражданско-правовым договорам, предметом которых являются выполнение работ (оказание услуг), (строка 121) по соответствующей ставке (строка 100) <,> количества приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество высококвалифицированных специалистов, получивших доход по трудовым договорам (контрактам) и гражданско-правовым договорам, предметом которых являются выполнение работ (оказание услуг), облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                            }
                            else
                            {
                                AddErrorResult(result, "1.25", "Если количество высококвалифицированных специалистов, получивших доход по трудовым договорам (контрактам) и гражданско-правовым договорам, предметом которых являются выполнение работ (оказание услуг), (строка 121) по соответствующей ставке (строка 100) <,> количества приложений N 1 к 6НДФЛ по соответствующей ставке, то завышено/занижено количество высококвалифицированных специалистов, получивших доход по трудовым договорам (контрактам) и гражданско-правовым договорам, предметом которых являются выполнение работ (оказание услуг), облагаемый по соответствующей ставке или не в полном объеме представлены приложения N 1 к 6НДФЛ");
                            }
                        }
                    }
                }
            }

            // The list can come back empty, for example when raschSum has no blocks and sprDoh is
            // null.
            return result;
        }
    }
}
