/*
 * Runs a fixed series of numbered controls over one deserialized land tax return and returns a
 * list with at most one result per control. Execute takes the declaration from env and reads its
 * СумПУ array. Each control then loops over the groups, and often over each group's РасчПлатЗН
 * rows, counting failures in its own local fallResult. A control reports error if any group or row
 * failed and success otherwise. Many controls also report "not applicable" when no row met their
 * entry condition. The controls share only payableSums and the results list, and
 * GetDoubleFromString turns most string fields into numbers, so a missing or unparsable value
 * becomes 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using System.Globalization;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// The class has no fields. Every call to Execute starts from fresh local counters, so nothing
    /// carries over between returns or between controls.
    /// </summary>
    public class NO_ZEMND_1_075_00_05_06_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Builds the results in a fixed order, control 1.1 first and 1.34-1.37 last. Each control
        /// appends one entry through the inherited Add...Result helpers, or none at all when СумПУ
        /// is null.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The declaration is taken from the environment rather than from the document
            // argument. It is the first one that matches an always-true filter.
            var dwm = (CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_06_01.Файл)env.GetDeclaration(d => true).DeserializedRepresentation;
            // A List keeps insertion order, which is the order the controls run in below.
            IList<ICameralCheckResult> results = new List<ICameralCheckResult>();
            // контроль 1.1
            var payableSums = dwm.Документ.ЗемНалНД.СумПУ;
            // When СумПУ is null, control 1.1 records nothing, not even "not applicable". The same
            // guard repeats before every later control, so such a return yields an empty list.
            if (payableSums != null)
            {
                // Only whether this counter is zero matters. The number of failing groups is not
                // reported.
                var fallResult = 0;
                // An empty array runs no iterations and leaves fallResult at 0, so control 1.1
                // records success.
                foreach (var s in payableSums)
                {
                    // The tax computed in section 1 for a group must equal the sum of the payable
                    // amounts of all its section-2 rows. A missing section-1 value counts as 0,
                    // and the doubles are compared exactly.
                    if (s.РасчПлатЗН.Sum(y => GetDoubleFromString(y.СумНалИсчисл.СумНалУплат)) != (s.НалИсчисл != null ? GetDoubleFromString(s.НалИсчисл) : 0))
                        fallResult++;
                }
                // The result is per control, not per group. A single failing group turns the whole
                // control into an error.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.1", "Р1 ст. 021 (с соответствующими кодами  ОКТМО и КБК) = сумме всех Р2 ст. 250 (с соответствующими кодами  ОКТМО и КБК)");
                else
                    AddErrorResult(results, "1.1", "Если по соответствующим кодам ОКТМО и КБК Р1 ст. 021 ≠ сумме всех Р2 ст. 250 (с соответствующими кодами ОКТМО и КБК), то некорректно исчислена сумма земельного налога, подлежащая уплате в бюджет за налоговый период");

            }
            // контроль 1.2
            if (payableSums != null)
            {
                // Each control declares its own counter in its own block, so failures from 1.1 do
                // not leak into 1.2.
                var fallResult = 0;
                // As in 1.1, an empty array means no group fails and 1.2 records success, since
                // this control has no "not applicable" outcome.
                foreach (var s in payableSums)
                {
                    // The three quarterly advances count only when all three are present. If any
                    // one is missing, the advances are taken as 0 in total, not summed partially.
                    var v1 = s.АвПУКв1 != null && s.АвПУКв2 != null && s.АвПУКв3 != null
                        ? GetDoubleFromString(s.АвПУКв1) + GetDoubleFromString(s.АвПУКв2) + GetDoubleFromString(s.АвПУКв3)
                        : 0;
                    // A missing НалИсчисл is read as 0, so a group with no tax but with advances
                    // gives a negative difference and is skipped here.
                    var v2 = s.НалИсчисл != null ? GetDoubleFromString(s.НалИсчисл) : 0;
                    // Example: НалИсчисл 5 000 and advances of 1 000 each give 5 000 − 3 000 = 2
                    // 000, so НалПУ must be 2 000 and 1 999 fails. If one advance is missing, v1
                    // is 0 and НалПУ must be 5 000.
                    var v3 = s.НалПУ != null ? GetDoubleFromString(s.НалПУ) : 0;
                    // Only groups where tax minus advances is non-negative are checked here.
                    // Groups with a negative difference are left to control 1.3.
                    if (v2 - v1 != v3 && v2 - v1 >= 0)
                        fallResult++;
                }
                // A group with a negative difference never increments the counter here, so it
                // cannot make 1.2 fail.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.2", "Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1ст. 027) = Р1 ст. 030 (с соответствующими кодами ОКТМО и КБК), при условии, что ( Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027)) > =0");
                else
                    AddErrorResult(results, "1.2", "Если по соответствующим кодам ОКТМО и КБК Р1ст. 030 ≠ сумме всех Р1 ст.021 - (Р1 ст. 023 +Р1 ст. 025 + Р1 ст. 027 (с соответствующими кодами ОКТМО и КБК), то некорректно исчислена сумма земельного налога, подлежащая уплате в бюджет");
            }
            //контроль 1.3
            if (payableSums != null)
            {


                // Counts failing groups for 1.3 only.
                var fallResult = 0;
                // The control is reported as "not applicable" when no row meets its entry
                // condition. This differs from success, which means rows were checked and none
                // failed.
                var isThisControlExecuted = false;
                // An empty array leaves the flag false, so 1.3 records "not applicable" rather
                // than success.
                foreach (var s in payableSums)
                {
                    // Groups whose payable string is literally "0" are skipped. A value like
                    // "0.00" still takes part, because this is a string comparison.
                    if (s.НалПУ != "0")
                    {
                        // The same all-or-nothing advance rule as in 1.2, so both controls agree
                        // on which groups have a negative difference.
                        var v1 = s.АвПУКв1 != null && s.АвПУКв2 != null && s.АвПУКв3 != null
                            ? GetDoubleFromString(s.АвПУКв1) + GetDoubleFromString(s.АвПУКв2) + GetDoubleFromString(s.АвПУКв3)
                            : 0;
                        // A missing НалИсчисл counts as 0, which makes any complete set of
                        // positive advances produce a negative difference.
                        var v2 = s.НалИсчисл != null ? GetDoubleFromString(s.НалИсчисл) : 0;
                        // A null НалПУ is not equal to "0", so such a group enters this branch and
                        // its payable amount parses to 0.
                        var v3 = GetDoubleFromString(s.НалПУ);
                        // The control counts as run as soon as any group has a non-"0" payable
                        // amount, even if none of those groups has a negative difference.
                        isThisControlExecuted = true;
                        // This covers only negative differences. Example: tax 1 000 with advances
                        // 1 200 gives −200, and that group fails if the payable amount is anything
                        // other than −200.
                        if (v2 - v1 != v3 && v2 - v1 < 0)
                            fallResult++;
                    }
                }
                // The flag is set for any group with a non-"0" payable amount, so 1.3 can record
                // success even when no group had a negative difference to test.
                if (isThisControlExecuted)
                {
                    // Success here means every entered group with a negative difference matched
                    // НалПУ exactly.
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.3", "Если Р1 ст. 021 - (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) = Р1 ст. 040 (с соответствующими кодами ОКТМО и КБК), при условии, что (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1 ст. 021)<0 ");
                    else
                        AddErrorResult(results, "1.3", "Если по соответсвующим кодам ОКТМО и КБК Р1 ст. 040 > суммы всех (Р1 ст. 023 + Р1 ст. 025 + Р1 ст. 027) - Р1ст. 021 (с соответствующими кодами ОКТМО и КБК), то занижена сумма земельного налога, подлежащая уплате в бюджет ");
                }
                else
                {
                    // Recorded when every group has НалПУ exactly "0" or the array is empty.
                    AddNotExecuteResult(results, "1.3");
                }

            }

            //контроль 1.4
            if (payableSums != null)
            {
                // Counts rows, not groups, because controls from 1.4 onward walk every РасчПлатЗН
                // row of every group.
                var fallResult = 0;
                // The separator is a char, so Contains and Split use the char overloads, and Split
                // breaks at every slash.
                char separator = '/';
                // Stays false unless some row has a non-null СумНеОбл1 under Льгот387_2Сум.
                var isThisControlExecuted = false;
                // Rows from all groups are pooled, so a failing row in any group fails the whole
                // control.
                foreach (var s in payableSums)
                {
                    // Each group's row collection is enumerated directly, with no null guard.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a tax-base block or without a Льгот387_2Сум block are
                        // ignored by 1.4.
                        if (p.ОпрНалБаза != null && p.ОпрНалБаза.Льгот387_2Сум != null)
                        {
                            // A row that has a code but no СумНеОбл1 does not enter 1.4. Control
                            // 1.5 handles it.
                            if (p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1 != null)
                            {
                                // Benefit codes may come as "prefix/number". Only the part after
                                // the first slash is read as the code value, so "3022000/0123" is
                                // checked as 123. A code without a slash is parsed whole, and a
                                // missing code counts as 0.
                                var v1 = p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот != null
                                    ? p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот.Contains(separator)
                                        ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот.Split(separator)[1])
                                        : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот)
                                    : 0;
                                // Inside this branch СумНеОбл1 is never null. A value such as
                                // "abc" still parses to 0 and cannot fail the row.
                                var v2 = p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1 != null
                                    ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1)
                                    : 0;
                                // Set before the test, so a row that passes still counts as a run
                                // control.
                                isThisControlExecuted = true;
                                // A non-taxable sum without a benefit code fails. Control 1.5
                                // checks the opposite case.
                                if (v1 == 0 && v2 > 0)
                                    fallResult++;
                            }
                        }
                    }
                }
                // Only rows with a non-null СумНеОбл1 decide between success and error.
                if (isThisControlExecuted)
                {
                    // Success means no examined row had a positive non-taxable sum paired with a
                    // code that parses to 0.
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.4", "Р2 ст. 070 ≠ 0, при условии, что Р2 ст. 080 >0");
                    else
                        AddErrorResult(results, "1.4", "Не указан код налоговой льготы");
                }
                else
                {
                    // Recorded when no row carries СумНеОбл1 at all.
                    AddNotExecuteResult(results, "1.4");
                }

            }

            //контроль 1.5
            if (payableSums != null)
            {
                // The counter, separator and flag are redeclared because each control lives in its
                // own block scope.
                var fallResult = 0;
                // Used with Contains and Split as in 1.4. With several slashes, only the text
                // between the first and second slash is read, so "a/b/c" gives b.
                char separator = '/';
                // Set only by rows whose Льгот387_2Сум has a non-null КодНалЛьгот.
                var isThisControlExecuted = false;
                // Groups are pooled as in 1.4.
                foreach (var s in payableSums)
                {
                    // The same rows as in 1.4, but entry now depends on the code rather than on
                    // the sum.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without both blocks are skipped, exactly as in 1.4.
                        if (p.ОпрНалБаза != null && p.ОпрНалБаза.Льгот387_2Сум != null)
                        {
                            // The entry condition is that the code is present. Whether the code
                            // parses to a number is decided afterwards.
                            if (p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот != null)
                            {
                                // The null branch of this ternary cannot be reached inside the
                                // guard. A code ending in a slash, such as "3022000/", reads an
                                // empty part and parses to 0.
                                var v1 = p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот != null
                                    ? p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот.Contains(separator)
                                        ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот.Split(separator)[1])
                                        : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.КодНалЛьгот)
                                    : 0;
                                // Example: code "3022000/0123" gives 123, and a missing СумНеОбл1
                                // gives 0, so the row fails. A code "0" gives 0 and passes
                                // whatever the sum is.
                                var v2 = p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1 != null
                                    ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1)
                                    : 0;
                                // Counts as run even when the code parses to 0.
                                isThisControlExecuted = true;
                                // A benefit code without a non-taxable sum fails. Rows without a
                                // code are not examined here.
                                if (v1 > 0 && v2 == 0)
                                    fallResult++;
                            }
                        }
                    }
                }
                // Only rows with a code decide the outcome.
                if (isThisControlExecuted)
                {
                    // Success means every coded row with a positive parsed code also has a
                    // non-zero non-taxable sum.
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.5", "Р2 ст. 070 ≠ 0, при условии, что Р2 ст. 080 > 0");
                    else

                        AddErrorResult(results, "1.5", "Не исчислена сумма налоговой льготы");

                }
                else
                {
                    // Recorded when no row carries a code in Льгот387_2Сум.
                    AddNotExecuteResult(results, "1.5");
                }

            }

            //контроль 1.6
            if (payableSums != null)
            {
                // Controls 1.6 and 1.7 read the Льгот387_2Пл block instead of Льгот387_2Сум.
                var fallResult = 0;
                // Used both for the code and for the fraction form of ДоляПлЗУ.
                char separator = '/';
                // Set by any row whose Льгот387_2Пл block exists, whatever it contains.
                var isThisControlExecuted = false;
                // Groups are pooled, so the outcome is one result for the whole return.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Entry needs only the block. A block whose code and share are both null
                        // still counts as run and passes.
                        if (p.ОпрНалБаза != null && p.ОпрНалБаза.Льгот387_2Пл != null)
                        {
                            // The same slash rule as the other code fields. A missing code gives
                            // 0.
                            var v1 = p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот != null
                                ? p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот.Contains(separator)
                                    ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот.Split(separator)[1])
                                    : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот)
                                : 0;

                            // The share may be a decimal or a fraction "a/b" rounded to two places
                            // with Math.Round's default to-even mode. So "1/4" gives 0.25, "1/3"
                            // gives 0.33 and "1/8" gives 0.12. A denominator "0" or a null share
                            // gives 0.
                            var v2 = p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ != null ?
                                (!p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator) || p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1] != "0") ? p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator) ? Math.Round(GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[0]) / GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1]), 2) : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ) : 0 : 0;
                            // Set for every row that has the block, before the test.
                            isThisControlExecuted = true;
                            // A non-taxable area share greater than 0 requires a benefit code.
                            if (v1 == 0 && v2 > 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by rows that have a Льгот387_2Пл block.
                if (isThisControlExecuted)
                {
                    // Success means no row had a positive area share without a code that parses to
                    // a non-zero value.
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.6", "Р2 ст. 090 ≠ 0, при условии, что Р2 ст. 100 > 0");
                    else
                        AddErrorResult(results, "1.6", "Не указан код налоговой льготы");

                }
                else
                {
                    // Recorded when no row has a Льгот387_2Пл block.
                    AddNotExecuteResult(results, "1.6");
                }

            }

            //контроль 1.7
            if (payableSums != null)
            {
                // Uses the same entry condition and values as 1.6 with the opposite test.
                var fallResult = 0;
                // Same separator rule as 1.6.
                char separator = '/';
                // Set for every row with a Льгот387_2Пл block.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The same entry condition as 1.6, so both controls are either run or not
                        // applicable together.
                        if (p.ОпрНалБаза != null && p.ОпрНалБаза.Льгот387_2Пл != null)
                        {
                            // Unlike 1.5, the test below uses != 0, so a code that parses to a
                            // negative number also needs a share.
                            var v1 = p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот != null
                                ? p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот.Contains(separator)
                                    ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот.Split(separator)[1])
                                    : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.КодНалЛьгот)
                                : 0;

                            // The same share rule as 1.6. A negative or unparsable share is
                            // treated as present only when it parses to a non-zero value.
                            var v2 = p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ != null ?
                                (!p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator) || p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1] != "0") ? p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator) ? Math.Round(GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[0]) / GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1]), 2) : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ) : 0 : 0;
                            // Set for each row that has the block.
                            isThisControlExecuted = true;
                            // A benefit code requires a non-zero area share. A share whose
                            // denominator is "0" counts as 0 and fails this check.
                            if (v1 != 0 && v2 == 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by the same rows as 1.6.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.7", "Р2 ст. 090 ≠ 0, при условии, что Р2 ст. 100 > 0");
                    else

                        AddErrorResult(results, "1.7", "Не указана доля необлагаемой площади земельного участка");

                }
                else
                {
                    // Recorded when no row has a Льгот387_2Пл block.
                    AddNotExecuteResult(results, "1.7");
                }
            }

            //контроль 1.8
            if (payableSums != null)
            {
                // Controls 1.8 and 1.9 read the Льгот387_2Осв block under СумНалИсчисл.
                var fallResult = 0;
                // Used only for the code, because СумЛьг is always read whole.
                char separator = '/';
                // Set only by rows where the block, its code and its sum are all present.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The СумНалИсчисл block itself is dereferenced without a check. The
                        // three-part guard covers only the block and its two fields.
                        if (p.СумНалИсчисл.Льгот387_2Осв != null && p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот != null && p.СумНалИсчисл.Льгот387_2Осв.СумЛьг != null)
                        {
                            // No null fallback is needed here because of the guard. The slash rule
                            // matches the other code fields.
                            var v1 = p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Contains(separator) ?
                                GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Split(separator)[1])
                                : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот);
                            // Read whole, so a sum written as a fraction fails to parse and counts
                            // as 0.
                            var v2 = GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.СумЛьг);
                            // Set before the test, as in the other controls.
                            isThisControlExecuted = true;
                            // Rows enter controls 1.8 and 1.9 only when both the code and the sum
                            // are present. Codes or sums that parse to 0 still take part.
                            if (v1 == 0 && v2 > 0)
                                fallResult++;
                        }
                    }
                }
                // Decided only by rows that have both a code and a sum.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.8", "Р2 ст. 180 ≠ 0, при условии, что Р2 ст. 190 > 0");
                    else
                        AddErrorResult(results, "1.8", "Не указан код налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a complete Льгот387_2Осв block.
                    AddNotExecuteResult(results, "1.8");
                }

            }

            //контроль 1.9
            if (payableSums != null)
            {
                // Counts rows that have a code but no usable sum.
                var fallResult = 0;
                // Same separator rule as 1.8.
                char separator = '/';
                // Set by the same rows as 1.8.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Identical entry to 1.8, so 1.8 and 1.9 are always both run or both not
                        // applicable.
                        if (p.СумНалИсчисл.Льгот387_2Осв != null && p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот != null && p.СумНалИсчисл.Льгот387_2Осв.СумЛьг != null)
                        {
                            // Same code reading as 1.8.
                            var v1 = p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Contains(separator) ?
                                GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Split(separator)[1])
                                : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот);
                            // A sum such as "0.00" or an unparsable value gives 0 here and
                            // triggers the failure below.
                            var v2 = GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.СумЛьг);
                            // Marks 1.9 as run.
                            isThisControlExecuted = true;
                            // Uses != 0 rather than > 0, so a code that parses to a negative value
                            // also needs a non-zero sum.
                            if (v1 != 0 && v2 == 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by the rows entered through the guard above.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.9", "Р2 ст. 180 ≠ 0, при условии, что Р2 ст. 190 > 0");
                    else
                        AddErrorResult(results, "1.9", "Не исчислена сумма налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a complete Льгот387_2Осв block.
                    AddNotExecuteResult(results, "1.9");
                }

            }

            //контроль 1.10
            if (payableSums != null)
            {
                // Controls 1.10 and 1.11 read the Льгот395 block and need no separator.
                var fallResult = 0;
                // Set only by rows where Льгот395, its code and its sum are all present.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The same three-part entry guard as 1.8, applied to Льгот395.
                        if (p.СумНалИсчисл.Льгот395 != null && p.СумНалИсчисл.Льгот395.КодНалЛьгот != null && p.СумНалИсчисл.Льгот395.СумЛьг != null)
                        {
                            // The code is parsed whole with no slash handling, so a code written
                            // as "a/b" fails to parse and is treated as 0, which fails the row if
                            // the sum is positive.
                            var v1 = GetDoubleFromString(p.СумНалИсчисл.Льгот395.КодНалЛьгот);
                            // Read whole, like the code.
                            var v2 = GetDoubleFromString(p.СумНалИсчисл.Льгот395.СумЛьг);
                            // Marks 1.10 as run.
                            isThisControlExecuted = true;
                            // A positive sum with a code that parses to 0 fails the row.
                            if (v1 == 0 && v2 > 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by rows with a complete Льгот395 block.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.10", "Р2 ст. 200 ≠ 0, при условии, что Р2 ст. 210 > 0");
                    else
                        AddErrorResult(results, "1.10", "Не указан код налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a complete Льгот395 block.
                    AddNotExecuteResult(results, "1.10");
                }
            }

            //контроль 1.11
            if (payableSums != null)
            {
                // Counts rows with a code but no usable sum.
                var fallResult = 0;
                // Set by the same rows as 1.10.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The same entry as 1.10, so the two controls are run together.
                        if (p.СумНалИсчисл.Льгот395 != null && p.СумНалИсчисл.Льгот395.КодНалЛьгот != null && p.СумНалИсчисл.Льгот395.СумЛьг != null)
                        {
                            // Parsed whole, as in 1.10.
                            var v1 = GetDoubleFromString(p.СумНалИсчисл.Льгот395.КодНалЛьгот);
                            // "0", "0.00" and unparsable text all give 0 here.
                            var v2 = GetDoubleFromString(p.СумНалИсчисл.Льгот395.СумЛьг);
                            // Marks 1.11 as run.
                            isThisControlExecuted = true;
                            // Any non-zero parsed code with a sum of 0 fails the row.
                            if (v1 != 0 && v2 == 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by rows with a complete Льгот395 block.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.11", "Р2 ст. 200 ≠ 0, при условии, что Р2 ст. 210 > 0");
                    else
                        AddErrorResult(results, "1.11", "Не исчислена сумма налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a complete Льгот395 block.
                    AddNotExecuteResult(results, "1.11");
                }
            }

            //контроль 1.12
            if (payableSums != null)
            {
                // Controls 1.12 and 1.13 read the Льгот387_2УмСум block under СумНалИсчисл.
                var fallResult = 0;
                // Used for the code field of this block.
                char separator = '/';
                // Set by any row that has the Льгот387_2УмСум block.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Unlike 1.8 and 1.10, entry needs only the block, and a missing code or
                        // sum inside it is read as 0.
                        if (p.СумНалИсчисл.Льгот387_2УмСум != null)
                        {
                            // The same slash rule and null-to-0 fallback as 1.4.
                            var v1 = p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот != null
                                ? p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот.Contains(separator)
                                    ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот.Split(separator)[1])
                                    : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот)
                                : 0;
                            // A missing sum gives 0 and cannot fail 1.12.
                            var v2 = p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг != null
                                ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг)
                                : 0;
                            // A block with both fields null still counts as run and passes.
                            isThisControlExecuted = true;
                            // A positive sum with a code that parses to 0 fails the row.
                            if (v1 == 0 && v2 > 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by every row that has the block.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.12", "Р2 ст. 220 ≠ 0, при условии, что Р2 ст. 230 > 0");
                    else
                        AddErrorResult(results, "1.12", "Не указан код налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a Льгот387_2УмСум block.
                    AddNotExecuteResult(results, "1.12");
                }

            }

            //контроль 1.13
            if (payableSums != null)
            {
                // Counts rows with a code but no usable sum.
                var fallResult = 0;
                // Same separator rule as 1.12.
                char separator = '/';
                // Set by the same rows as 1.12.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The same entry as 1.12.
                        if (p.СумНалИсчисл.Льгот387_2УмСум != null)
                        {
                            // A missing code gives 0, so the row cannot fail 1.13.
                            var v1 = p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот != null
                                ? p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот.Contains(separator)
                                    ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот.Split(separator)[1])
                                    : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.КодНалЛьгот)
                                : 0;
                            // A missing sum gives 0, which fails the row when a code is present.
                            var v2 = p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг != null
                                ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг)
                                : 0;
                            // Marks 1.13 as run.
                            isThisControlExecuted = true;
                            // Example: code "1/5" gives 5 and a null sum gives 0, so the row
                            // fails.
                            if (v1 != 0 && v2 == 0)
                                fallResult++;
                        }
                    }
                }
                // Decided by every row that has the block.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.13", "Р2 ст. 220 ≠ 0, при условии, что Р2 ст. 230 > 0");
                    else
                        AddErrorResult(results, "1.13", "Не исчислена сумма налоговой льготы");
                }
                else
                {
                    // Recorded when no row has a Льгот387_2УмСум block.
                    AddNotExecuteResult(results, "1.13");
                }

            }

            //контроль 1.14
            if (payableSums != null)
            {
                // Control 1.14 has no "not applicable" outcome and records success when no row has
                // a non-zero code.
                var fallResult = 0;
                // Used for the reduced-rate code field.
                char separator = '/';
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Every row is examined, with or without a Льгот387_2СнСт block.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // A missing block or code gives 0. A code such as "x/0" parses its second
                        // part to 0 and does not fail the row.
                        var v1 = p.СумНалИсчисл.Льгот387_2СнСт != null && p.СумНалИсчисл.Льгот387_2СнСт.КодНалЛьгот != null
                            ? p.СумНалИсчисл.Льгот387_2СнСт.КодНалЛьгот.Contains(separator)
                                ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2СнСт.КодНалЛьгот.Split(separator)[1])
                                : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2СнСт.КодНалЛьгот)
                            : 0;
                        // Any non-zero reduced-rate benefit code fails this control. The
                        // reduced-rate benefit is flagged rather than validated.
                        if (v1 != 0)
                            fallResult++;

                    }
                }
                // An empty array or a return with no reduced-rate codes records success.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.14", "Р2 ст. 240 = 0");
                else
                    AddErrorResult(results, "1.14",
                        "Р2 ст. 240  ≠ 0, то возможно неправомерное применение льготы в виде снижения налоговой ставки");
            }

            // контроль 1.15
            if (payableSums != null)
            {
                // Counts rows where months and Кл are set but no benefit pair is complete.
                var fallResult = 0;
                // Set only by rows where at least one of the six values is non-zero.
                var isThisControlExecuted = false;
                // Used only for the Льгот387_2Осв code, since the Льгот395 code is parsed whole
                // here.
                char separator = '/';
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a СумНалИсчисл block are skipped in this control only.
                        if (p.СумНалИсчисл != null)
                        {
                            // A missing month count gives 0, which can never fail the row.
                            var v1 = p.СумНалИсчисл.КолМесЛьгот != null ? GetDoubleFromString(p.СумНалИсчисл.КолМесЛьгот) : 0;
                            // Only the block is checked. A null code inside it still parses to 0.
                            var v2 = p.СумНалИсчисл.Льгот395 != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот395.КодНалЛьгот) : 0;
                            // The 395 sum, read the same way as its code.
                            var v3 = p.СумНалИсчисл.Льгот395 != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот395.СумЛьг) : 0;
                            // A null sum inside an existing block gives 0.
                            var v4 = p.СумНалИсчисл.Льгот387_2Осв != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.СумЛьг) : 0;
                            // The same slash rule as the other Льгот387_2Осв code reads.
                            var v5 = p.СумНалИсчисл.Льгот387_2Осв != null && p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот != null ? p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Contains(separator) ?
                                GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот.Split(separator)[1])
                                : GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.КодНалЛьгот) : 0;
                            // Кл is converted directly rather than through GetDoubleFromString, so
                            // its value is taken as the model holds it and is not subject to the
                            // null/unparsable-to-0 rule.
                            var v6 = Convert.ToDouble(p.СумНалИсчисл.Кл);
                            // A row takes part in control 1.15 only if at least one of these
                            // values is non-zero: months with the benefit, Кл, the exemption code
                            // or sum, or the 395 code or sum. A row where all of them are zero is
                            // ignored.
                            if (v1 != 0 || v6 != 0 || v5 != 0 || v4 != 0 || v2 != 0 || v3 != 0)
                            {

                                // Example: 6 months, Кл 0.5, an exemption code 123 with sum 0 and
                                // no 395 block. The exemption pair is incomplete and the 395 pair
                                // gives 0, so the row fails.
                                isThisControlExecuted = true;
                                // A row fails only when the months and Кл are both set and neither
                                // benefit pair is complete. A pair is incomplete if either its
                                // code or its sum is 0. If either complete pair is present, the
                                // row passes.
                                if (v1 != 0 && v6 != 0)
                                    if (v5 == 0 || v4 == 0)
                                        if (v2 == 0 || v3 == 0)
                                            fallResult++;
                            }
                        }
                    }
                }
                // Decided only by rows with some non-zero value among the six.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.15",
                            "Р2 ст. 160 > 0, при условии обязательного заполнения Р2 ст. 170 и Р2 ст. 180" +
                            "или Р2 ст. 190" +
                            "или Р2 ст. 200 и Р2 ст. 210");
                    else
                        AddErrorResult(results, "1.15",
                            "Если Р2. ст. 160 ≠ 0 и заполнена Р2 ст. 170, но не заполнены строки Р2 ст. 180 и Р2 ст. 190,  "
                            + "Р2 ст. 200 и Р2 ст. 210, то возможно  некорректное исчисление земельного налога, подлежащего уплате в бюджет");
                }
                else
                {
                    // Recorded when every row has all six values at 0 or has no СумНалИсчисл
                    // block.
                    AddNotExecuteResult(results, "1.15");
                }

            }

            // контроль 1.16
            if (payableSums != null)
            {
                // Counts rows whose exemption sum differs from the value derived from the computed
                // tax and Кл.
                var fallResult = 0;
                // Set by rows with a Льгот387_2Осв block that has a sum.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Entry needs the block and its sum. The code is not consulted.
                        if (p.СумНалИсчисл.Льгот387_2Осв != null && p.СумНалИсчисл.Льгот387_2Осв.СумЛьг != null)
                        {
                            // The reported exemption, compared below with a rounded whole number.
                            var v1 = GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.СумЛьг);
                            // Кл is used as the model holds it and converted to double only in the
                            // formula.
                            var v2 = p.СумНалИсчисл.Кл;
                            // A missing computed tax gives 0, so the exemption must then be 0 too.
                            var v3 = p.СумНалИсчисл.СумНалИсчисл != null ? GetDoubleFromString(p.СумНалИсчисл.СумНалИсчисл) : 0;
                            // Marks 1.16 as run.
                            isThisControlExecuted = true;
                            // Expected exemption = computed tax × (1 − Кл), rounded to whole units
                            // with halves away from zero. Example: 1 235 × (1 − 0.6) = 494.0 →
                            // 494, and 1 001 × 0.5 = 500.5 → 501.
                            if (v1 != Math.Round(v3 * (1 - Convert.ToDouble(v2)), 0, MidpointRounding.AwayFromZero))
                                fallResult++;
                        }
                    }
                }
                // Decided by every row with an exemption sum.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.16",
                            "Для налогоплательщиков, имеющих право на льготу в виде освобождения отналогообложения Р2 ст. 190= Р2 ст. 150 х(1 - Р2 ст. 170)");
                    else
                        AddErrorResult(results, "1.16",
                        "Если Р2. ст.190 ≠ Р2 ст. 150 х (1 - Р2 ст. 170), то неправильно определен коэффициент Кл");
                }
                else
                {
                    // Recorded when no row has an exemption sum.
                    AddNotExecuteResult(results, "1.16");
                }

            }

            //контроль 1.17
            if (payableSums != null)
            {
                // Counts rows whose 395 benefit sum differs from the derived value.
                var fallResult = 0;
                // Set by rows with a Льгот395 block that has a sum.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Entry needs the Льгот395 block and its sum.
                        if (p.СумНалИсчисл.Льгот395 != null && p.СумНалИсчисл.Льгот395.СумЛьг != null)
                        {
                            // The reported 395 benefit, compared below.
                            var v1 = GetDoubleFromString(p.СумНалИсчисл.Льгот395.СумЛьг);
                            // Raw Кл, used in 1 − Кл below.
                            var v2 = p.СумНалИсчисл.Кл;
                            // A missing computed tax gives 0, so the expected benefit is 0.
                            var v3 = p.СумНалИсчисл.СумНалИсчисл != null ? GetDoubleFromString(p.СумНалИсчисл.СумНалИсчисл) : 0;
                            // Example: computed tax 2 000 and Кл 0.75 give 2 000 × 0.25 = 500, so
                            // a reported 500 passes and 499 fails.
                            isThisControlExecuted = true;
                            // Same formula as control 1.16, applied to the 395 benefit sum. Here
                            // the subtraction 1 − Кл is done before the conversion to double.
                            if (v1 != Math.Round(v3 * Convert.ToDouble(1 - v2), 0, MidpointRounding.AwayFromZero))
                                fallResult++;
                        }
                    }
                }
                // Decided by every row with a 395 benefit sum.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.17",
                            "Для налогоплательщиков, имеющих право на льготу в виде освобождения отналогообложения Р2 ст. 210 = Р2 ст. 150 х(1 - Р2 ст. 170)");
                    else
                        AddErrorResult(results, "1.17",
                        "Если Р2. ст.210 ≠ Р2 ст. 150 х (1 - Р2 ст. 170), то неправильно определен коэффициент Кл");
                }
                else
                {
                    // Recorded when no row has a 395 benefit sum.
                    AddNotExecuteResult(results, "1.17");
                }

            }

            //контроль 1.18-1.23
            if (payableSums != null)
            {

                // One combined result covers 1.18 to 1.23, counted over rows that have a tax-base
                // block.
                var fallResult = 0;
                // Used for the fractions in ДоляЗУ and ДоляПлЗУ.
                char separator = '/';
                // Set by every row that has a tax-base block.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Entry needs only ОпрНалБаза, so nearly every row is checked against the
                        // full base formula.
                        if (p.ОпрНалБаза != null)
                        {
                            // The land-plot share uses the same "a/b" rule as the benefit share,
                            // so "1/2" gives 0.5. A null share, or a denominator of "0", gives 0,
                            // which zeroes the expected base below.
                            var v2 = p.ДоляЗУ != null && (!p.ДоляЗУ.Contains(separator) || p.ДоляЗУ.Split(separator)[1] != "0")
                                ? p.ДоляЗУ.Contains(separator)
                                    ? Math.Round(GetDoubleFromString(p.ДоляЗУ.Split(separator)[0]) /
                                                 GetDoubleFromString(p.ДоляЗУ.Split(separator)[1]),
                                        2)
                                    : GetDoubleFromString(p.ДоляЗУ)
                                : 0;
                            // The reported tax base. A missing value gives 0.
                            var d1 = p.ОпрНалБаза.НалБаза != null ? GetDoubleFromString(p.ОпрНалБаза.НалБаза) : 0;
                            // The non-taxable sum, 0 when the block or the sum is missing.
                            var d2 = p.ОпрНалБаза.Льгот387_2Сум != null && p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1 != null ? GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Сум.СумНеОбл1) : 0;
                            // The cadastral value is converted directly, so it is not subject to
                            // the null or unparsable-to-0 rule.
                            var d3 = Convert.ToDouble(p.СтКадастрЗУ);
                            // A missing block or share, or a denominator of "0", gives 0, so
                            // nothing is subtracted for area.
                            var v1 = p.ОпрНалБаза.Льгот387_2Пл != null && p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ != null &&
                                     (!p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator) || p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1] != "0")
                                ? p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Contains(separator)
                                    ? Math.Round(
                                        GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[0]) /
                                        GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ.Split(separator)[1]), 2)
                                    : GetDoubleFromString(p.ОпрНалБаза.Льгот387_2Пл.ДоляПлЗУ)
                                : 0;
                            // With Кл 1 the area-share term becomes 0. With Кл 0 the full share is
                            // subtracted.
                            var v3 = Convert.ToDouble(p.СумНалИсчисл.Кл);

                            // Set for every row with a tax-base block.
                            isThisControlExecuted = true;
                            // Expected base = cadastral value × plot share, minus that product ×
                            // (non-taxable area share × (1 − Кл)), minus the non-taxable sum.
                            // Example: 1 000 000 × 0.5 = 500 000. With an area share of 0.25 and
                            // Кл 0.5 this subtracts 500 000 × 0.125 = 62 500, then a non-taxable
                            // sum of 10 000, giving 427 500. The double comparison is exact, so
                            // any difference in rounding counts as a failure.
                            if (d1 != d3 * v2 - (d3 * v2 * (v1 * (1 - v3))) - d2)
                                fallResult++;

                        }

                    }
                }
                // Decided by every row with a tax-base block.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.18-1.23",
                            "Для налогоплательщиков, имеющих право на льготу в виде не облагаемой налогом суммы Р2 Ст. 110 ≠ ст. 050 х ст. 060 – ( ( ст. 050 х ст. 060 ) х ( стр.100 х ( 1 – стр. 170 ) ) ) – ст. 080");
                    else
                        AddErrorResult(results, "1.18-1.23",
                            "Если Р2 Ст. 110 ≠ ст. 050 х ст. 060 – ( ( ст. 050 х ст. 060 ) х ( стр.100 х ( 1 – стр. 170 ) ) ) – ст. 080, то возможно неправильно определена налоговая база");
                }
                else
                {
                    // Recorded when no row has a tax-base block.
                    AddNotExecuteResult(results, "1.18-1.23");
                }

            }

            //контроль 1.24
            if (payableSums != null)
            {
                // Control 1.24 has no "not applicable" outcome.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Every row is examined.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // A missing month count gives 0 and the row is not tested.
                        var v1 = p.СумНалИсчисл.КолМесВлЗУ != null ? GetDoubleFromString(p.СумНалИсчисл.КолМесВлЗУ) : 0;
                        // Кв is compared as the model holds it, with no parsing.
                        var v2 = p.СумНалИсчисл.Кв;
                        // Twelve months of ownership means the whole period, so Кв must be exactly
                        // 1. Rows with fewer months are not checked.
                        if (v1 == 12 && v2 != 1)
                            fallResult++;
                    }
                }
                // Success also covers a return with no row reporting 12 months.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.24", "Если Р2 ст. 130 = 12 (земельный участок использовался в течение всего налогового периода), то Р2 ст. 140 = 1");
                else
                    AddErrorResult(results, "1.24",
                        "Р2 ст. 140 ≠ 1, то неправильно указан коэффициент Кв");
            }

            //контроль 1.25
            if (payableSums != null)
            {
                // Counts rows without ПерСтр and without Ки whose computed tax is off by more than
                // 1.
                var fallResult = 0;
                // Set only by unmarked rows with a tax-base block and Ки equal to 0.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Controls 1.25 and 1.26 cover only rows with no ПерСтр mark. Marked rows
                        // are checked by controls 1.27–1.30 with their ×2 or ×4 multiplier.
                        if (p.ПерСтр == null)
                        {
                            // Rows without a tax-base block are ignored by 1.25 and 1.26.
                            if (p.ОпрНалБаза != null)
                            {
                                // A Ки of 0 means the coefficient is absent. Such rows use the
                                // formula without Ки, and all other rows go to control 1.26.
                                if (p.СумНалИсчисл.Ки == 0)
                                {
                                    // Кв enters the decimal product directly.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Parsed through GetDoubleFromString, then converted to
                                    // decimal in the test.
                                    var v2 = p.ОпрНалБаза.НалБаза != null ? GetDoubleFromString(p.ОпрНалБаза.НалБаза) : 0;
                                    // A missing computed tax gives 0 and fails unless the product
                                    // is at most 1.
                                    var v3 = p.СумНалИсчисл.СумНалИсчисл != null ? GetDoubleFromString(p.СумНалИсчисл.СумНалИсчисл) : 0;
                                    // НалСтав is used as the model holds it, multiplied in decimal
                                    // with the base and Кв.
                                    var v4 = p.НалСтав;
                                    // Marks 1.25 as run.
                                    isThisControlExecuted = true;
                                    // Without Ки the computed tax may differ from base × rate × Кв
                                    // / 100 by at most 1, which absorbs rounding to whole units.
                                    // Example: 1 000 000 × 0.3 × 1 / 100 = 3 000, so a reported 3
                                    // 001 passes and 3 002 fails. The sum is done in decimal so
                                    // the comparison does not pick up binary floating-point error.
                                    if (Math.Abs(Convert.ToDecimal(v3) - Convert.ToDecimal(v2) * v4 * v1 / 100) > 1)
                                        fallResult++;
                                }
                            }
                        }
                    }
                }
                // Decided by unmarked rows without Ки.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.25", "Р2 ст. 150 = (Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100 (при отсутсвии коэффициента Ки)");
                    else
                        AddErrorResult(results, "1.25",
                            "Если Р2 ст. 150 ≠ (Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100, то неправильно указана сумма  "+
                            "исчисленного налога");
                }
                else
                {
                    // Recorded when no unmarked row with a tax-base block has Ки equal to 0.
                    AddNotExecuteResult(results, "1.25");
                }

            }

            //контроль 1.26
            if (payableSums != null)
            {
                // Counts unmarked rows with Ки whose computed tax differs at all.
                var fallResult = 0;
                // Set only by unmarked rows with a tax-base block and a non-zero Ки.
                var isThisControlExecuted = false;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Marked rows are left to controls 1.28 and 1.30.
                        if (p.ПерСтр == null)
                        {
                            // Rows without a tax-base block are skipped.
                            if (p.ОпрНалБаза != null)
                            {
                                // The exact complement of 1.25's Ки test, so each unmarked row
                                // goes to exactly one of the two controls.
                                if (p.СумНалИсчисл.Ки != 0)
                                {
                                    // Кв, as in 1.25.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Ки, used as an extra factor.
                                    var v2 = p.СумНалИсчисл.Ки;
                                    // Parsed through GetDoubleFromString and converted to decimal
                                    // in the test.
                                    var v3 = p.ОпрНалБаза.НалБаза != null ? GetDoubleFromString(p.ОпрНалБаза.НалБаза) : 0;
                                    // A missing computed tax gives 0.
                                    var v4 = p.СумНалИсчисл.СумНалИсчисл != null ? GetDoubleFromString(p.СумНалИсчисл.СумНалИсчисл) : 0;
                                    // The rate, used as the model holds it.
                                    var v5 = p.НалСтав;
                                    // Marks 1.26 as run.
                                    isThisControlExecuted = true;
                                    // With Ки the comparison is exact, with no tolerance of 1. A
                                    // tax reported after rounding passes only if base × rate × Кв
                                    // × Ки / 100 happens to come out whole.
                                    if (Convert.ToDecimal(v4) != Convert.ToDecimal(v3) * v5 * v1 * v2 / 100)
                                        fallResult++;
                                }
                            }
                        }
                    }
                }
                // Decided by unmarked rows with Ки.
                if (isThisControlExecuted)
                {
                    if (fallResult == 0)
                        AddSuccessResult(results, "1.26", "Р2 ст. 150 = (Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст 145) : 100 (при наличии коэффициента Ки)");
                    else
                        AddErrorResult(results, "1.26", "Если Р2 ст. 150 ≠ (Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст. 145) : 100, то неправильно указана сумма  "+
                        "исчисленного налога");
                }
                else
                {
                    // Recorded when no unmarked row with a tax-base block has a non-zero Ки.
                    AddNotExecuteResult(results, "1.26");
                }

            }

            //контроль 1.27
            if (payableSums != null)
            {
                // Counts rows in the listed categories, without Ки and marked 1, that do not carry
                // twice the plain tax.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a tax-base block are skipped.
                        if (p.ОпрНалБаза != null)
                        {
                            // Controls 1.27–1.30 apply only to these two land-category codes. They
                            // always record success or error, never "not applicable", even when no
                            // row matches.
                            if (p.КатегорЗем == "003002000030" || p.КатегорЗем == "003002000040")
                            {
                                // Without Ки, matching 1.25's split. Rows with Ки go to 1.28.
                                if (p.СумНалИсчисл.Ки == 0)
                                {
                                    // Кв, as in 1.25.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Unlike the earlier controls, these amounts go through
                                    // Convert.ToDecimal with the invariant culture, so a
                                    // malformed value throws instead of becoming 0.
                                    var v2 = p.ОпрНалБаза.НалБаза != null ? Convert.ToDecimal(p.ОпрНалБаза.НалБаза, CultureInfo.InvariantCulture) : 0;
                                    // The computed tax, converted with the invariant culture.
                                    var v3 = p.СумНалИсчисл.СумНалИсчисл != null ? Convert.ToDecimal(p.СумНалИсчисл.СумНалИсчисл, CultureInfo.InvariantCulture) : 0;
                                    // The rate, used as the model holds it.
                                    var v4 = p.НалСтав;
                                    // A missing ПерСтр is read as "0", so the ×2 check applies
                                    // only to rows marked 1. Convert.ToDecimal here uses the
                                    // current culture, unlike GetDoubleFromString.
                                    if (Convert.ToDecimal(p.ПерСтр != null ? p.ПерСтр : "0") == 1)
                                        if (
                                            v3 != v2 * v4 * v1 / 100 * 2)
                                            fallResult++;
                                }
                            }
                        }
                    }
                }
                // Example: base 1 000 000, rate 0.3 and Кв 1 give 3 000 × 2 = 6 000, which must
                // match exactly with no tolerance of 1.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.27", "Для налогоплательщиков в отношении земельных участков, приобретенных (предоставленных) в собствнность на условиях осуществления на них жилищного строительства, в том случае если в течение налогового периода изменение размера коэффициента 2 на коэффициент 4 не происходит и отсутсвует коэффициент Ки и если по Р2 ст. 040 соответствующая ячейка отмечена значением 1, то Р2 ст. 150 = ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100) х 2");
                else
                    AddErrorResult(results, "1.27", "Если по Р2 ст. 040 соответствующая ячейка отмечена значением 1, а Р2 ст. 150  ≠  ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100) х 2, то неправильноуказана сумма исчисленного налога с учетом коэффициента 2");

            }

            //контроль 1.28
            if (payableSums != null)
            {
                // Counts rows in the listed categories, with Ки and marked 1, that differ from
                // twice the tax.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a tax-base block are skipped.
                        if (p.ОпрНалБаза != null)
                        {
                            // The same category filter as 1.27.
                            if (p.КатегорЗем == "003002000030" || p.КатегорЗем == "003002000040")
                            {
                                // With Ки. Rows without Ки go to 1.27.
                                if (p.СумНалИсчисл.Ки != 0)
                                {
                                    // Кв, as in 1.26.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Ки, used as an extra factor.
                                    var v2 = p.СумНалИсчисл.Ки;
                                    // Converted with the invariant culture, so an unparsable base
                                    // throws FormatException.
                                    var v3 = p.ОпрНалБаза.НалБаза != null ? Convert.ToDecimal(p.ОпрНалБаза.НалБаза, CultureInfo.InvariantCulture) : 0;
                                    // The computed tax, read the same way.
                                    var v4 = p.СумНалИсчисл.СумНалИсчисл != null ? Convert.ToDecimal(p.СумНалИсчисл.СумНалИсчисл, CultureInfo.InvariantCulture) : 0;
                                    // The rate, used as the model holds it.
                                    var v5 = p.НалСтав;
                                    // As in 1.27, a missing ПерСтр is read as "0" and the row is
                                    // not tested.
                                    if (Convert.ToDecimal(p.ПерСтр != null ? p.ПерСтр : "0") == 1)
                                        if (v4 != v3 * v5 * v1 * v2 / 100 * 2)
                                            fallResult++;
                                }
                            }
                        }
                    }
                }
                // Success also covers returns with no matching row.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.28", "Для налогоплательщиков в отношении земельных участков, приобретенных (предоставленных) в собствнность на условиях осуществления на них жилищного строительства, в том случае если в течение налогового периода изменение размера коэффициента 2 на коэффициент 4 не происходит и при наличии коэффициента Ки и если по Р2 ст. 040 соответствующая ячейка отмечена значением 1, то Р2 ст. 150 = ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст. 145) : 100) х 2");
                else
                    AddErrorResult(results, "1.28", "Если  в Р2 ст. 040 соответствующая ячейка отмечена значением 1, а Р2 ст. 150 ≠ ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст. 145) : 100) х 2, то неправильно указана сумма исчисленного налога с учетом коэффициента 2");
            }

            //контроль 1.29
            if (payableSums != null)
            {
                // Counts rows in the listed categories, without Ки and marked 2, that do not carry
                // four times the plain tax.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a tax-base block are skipped.
                        if (p.ОпрНалБаза != null)
                        {
                            // The same category filter as 1.27.
                            if (p.КатегорЗем == "003002000030" || p.КатегорЗем == "003002000040")
                            {
                                // Without Ки. Rows with Ки go to 1.30.
                                if (p.СумНалИсчисл.Ки == 0)
                                {
                                    // Кв, as in 1.27.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Converted with the invariant culture, so an unparsable base
                                    // throws FormatException.
                                    var v2 = p.ОпрНалБаза.НалБаза != null ? Convert.ToDecimal(p.ОпрНалБаза.НалБаза, CultureInfo.InvariantCulture) : 0;
                                    // The computed tax, read the same way.
                                    var v3 = p.СумНалИсчисл.СумНалИсчисл != null ? Convert.ToDecimal(p.СумНалИсчисл.СумНалИсчисл, CultureInfo.InvariantCulture) : 0;
                                    // The rate, used as the model holds it.
                                    var v4 = p.НалСтав;
                                    // Rows marked 2 are expected to carry four times the plain
                                    // computed tax. Example: 3 000 × 4 = 12 000.
                                    if (Convert.ToDecimal(p.ПерСтр != null ? p.ПерСтр : "0") == 2)
                                        if (v3 != v2 * v4 * v1 / 100 * 4)
                                            fallResult++;
                                }
                            }
                        }
                    }
                }
                // Success also covers returns with no row marked 2.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.29", "Для налогоплательщиков в отношении земельных участков, приобретенных (предоставленных) в собствнность на условиях осуществления на них жилищного строительства, в том случае если в течение налогового периода изменение размера коэффициента 2 на коэффициент 4 не происходит и отсутсвует коэффициент Ки и если по Р2 ст. 040 соответствующая ячейка отмечена значением 2, то Р2 ст. 150 = ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100) х 4");
                else
                    AddErrorResult(results, "1.29", "Если  в Р2 ст. 040 соответствующая ячейка отмечена значением 2, а Р2 ст. 150 ≠ ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140) : 100) х 4, то неправильно указана сумма исчисленного налога с учетом коэффициента 4");

            }

            //контроль 1.30
            if (payableSums != null)
            {
                // Counts rows in the listed categories, with Ки and marked 2, that do not carry
                // four times the tax.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // Rows without a tax-base block are skipped.
                        if (p.ОпрНалБаза != null)
                        {
                            // The same category filter as 1.27.
                            if (p.КатегорЗем == "003002000030" || p.КатегорЗем == "003002000040")
                            {
                                // With Ки. Rows without Ки go to 1.29.
                                if (p.СумНалИсчисл.Ки != 0)
                                {
                                    // Кв, as in 1.28.
                                    var v1 = p.СумНалИсчисл.Кв;
                                    // Ки, used as an extra factor.
                                    var v2 = p.СумНалИсчисл.Ки;
                                    // Converted with the invariant culture, as in 1.27.
                                    var v3 = p.ОпрНалБаза.НалБаза != null ? Convert.ToDecimal(p.ОпрНалБаза.НалБаза, CultureInfo.InvariantCulture) : 0;
                                    // The computed tax, read the same way.
                                    var v4 = p.СумНалИсчисл.СумНалИсчисл != null ? Convert.ToDecimal(p.СумНалИсчисл.СумНалИсчисл, CultureInfo.InvariantCulture) : 0;
                                    // The rate, used as the model holds it.
                                    var v5 = p.НалСтав;
                                    // ПерСтр is parsed with the current culture, so a value such
                                    // as "x" throws FormatException and stops the remaining
                                    // controls.
                                    if (Convert.ToDecimal(p.ПерСтр != null ? p.ПерСтр : "0") == 2)
                                        if (v4 != v3 * v5 * v1 * v2 / 100 * 4)
                                            fallResult++;
                                }
                            }
                        }
                    }
                }
                // Success also covers returns with no matching row.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.30", "Для налогоплательщиков в отношении земельных участков, приобретенных (предоставленных) в собствнность на условиях осуществления на них жилищного строительства, в том случае если в течение налогового периода изменение размера коэффициента 2 на коэффициент 4 не происходит и при наличии коэффициента Ки и если по Р2 ст. 040 соответствующая ячейка отмечена значением 2, то Р2 ст. 150 = ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст. 145) : 100) х 4");
                else
                    AddErrorResult(results, "1.30", "Если  в Р2 ст. 040 соответствующая ячейка отмечена значением 2, а Р2 ст. 150 ≠ ((Р2 ст. 110 х Р2 ст. 120 х Р2 ст. 140 х Р2 ст. 145) : 100) х 4, то неправильно указана сумма исчисленного налога с учетом коэффициента 4");

            }

            //контроль 1.34-1.37
            if (payableSums != null)
            {
                // Control 1.34-1.37 has no "not applicable" outcome. Every row is tested.
                var fallResult = 0;
                // Groups are pooled as before.
                foreach (var s in payableSums)
                {
                    // Walks every row in the group.
                    foreach (var p in s.РасчПлатЗН)
                    {
                        // The reduced-rate benefit sum, 0 when the block or the sum is missing.
                        var v1 = p.СумНалИсчисл.Льгот387_2СнСт != null && p.СумНалИсчисл.Льгот387_2СнСт.СумЛьг != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2СнСт.СумЛьг) : 0;
                        // The 395 benefit sum, 0 when the block or the sum is missing.
                        var v2 = p.СумНалИсчисл.Льгот395 != null && p.СумНалИсчисл.Льгот395.СумЛьг != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот395.СумЛьг) : 0;
                        // The exemption sum here is read whenever the exemption block exists. A
                        // null sum inside it still gives 0 through GetDoubleFromString.
                        var v3 = p.СумНалИсчисл.Льгот387_2Осв != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2Осв.СумЛьг) : 0;
                        // A missing computed tax gives 0, so the payable amount must then equal
                        // minus the benefits.
                        var v4 = p.СумНалИсчисл.СумНалИсчисл != null ? GetDoubleFromString(p.СумНалИсчисл.СумНалИсчисл) : 0;
                        // The reduced-amount benefit sum, 0 when the block or the sum is missing.
                        var v5 = p.СумНалИсчисл.Льгот387_2УмСум != null && p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг != null ? GetDoubleFromString(p.СумНалИсчисл.Льгот387_2УмСум.СумЛьг) : 0;
                        // Tax payable must equal the computed tax minus all benefit sums:
                        // exemption, 395 benefit, reduced amount and reduced rate. Example: 10 000
                        // − 2 000 − 0 − 500 − 0 = 7 500. A missing payable amount is read as 0.
                        if (GetDoubleFromString(p.СумНалИсчисл.СумНалУплат != null ? p.СумНалИсчисл.СумНалУплат : "0") != v4 - v3 - v2 - v5 - v1)
                            fallResult++;
                    }
                }
                // The comparison is exact on doubles. An empty array records success.
                if (fallResult == 0)
                    AddSuccessResult(results, "1.34-1.37",
                        "Р2 ст. 250 = Р2 ст.150 – ст.190 – ст.210 – ст.230 – ст.245");
                else
                    AddErrorResult(results, "1.34-1.37",
                    "Если Р2 ст.250 ≠ ст.150 – ст.190 – ст.210 – ст.230 – ст.245, то неправильно определена исчисленная сумма земельного налога, подлежащая уплате в бюджет за налоговый период");

            }

            // Results follow the order of the controls above. Controls skipped because of the null
            // array contribute no entry.
            return results;
        }

        /// <summary>
        /// Converts a return field to a number, reading it with the invariant culture and the
        /// Number style, so "1234.50" and "1 234" with thousands grouping parse the same on any
        /// machine. A null or unparsable string becomes 0, so the controls treat "missing",
        /// "garbled" and "zero" alike.
        /// </summary>
        private double GetDoubleFromString(string value)
        {
            // A null field becomes 0 without attempting a parse.
            if (value == null)
                return default(double);
            // Holds the parsed value. It is left at 0 when the parse fails.
            double result;
            // With the invariant culture "." is the decimal point and "," the group separator, so
            // "1234,50" reads as 123450. Exponent forms such as "1E3" are not allowed by
            // NumberStyles.Number and give 0.
            var check = double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result);
            // A failed parse also yields 0 rather than throwing. One malformed field therefore
            // never aborts the whole set of controls, but it can turn a "code present" row into a
            // "code absent" row.
            return check ? result : default(double);
        }
    }
}
