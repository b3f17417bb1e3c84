/*
 * Validates one deserialized declaration against a fixed series of numbered control rules and
 * returns their results as a list. Execute takes the declaration from the environment, picks out
 * four parts of it and runs the rules in a set order: section 1, the subsections of section 2,
 * then annex 1 and annex 2. Most rules count mismatching rows and add one success or error result
 * under their id. A few add a not-executed result, or one result per row with a numbered suffix.
 * Numeric text is read through GetDoubleFromString, which turns missing or unparseable text into
 * 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_AKCTABAK_1_168_00_05_01_01;
using LANBEREL.Tax.DAL.Entities;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Declares no fields, so each Execute call works only on its arguments and a fresh result
    /// list. Results are added through AddSuccessResult, AddErrorResult and AddNotExecuteResult,
    /// each given a rule id such as "2.11".
    /// </summary>
    public class NO_AKCTABAK_1_168_00_05_01_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Each check below stands alone. It reads the shared parts, keeps its own counters and
        /// appends its results before the next one starts, so checks affect one another only
        /// through the order of the list. A check whose part is null adds nothing, not even a
        /// not-executed result. An exception thrown inside any check ends the whole call, and no
        /// list is returned.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document,
                                                                 IEnumerable<IDocument> relatedDocuments)
        {


            // The predicate accepts every declaration, so whichever one GetDeclaration returns is
            // used. The cast throws InvalidCastException if the representation is of another type.
            // A null representation casts to null and then fails with NullReferenceException at
            // the next use of file.
            var file = (Файл)env.GetDeclaration(d => true).DeserializedRepresentation;

            // The checks only append to this list, and it is returned as is at the end. Its order
            // is the order in which the checks run.
            IList<ICameralCheckResult> results = new List<ICameralCheckResult>();

            // These four parts are read once and shared by all checks below. Документ and АкцТабак
            // are dereferenced without a null test, so both must be present. Any of the four parts
            // may be null, and the checks test the parts they use before reading them.
            var _razdel1 = file.Документ.АкцТабак.СумНалПУ;
            var _razdel2Calc = file.Документ.АкцТабак.РасчАкц;
            var _prilogenie1 = file.Документ.АкцТабак.РасчАкцСП;
            var _prilogenie2List = file.Документ.АкцТабак.РеалТабИздЭксп;

            #region Раздел 1

            // When СумНалПУ is absent, no 1.1, 1.2, 1.3 or 1.4 result is added at all.
            if (_razdel1 != null)
            {
                // ОКТМО passes 1.1 only if its text parses to a number above 0. A missing,
                // non-numeric or zero value reads as 0 and gives an error. A value with leading
                // zeros, such as "04000000", parses to 4000000 and passes.
                if ((_razdel1 != null ? GetDoubleFromString(_razdel1.ОКТМО) : 0) > 0)
                {
                    AddSuccessResult(results, "1.1", " р. 1 ст. 010 > 0");
                }
                else
                {
                    AddErrorResult(results, "1.1", "Допущена ошибка при заполнении ОКТМО в разделе 1");
                }
            }

            if (_razdel1 != null)
            {
                // Count walks every СумНалПУКод entry, and 1.2 passes only when no КБК reads as 0
                // or less. An empty collection passes. A null СумНалПУКод makes Count throw
                // ArgumentNullException.
                if (_razdel1.СумНалПУКод.Count(e => (GetDoubleFromString(e.КБК)) <= 0)==0)
                {
                    AddSuccessResult(results, "1.2", " р. 1 ст. 020 > 0");
                }
                else
                {
                    AddErrorResult(results, "1.2", "Допущена ошибка при заполнении КБК в разделе 1");
                }
            }

            // Length is read before РасчАкцПТ itself is tested, so a null array throws
            // NullReferenceException here. An empty array skips 1.3 and 1.4 entirely.
            if (_razdel1 != null && _razdel2Calc != null && _razdel2Calc.РасчАкцПТ.Length != 0)
            {
                // Every СумНалПУКод entry is compared with every РасчАкцПТ row, and no field links
                // an entry to a row. With two entries and three rows, the ids "1.3 - 1" to "1.3 -
                // 3" (or their 1.4 counterparts) are produced once per entry, so the same id can
                // appear twice in the results.
                foreach (var razdel1 in _razdel1.СумНалПУКод)
                {
                    // The counter restarts for each СумНалПУКод entry and rises for every row.
                    // That includes rows whose code is neither 40001 nor 40002, so the suffix
                    // follows the row position and the ids may have gaps.
                    var razdel11_count_result = 0;
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        // error_count is reset for each row, so it only ever holds 0 or 1 and
                        // decides the outcome of that single row.
                        var error_count = 0;
                        razdel11_count_result++;
                        var razdel1_NalPU = razdel1.НалПУ != null ? GetDoubleFromString(razdel1.НалПУ) : 0;
                        // АкцизПУ is dereferenced without a null test, so every РасчАкцПТ row must
                        // carry it here, or the loop throws NullReferenceException. Both amounts
                        // are parsed, so "1500" and "1500.00" compare equal. A null НалПУ or
                        // СумАкциз reads as 0.
                        var razdel2_Akciz = (_razdel2.АкцизПУ.СумАкциз != null) ? GetDoubleFromString(_razdel2.АкцизПУ.СумАкциз) : 0;
                        // A 40001 row gets a 1.3 verdict and marks its 1.4 id as not executed. The
                        // 40002 branch below does the reverse. A row with any other code adds
                        // nothing for this pairing, and the codes are matched as exact text.
                        if (_razdel2.АкцизПУ.КодПок == "40001")
                        {
                            if (razdel1_NalPU != razdel2_Akciz)
                            {
                                error_count++;
                            }
                            if (error_count == 0)
                            {
                                AddSuccessResult(results, $"1.3 - {razdel11_count_result}", " р.1 ст.030 = р.2 пр.2.4 гр.2 по коду 40001 р.2.пр.2.4 гр.1 и КБК");
                            }
                            else
                            {
                                AddErrorResult(results, $"1.3 - {razdel11_count_result}", " Допущена ошибка при определении суммы акциза, подлежащей уплате в бюджет в разделе 1");
                            }

                            AddNotExecuteResult(results, $"1.4 - {razdel11_count_result}");
                        }
                        if (_razdel2.АкцизПУ.КодПок == "40002")
                        {
                            if (razdel1_NalPU != razdel2_Akciz) { error_count++; }
                            if (error_count == 0)
                            {
                                AddSuccessResult(results, $"1.4 - {razdel11_count_result}", " р.1 ст.040 = р.2 пр.2.4 гр.2 по коду 40002 р.2.пр.2.4 гр.1 и КБК");
                            }
                            else
                            {
                                AddErrorResult(results, $"1.4 - {razdel11_count_result}", " Допущена ошибка при определении суммы акциза начисленной к уменьшению в разделе 1");
                            }

                            AddNotExecuteResult(results, $"1.3 - {razdel11_count_result}");
                        }
                    }
                }
            }

            #endregion
            #region Раздел 2

            #region Подраздел 2.1

            #region 2.1

            if (_razdel2Calc != null)
            {
                // period is used as a flag. It is raised only when the coefficient test below
                // finds a mismatch.
                var period = 0;
                // Период is parsed, so "09" reads as 9. Outside 9 to 12, including an unreadable
                // period that reads as 0, the coefficient test is skipped and 2.1 passes.
                if (GetDoubleFromString(file.Документ.Период) >= 9 && GetDoubleFromString(file.Документ.Период) <= 12)
                {
                    // When СовОбъемПер is at most СрСовОбъемПред, КоэфТ must be exactly 1. Above
                    // it, КоэфТ must equal 1 + 0.3 × (СовОбъемПер − СрСовОбъемПред) / СовОбъемПер.
                    // The 0.3m literal makes this decimal arithmetic, and the match is exact. For
                    // 130 and 100 the value is 1 + 9/130 = 1.069230769…, so a КоэфТ of 1.069
                    // counts as a mismatch.
                    if ((_razdel2Calc.СовОбъемПер <= _razdel2Calc.СрСовОбъемПред && _razdel2Calc.КоэфТ != 1) || (_razdel2Calc.СовОбъемПер > _razdel2Calc.СрСовОбъемПред && _razdel2Calc.КоэфТ != 1 + 0.3m * (_razdel2Calc.СовОбъемПер - _razdel2Calc.СрСовОбъемПред)/(_razdel2Calc.СовОбъемПер)))
                    {
                        period++;
                    }
                }

                if (period == 0)
                {
                    AddSuccessResult(results, "2.1", "Для Д за нп сентябрь - декабрь р.2 ст.030 = 1, если р. 2 ст. 010<=р.2 ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.1", "Допущена ошибка при определении коэффициента Т в строке 030 раздела 2");
                }
            }

            if (_razdel2Calc != null)
            {
                // Codes are compared as numbers after parsing, so "0450" counts as 450. A row
                // whose КодПТ is missing or unreadable reads as 0 and fails 2.4. A null РасчАкцПТ
                // makes Count throw ArgumentNullException.
                var codePT = new double[] { 411, 430, 440, 450, 460, 470, 471, 472 };
                if (_razdel2Calc.РасчАкцПТ.Count(e => !codePT.Contains(GetDoubleFromString(e.КодПТ))) == 0)
                {
                    AddSuccessResult(results, "2.4", "р.2.ст.040 = 411 или 430 или 440 или 450 или 460 или 470 или 471 или 472");
                }
                else
                {
                    AddErrorResult(results, "2.4", "Неверно указан код вида подакцизного товара в строке 040 раздела 2 ");
                }
            }

            if (_razdel2Calc != null)
            {
                // 2.5 fails if any operation in any row has a КодПок outside this list, for
                // example 10002. Each row's ОперПТРФ is counted without a null test, so a row that
                // lacks it makes the inner Count throw ArgumentNullException.
                var codePOK = new double[] { 10001, 10006, 10007, 10008, 10009, 10010, 10011, 10012 }; 
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.ОперПТРФ.Count(x => !codePOK.Contains(GetDoubleFromString(x.КодПок) )) > 0 ) == 0)
                {
                    AddSuccessResult(results, "2.5", "Для р.2 пр.2.1 гр.1 = 10001 или 10006 - 10012");
                }
                else
                {
                    AddErrorResult(results, "2.5", " Неверно указан код операции в графе 1 подраздела 2.1 раздела 2  ");
                }
            }

            if (_razdel2Calc != null && _prilogenie1 != null && _razdel2Calc.РасчАкцПТ != null)
            {
                var count_error = 0;
                foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                {
                    var _razdel2_code_pt = (_razdel2.КодПТ != null) ? GetDoubleFromString(_razdel2.КодПТ) : 0;
                    // Rows with other codes, or with no КодПТ (which reads as 0), are not judged.
                    // A declaration without 450 or 460 rows therefore passes 2.6.
                    if(_razdel2_code_pt == 450 || _razdel2_code_pt == 460)
                    {
                        if (_razdel2.ОперПТРФ != null)
                        {
                            foreach (var _razdel2OPTRF in _razdel2.ОперПТРФ)
                            {
                                if (_razdel2OPTRF.КодПок != null && _razdel2.КодПТ != null )
                                {
                                    // Annex rows are matched to the operation by plain string
                                    // equality on КодПТ and КодПок, unlike 2.9, which compares
                                    // parsed numbers. "0450" and "450" do not match here, and the
                                    // pair is skipped. Each matching annex row whose
                                    // ОбъемРеалВсего differs from ОбъемПТ as stored adds one
                                    // error.
                                    foreach (var prilogenie1 in _prilogenie1.Where(x => x.КодПТ == _razdel2.КодПТ && x.КодПок == _razdel2OPTRF.КодПок))
                                    {
                                        if (prilogenie1.ОбъемРеалВсего != _razdel2OPTRF.ОбъемПТ)
                                        {
                                            count_error++;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.6", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.1 гр.2 = Прил. № 1 ст.040 по соответствующим кодам Прил.№1 ст.010 и ст.020 ");
                }
                else
                {
                    AddErrorResult(results, "2.6", "Допущена ошибка при определении объема подакцизного товара с кодами 450 и 460 в графе 2 подраздела 2.1 раздела 2 ");
                }

            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.ОперПТРФ != null)
                            {
                                foreach (var _razdel2OPTRF in _razdel2.ОперПТРФ)
                                {
                                    // The codes are parsed inside the innermost loop, so "0450"
                                    // and "450" match here, unlike the string matching in 2.6. A
                                    // null code reads as 0 and can never equal 450 or 460.
                                    var razdel2_KodPT = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_KodPT = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_KodPok = GetDoubleFromString(prilogenie1.КодПок);
                                    var razdel2OPTRF_KodPok = GetDoubleFromString(_razdel2OPTRF.КодПок);

                                    // Every pair of a section 2 operation and an annex 1 row is
                                    // tested. A pair counts as an error only when it has product
                                    // code 450 or 460, matches the annex row on product code and
                                    // operation code, and differs on calculated excise. Pairs that
                                    // do not match are skipped. With no annex rows or no
                                    // operations, nothing is counted and 2.9 passes.
                                    if ((razdel2_KodPT == 450 || razdel2_KodPT == 460) && razdel2_KodPT == prilogenie1_KodPT && razdel2OPTRF_KodPok == prilogenie1_KodPok && GetDoubleFromString(_razdel2OPTRF.ИсчислАкциз) != GetDoubleFromString(prilogenie1.СумАкцизПТ))
                                    {
                                        count_error++;
                                    }
                                }
                            }
                        }
                    }


                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.9", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.1 гр.3 = Прил.№1 ст.030 по соответсвующим кодам Прил.№1 ст.010 и ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.9", "Допущена ошибка при определении исчисленной суммы акциза в графе 3 подраздела 2.1 раздела 2 ");
                }
            }

            if (_razdel2Calc != null)
            {           
            // IsMatches records whether any 440, 450 or 460 row with an operation list was seen,
            // even an empty one. Without such a row, 2.11 is reported as not executed instead of
            // passed. Outside periods 9 to 12 it stays false, so 2.11 is not executed then either.
            var IsMatches = false;
            var count_error = 0;

                if (GetDoubleFromString(file.Документ.Период) >= 9 && GetDoubleFromString(file.Документ.Период) <= 12)
                {
                    if (_razdel2Calc.РасчАкцПТ != null)
                        foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                        {
                            var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                            if (_razdel2_code_pt == 440 || _razdel2_code_pt == 450 || _razdel2_code_pt == 460)
                            {
                                if (_razdel2.ОперПТРФ != null)
                                {
                                    IsMatches = true;
                                    foreach (var _razdel2OPTRF in _razdel2.ОперПТРФ)
                                    {
                                        var _rasdel2_AkcizPU = _razdel2OPTRF.АкцизПУ;
                                        // The expected amount is КоэфТ converted to double, times
                                        // the parsed ИсчислАкциз. A null АкцизПУ gives 0 here, but
                                        // null still differs from the text "0" below, so that
                                        // operation counts as an error.
                                        var _rasdel2_Tsc = (_rasdel2_AkcizPU != null ? Convert.ToDouble(_razdel2Calc.КоэфТ) * GetDoubleFromString(_razdel2OPTRF.ИсчислАкциз) : 0);
                                        // Texts are compared here, not numbers. The product is
                                        // formatted with double.ToString(), which uses the default
                                        // format and the current culture. With КоэфТ 1 and
                                        // ИсчислАкциз "1000.00", the product 1000 becomes "1000",
                                        // so an АкцизПУ written "1000.00" counts as an error.
                                        if (_rasdel2_AkcizPU != (_rasdel2_Tsc).ToString())
                                        {
                                            count_error++;
                                        }

                                    }
                                }
                            }
                        }
                }

                if (IsMatches)
                {
                    if (count_error == 0)
                    {
                        AddSuccessResult(results, "2.11","Для Д за нп сентябрь - декабрь если р.2 ст.040 = 440 или 450 или 460, то р.2 пр.2.1 гр.4 = р.2. ст.030 * р.2 пр.2.1 гр.3 по соответствующему коду р.2 пр.2.1 гр.1 ");
                    }
                    else
                    {
                        AddErrorResult(results, "2.11", "Допущена ошибка при определении суммы акциза к уплате в графе 4 подраздела 2.1 раздела 2 ");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "2.11");
                }
            }

            if (_razdel2Calc != null)
            {
                var IsMatches = false;
                var error_count = 0;

                // Only periods 1 to 8 are judged here. IsMatches works as in 2.11, so any other
                // period, or the absence of 440, 450 or 460 rows, gives a not-executed result.
                // РасчАкцПТ is iterated without a null test, so a null array throws
                // NullReferenceException.
                if (GetDoubleFromString(file.Документ.Период) >= 1 && GetDoubleFromString(file.Документ.Период) <= 8)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                        if ((_razdel2_code_pt == 440 || _razdel2_code_pt == 450 || _razdel2_code_pt == 460))
                        {
                            if (_razdel2.ОперПТРФ != null)
                            {
                                IsMatches = true;
                                foreach (var _razdel2OPTRF in _razdel2.ОперПТРФ)
                                {
                                    // Both values are compared as raw strings, not parsed. "500"
                                    // and "500.00" differ, while two nulls count as equal and
                                    // pass.
                                    if (_razdel2OPTRF.АкцизПУ != _razdel2OPTRF.ИсчислАкциз)
                                    {
                                        error_count++;
                                    }
                                }
                            }
                        }
                    }
                }

                if (IsMatches)
                {
                    if (error_count == 0)
                    {
                        AddSuccessResult(results, "2.12","Для Д за нп январь - август если р.2 ст.040 = 440 или 450 или 460, то р.2 пр.2.1 гр.4 = р.2. пр.2.1 гр.3 по соответствующему коду р.2 пр.2.1 гр.1");
                    }
                    else
                    {
                        AddErrorResult(results, "2.12", "Допущена ошибка при определении суммы акциза к уплате в графе 4 подраздела 2.1 раздела 2 ");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "2.12");
                }
            }

            #endregion

            #region 2.2

            if (_razdel2Calc != null)
            {
                var count_result = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        if (_razdel2.ОперПТНеРФ != null)
                        {
                            foreach (var _razdel2OPTNeRF in _razdel2.ОперПТНеРФ)
                            {
                                var codePOK =
                                    new double[]
                                    {
                                        20001, 20002, 20003, 20004, 20005, 20006, 20007, 20008, 20009, 20010, 20011,
                                        20012, 20013, 20014, 20015
                                    };
                                // Each КодПок is parsed before the lookup. A missing or unreadable
                                // code reads as 0 and fails 2.13, and "020001" is accepted as
                                // 20001. Rows without ОперПТНеРФ add nothing.
                                var _razdel2_code_pok = GetDoubleFromString(_razdel2OPTNeRF.КодПок);
                                if (!codePOK.Contains(_razdel2_code_pok))
                                {
                                    count_result++;
                                }
                            }
                        }
                    }
                }

                if (count_result == 0)
                {
                    AddSuccessResult(results, "2.13", "Для р.2 пр.2.2 гр.1 = 20001 - 20015");
                }
                else
                {
                    AddErrorResult(results, "2.13", "Неверно указан код операции в графе 1 подраздела 2.2 раздела 2");
                }
            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.ОперПТНеРФ != null)
                            {
                                foreach (var _razdel2OPTRF in _razdel2.ОперПТНеРФ)
                                {
                                    var razdel2_KodPT = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_KodPT = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_KodPok = GetDoubleFromString(prilogenie1.КодПок);
                                    var razdel2OPTRF_KodPok = GetDoubleFromString(_razdel2OPTRF.КодПок);

                                    // Uses the same all-pairs rule as 2.9, applied to the 2.2 list
                                    // and to volume. Volumes are compared as their raw field
                                    // values. Only a matching pair for product code 450 or 460
                                    // whose volumes differ is counted as an error.
                                    if ((razdel2_KodPT == 450 || razdel2_KodPT == 460) && razdel2_KodPT == prilogenie1_KodPT && razdel2OPTRF_KodPok == prilogenie1_KodPok && _razdel2OPTRF.ОбъемПТ != prilogenie1.ОбъемРеалВсего)
                                    {
                                        count_error++;
                                    }
                                }
                            }
                        }
                    }


                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.14", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.2 гр.2 = Прил.№1 ст.040 по соответсвующим кодам Прил.№1 ст.010 и ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.14", "Допущена ошибка при определении объема подакцизного товара с кодами 450 и 460 в графе 2 подраздела 2.2 раздела 2 ");
                }
            }

            if (_razdel2Calc != null)
            {
                var count_result = 0;
                var IsMatches = false;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        var codePT = GetDoubleFromString(_razdel2.КодПТ);
                        // A row with one of these codes sets IsMatches even when it has no
                        // ОперПТНеРФ, so 2.15 is then judged and passes. Only when no row has one
                        // of these codes is 2.15 reported as not executed.
                        if (codePT == 411 || codePT == 430 || codePT == 470 || codePT == 471 || codePT == 472)
                        {
                            IsMatches = true;
                            if (_razdel2.ОперПТНеРФ != null)
                            {
                                foreach (var _razdel2OPTNeRF in _razdel2.ОперПТНеРФ)
                                {
                                    // Any non-null ИсчислАкциз in an operation of these rows
                                    // counts as an error, whatever its text. The field must be
                                    // absent for 2.15 to pass.
                                    if (_razdel2OPTNeRF.ИсчислАкциз != null)
                                    {
                                        count_result++;
                                    }
                                }
                            }
                        }


                    }
                }
                if (IsMatches)
                {
                    if (count_result == 0)
                    {
                        AddSuccessResult(results, "2.15", "Если р.2 ст.040 = 411 или 430 или 470 - 472, то р.2 пр.2.2 гр.3 = -");
                    }
                    else
                    {
                        AddErrorResult(results, "2.15", "Допущена ошибка при заполнении  графы 3 подраздела 2.2 раздела 2");
                    }
                }
                else
                {
                    AddNotExecuteResult(results, "2.15");     
                }                                    
            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.ОперПТНеРФ != null)
                            {
                                foreach (var _razdel2OPTNeRF in _razdel2.ОперПТНеРФ)
                                {
                                    var razdel2_KodPT = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_KodPT = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_KodPok = GetDoubleFromString(prilogenie1.КодПок);
                                    var razdel2OPTRF_KodPok = GetDoubleFromString(_razdel2OPTNeRF.КодПок);

                                    // The matching is the same as in 2.9, applied to ОперПТНеРФ.
                                    // Codes are parsed, only 450 and 460 rows are judged, and a
                                    // matched pair whose parsed ИсчислАкциз and СумАкцизПТ differ
                                    // adds one error. Non-matching pairs, or an empty annex, leave
                                    // 2.17 passing.
                                    if ((razdel2_KodPT == 450 || razdel2_KodPT == 460) && razdel2_KodPT == prilogenie1_KodPT && razdel2OPTRF_KodPok == prilogenie1_KodPok && GetDoubleFromString(_razdel2OPTNeRF.ИсчислАкциз) != GetDoubleFromString(prilogenie1.СумАкцизПТ))
                                    {
                                        count_error++;
                                    }
                                }
                            }
                        }
                    }


                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.17", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.2 гр.3 = Прил.№1 ст.030 по соответсвующим кодам Прил.№1 ст.010 и ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.17", "Допущена ошибка при определении исчисленной суммы акциза в графе 3 подраздела 2.2 раздела 2");
                }
            }

            if (_razdel2Calc != null)
            {
                var count_result = 0;

                // The expected-value rule is the same as in 2.11, applied to ОперПТНеРФ, but there
                // is no IsMatches flag. Outside periods 9 to 12, or with no 440, 450 or 460 rows,
                // the count stays 0 and 2.19 is reported as passed, not as not executed.
                if (GetDoubleFromString(file.Документ.Период) >= 9 && GetDoubleFromString(file.Документ.Период) <= 12)
                {
                    if (_razdel2Calc.РасчАкцПТ != null)
                        foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                        {
                            var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                            if (_razdel2_code_pt == 440 || _razdel2_code_pt == 450 || _razdel2_code_pt == 460)
                            {
                                if (_razdel2.ОперПТНеРФ != null)
                                {
                                    foreach (var _razdel2OPTNeRF in _razdel2.ОперПТНеРФ)
                                    {
                                        var _rasdel2_AkcizPU = _razdel2OPTNeRF.АкцизПУ;
                                        // As in 2.11, a null АкцизПУ leaves the product at 0 yet
                                        // still differs from "0". The product is compared as text
                                        // formatted in the current culture, so "1000.00" does not
                                        // match a product of 1000.
                                        var _rasdel2_Tsc = (_rasdel2_AkcizPU != null ? Convert.ToDouble(_razdel2Calc.КоэфТ) * GetDoubleFromString(_razdel2OPTNeRF.ИсчислАкциз) : 0);
                                        if (_rasdel2_AkcizPU != (_rasdel2_Tsc).ToString())
                                        {
                                            count_result++;
                                        }
                                    }
                                }
                            }
                        }
                }

                if (count_result == 0)
                {
                    AddSuccessResult(results, "2.19", "Для Д за нп сентябрь - декабрь если р.2 ст.040 = 440 или 450 или 460, то р.2 пр.2.2 гр.4 = р.2. ст.030 * р.2 пр.2.2 гр.3 по соответствующему коду р.2 пр.2.2 гр.1");
                }
                else
                {
                    AddErrorResult(results, "2.19", "Допущена ошибка при определении суммы акциза к уплате в графе 4 подраздела 2.2 раздела 2");
                }
            }

            if (_razdel2Calc != null)
            {
                // These product codes are matched below as text against КодПТ, so "0440" is not
                // treated as 440 here, unlike the parsed comparisons in other checks.
                var razdel2OPTRF = new string[] { "440", "450", "460" };
                // count numbers the operations across all rows in order, giving one result per
                // operation with the ids "2.20-1", "2.20-2" and so on. Outside periods 1 to 8, no
                // 2.20 result is added at all.
                var count = 0;
                if (GetDoubleFromString(file.Документ.Период) >= 1 && GetDoubleFromString(file.Документ.Период) <= 8)
                {
                    // РасчАкцПТ is not tested for null here, so a null array throws
                    // NullReferenceException whenever the period is 1 to 8.
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        if (_razdel2.ОперПТНеРФ != null)
                        {
                            foreach (var _razdel2OPTNeRF in _razdel2.ОперПТНеРФ)
                            {
                                count++;
                                // A missing ИсчислАкциз or АкцизПУ marks this operation as not
                                // executed. break then leaves the rest of this row's operations
                                // without any result, and numbering resumes with the next row.
                                if (_razdel2OPTNeRF.ИсчислАкциз == null || _razdel2OPTNeRF.АкцизПУ == null)
                                {
                                    AddNotExecuteResult(results, $"2.20-{count}");
                                    break;
                                }
                                // Operations in rows whose КодПТ is not listed are reported as
                                // success. For listed rows the two amounts are compared as raw
                                // strings, so "300" and "300.0" give an error.
                                if (razdel2OPTRF.Contains(_razdel2.КодПТ) && _razdel2OPTNeRF.ИсчислАкциз != _razdel2OPTNeRF.АкцизПУ)
                                {
                                    AddErrorResult(results, $"2.20-{count}", "Допущена ошибка при определении суммы акциза к уплате в графе 4 подраздела 2.2 раздела 2 ");
                                }
                                else
                                {
                                    AddSuccessResult(results, $"2.20-{count}", "Для Д за нп январь - август если р.2 ст.040 = 440 или 450 или 460, то р.2 пр.2.2 гр.4 = р.2. пр.2.2 гр.3 по соответствующему коду р.2 пр.2.2 гр.1");
                                }
                            }
                        }
                    }
                }
                
            }

            #endregion

            #region 2.3

            // Length is read without testing РасчАкцПТ for null, so a null array throws
            // NullReferenceException. An empty array adds no 2.21 result.
            if (_razdel2Calc != null && _razdel2Calc.РасчАкцПТ.Length != 0)
            {
                // The codes are compared as exact text, so only "30001" or "30002" pass. Rows
                // without АкцизВыч are skipped.
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.АкцизВыч != null && e.АкцизВыч.Count(x => x.КодПок != "30001" && x.КодПок != "30002") > 0) == 0)
                {
                    AddSuccessResult(results, "2.21", "р.2 пр.2.3 гр.1 = 30001 или 30002");
                }
                else
                {
                    AddErrorResult(results, "2.21", "Допущена ошибка при заполнении графы 1 подраздела 2.3 раздела 2");
                }
            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var error_count = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.АкцизВыч != null)
                            {
                                foreach (var _razdel2AV in _razdel2.АкцизВыч)
                                {
                                    var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_code_pt = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_code_pok = GetDoubleFromString(prilogenie1.КодПок);
                                    var _razdel2AV_code_pok = GetDoubleFromString(_razdel2AV.КодПок);

                                    // The all-pairs matching is the same as in 2.14, here over
                                    // АкцизВыч. Codes are parsed, only 450 and 460 rows are
                                    // judged, and ОбъемРеал is compared with ОбъемРеалВсего as
                                    // stored, without parsing.
                                    if ((_razdel2_code_pt == 450 || _razdel2_code_pt == 460) && _razdel2_code_pt == prilogenie1_code_pt && _razdel2AV_code_pok == prilogenie1_code_pok && _razdel2AV.ОбъемРеал != prilogenie1.ОбъемРеалВсего)
                                    {
                                        error_count++;
                                    }
                                }
                            }
                        }
                    }
                }

                if (error_count == 0)
                {
                    AddSuccessResult(results, "2.22", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.3 гр.2 = Прил.№1 ст.040 по соответсвующим кодам Прил.№1 ст.010 и ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.22", "Допущена ошибка при заполнении графы 2 подраздела 2.3 раздела 2");
                }
            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                if ((_razdel2Calc != null && _razdel2Calc.РасчАкцПТ != null))
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.АкцизВыч != null)
                            {
                                foreach (var _razdel2AV in _razdel2.АкцизВыч)
                                {
                                    var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_code_pt = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_code_pok = GetDoubleFromString(prilogenie1.КодПок);
                                    var _razdel2AV_code_pok = GetDoubleFromString(_razdel2AV.КодПок);

                                    // Here the amounts are parsed before comparison, so a СумВычет
                                    // of "1200.00" matches a СумАкцизПТ of "1200". A missing
                                    // amount on either side reads as 0.
                                    if ((_razdel2_code_pt == 450 || _razdel2_code_pt == 460) && _razdel2_code_pt == prilogenie1_code_pt && _razdel2AV_code_pok == prilogenie1_code_pok && GetDoubleFromString(_razdel2AV.СумВычет) != GetDoubleFromString(prilogenie1.СумАкцизПТ))
                                    {
                                        count_error++;
                                    }
                                }
                            }
                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.23", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.3 гр.3 = Прил.№1 ст.030 по соответсвующим кодам Прил.№1 ст.010 и ст.020");
                }
                else
                {
                    AddErrorResult(results, "2.23", "Допущена ошибка при определении суммы акциза, подлежащей вычету в графе 3 подраздела 2.3 раздела 2 ");
                }
            }

            #endregion 

            #region 2.4

            if (_razdel2Calc != null )
            {
                // Rows without АкцизПУ are skipped. Any other КодПок, compared as text, fails
                // 2.24. A null РасчАкцПТ makes Count throw ArgumentNullException.
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.АкцизПУ != null && !((e.АкцизПУ.КодПок == "40001") || (e.АкцизПУ.КодПок == "40002"))) == 0)
                {
                    AddSuccessResult(results, "2.24", "р.2 пр.2.4 гр.1 = 40001 или 40002");
                }
                else
                {
                    AddErrorResult(results, "2.24", "Допущена ошибка при заполнении графы 1 подраздела 2.4 раздела 2");
                }
            }

            if ((_razdel2Calc != null))
            {
                // These 2.2 codes choose which ОперПТНеРФ amounts join the total judged by 2.25.
                // The list is matched as exact text against КодПок.
                var _razdel2OPTNeRF = new string[] { "20003", "20004", "20005", "20007", "20009", "20011", "20013", "20015" };
                // This filter keeps every row that has a 2.2 operation with one of the codes
                // listed here, and the sum below includes only the amounts for those codes.
                var _razdel2OT1 = _razdel2Calc.РасчАкцПТ.Where(e => e.ОперПТНеРФ != null && e.ОперПТНеРФ.Any(x => _razdel2OPTNeRF.Contains(x.КодПок)));
                var _razdel2OTITOG1 = _razdel2OT1.Sum(e => e.ОперПТНеРФ.Where(x => _razdel2OPTNeRF.Contains(x.КодПок)).Sum(x => x.АкцизПУ != null ? GetDoubleFromString(x.АкцизПУ) : 0 ));
                // _razdel2AV totals every parsed СумВычет in all АкцизВыч lists. A missing list or
                // amount adds 0.
                var _razdel2AV = _razdel2Calc.РасчАкцПТ.Sum(e => e.АкцизВыч != null ? e.АкцизВыч.Sum(x => x.СумВычет != null ? GetDoubleFromString(x.СумВычет) : 0) : 0); 
                // _razdel2APU totals every parsed АкцизПУ in all ОперПТРФ lists. With 1000 here,
                // 200 from the listed 2.2 codes and 300 of deductions, the total is 1000 + 200 −
                // 300 = 900, so a 40001 row must read exactly "900".
                var _razdel2APU = _razdel2Calc.РасчАкцПТ.Sum(e => e.ОперПТРФ != null ? e.ОперПТРФ.Sum(x => x.АкцизПУ != null ? GetDoubleFromString(x.АкцизПУ) : 0) : 0);

                // Only 40001 rows are judged, and only when the total is zero or more; each such
                // row's amount text must then equal the total's ToString(). Rows without a 2.4
                // block are skipped, and a negative total passes 2.25.
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.АкцизПУ != null && (e.АкцизПУ.СумАкциз != (_razdel2APU + _razdel2OTITOG1 - _razdel2AV).ToString()) && e.АкцизПУ.КодПок =="40001" && _razdel2APU + _razdel2OTITOG1 - _razdel2AV >= 0) ==0)
                {
                    AddSuccessResult(results, "2.25", "р.2 пр.2.4 гр.2 по коду 40001 р.2 пр.2.4 гр.1 = (Сумма р.2 пр.2.1 гр.4 + Сумма р.2 пр.2.2 гр.4 с кодами 20003 или 20004 или 20005 или 20007 или 20009 или 20011 или 20013 или 20015 р.2 пр.2.2 гр.1) - Сумма р.2 пр.2.3 гр.3, если результат >= 0");
                }
                else
                {
                    AddErrorResult(results, "2.25", "Допущена ошибка при определении суммы акциза, подлежащей уплате в графе 2 подраздела 2.4 раздела 2");
                }
            }

            if (_razdel2Calc != null && _razdel2Calc.РасчАкцПТ !=null )
            {

                var _razdel2OPTNeRF = new string[] { "20003", "20004", "20005", "20007", "20009", "20011", "20013", "20015" };
                // The three totals are recomputed from the same data as in 2.25, so they hold the
                // same values. A change to one calculation has to be made in both places to keep
                // 2.25 and 2.26 consistent.
                var _razdel2OT1 = _razdel2Calc.РасчАкцПТ.Where(e => e.ОперПТНеРФ != null && e.ОперПТНеРФ.Any(x => _razdel2OPTNeRF.Contains(x.КодПок)));
                var _razdel2OTITOG1 = _razdel2OT1.Sum(e => e.ОперПТНеРФ.Where(x => _razdel2OPTNeRF.Contains(x.КодПок)).Sum(x => x.АкцизПУ != null ? GetDoubleFromString(x.АкцизПУ) : 0));
                var _razdel2AV = _razdel2Calc.РасчАкцПТ.Sum(e => e.АкцизВыч != null ? e.АкцизВыч.Sum(x => x.СумВычет != null ? GetDoubleFromString(x.СумВычет) : 0) : 0);
                var _razdel2APU = _razdel2Calc.РасчАкцПТ.Sum(e => e.ОперПТРФ != null ? e.ОперПТРФ.Sum(x => x.АкцизПУ != null ? GetDoubleFromString(x.АкцизПУ) : 0) : 0);

                // This mirrors 2.25 for a negative total. Only 40002 rows are judged, and only when
                // the total is below zero; each such row's amount text must then equal the
                // negative total, for example "-150". A total of zero or more passes 2.26.
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.АкцизПУ != null && (e.АкцизПУ.СумАкциз != (_razdel2APU + _razdel2OTITOG1 - _razdel2AV).ToString()) && e.АкцизПУ.КодПок == "40002" && _razdel2APU + _razdel2OTITOG1 - _razdel2AV < 0) == 0)
                {
                    AddSuccessResult(results, "2.26", "р.2 пр.2.4 гр.2 по коду 40002 р.2 пр.2.4 гр.1 = (Сумма р.2 пр.2.1 гр.4 + Сумма р.2 пр.2.2 гр.4 с кодами 20003 или 20004 или 20005 или 20007 или 20009 или 20011 или 20013 или 20015 р.2 пр.2.2 гр.1) - Сумма р.2 пр.2.3 гр.3, если результат < 0  ");
                }
                else
                {
                    AddErrorResult(results, "2.26", "Допущена ошибка при определении суммы акциза, начисленной к уменьшению в графе 2 подраздела 2.4 раздела 2 ");
                }
            }
            
            if (_razdel2Calc != null)
            {
                // Rows without a 2.4 block and rows whose code is not 40002 are skipped. A 40002
                // row must have an amount above 0.
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.АкцизПУ != null && e.АкцизПУ.КодПок == "40002" && GetDoubleFromString(e.АкцизПУ.СумАкциз) <= 0) == 0)
                {
                    AddSuccessResult(results, "2.27", "р.2 пр.2.4 гр.2 по коду 40002 р.2 пр.2.4 гр.1 > 0 ");
                }
                else
                {
                    AddErrorResult(results, "2.27", "Допущена ошибка при определении суммы акциза, начисленной к уменьшению в графе 3 подраздела 2.4 раздела 2");
                }
            }

            #endregion

            #region 2.5

            if (_razdel2Calc != null)
            {
                // xd lists the codes 50001 to 50011 as text. Each ДокЭкспПТ КодПок must match one
                // of them exactly, and rows without ДокЭкспПТ are skipped.
                string[] xd = new string[] { "50001", "50002", "50003", "50004", "50005", "50006", "50007", "50008", "50009", "50010", "50011" };
                if (_razdel2Calc.РасчАкцПТ.Count(e => e.ДокЭкспПТ != null && e.ДокЭкспПТ.Count(x => !xd.Contains(x.КодПок)) > 0) == 0)
                {
                    AddSuccessResult(results, "2.28", "р.2 пр.2.5 гр.1 = 50001 - 50011");

                }
                else
                {
                    AddErrorResult(results, "2.28", "Допущена ошибка при заполнении графы 1 подраздела 2.5 раздела 2");
                }
            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.ДокЭкспПТ != null)
                            {
                                foreach (var _razdel2OE in _razdel2.ДокЭкспПТ)
                                {
                                    var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_code_pt = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_code_pok = GetDoubleFromString(prilogenie1.КодПок);
                                    var _razdel2OE_code_pok = GetDoubleFromString(_razdel2OE.КодПок);
                                    // НалПер and Год are parsed on both sides, so "03" and "3"
                                    // count as the same period. A missing value reads as 0 and can
                                    // still match another missing value.
                                    var _razdel2OE_NalPer = GetDoubleFromString(_razdel2OE.НалПер);
                                    var prilogenie1_NalPer = GetDoubleFromString(prilogenie1.НалПер);
                                    var _razdel2OE_Year = GetDoubleFromString(_razdel2OE.Год);
                                    var prilogenie1_Year = GetDoubleFromString(prilogenie1.Год);

                                    // As in 2.9, a pair counts as an error only when it has
                                    // product code 450 or 460, matches the annex row on product
                                    // code, year, operation code and period, and differs on
                                    // volume. The volumes are compared after both are turned into
                                    // text and parsed back into numbers.
                                    if ((_razdel2_code_pt == 450 || _razdel2_code_pt == 460) && _razdel2_code_pt == prilogenie1_code_pt && _razdel2OE_Year == prilogenie1_Year && _razdel2OE_code_pok == prilogenie1_code_pok && _razdel2OE_NalPer == prilogenie1_NalPer && GetDoubleFromString(_razdel2OE.ОбъемПТ.ToString()) != GetDoubleFromString(prilogenie1.ОбъемРеалВсего.ToString()))
                                    {
                                        count_error++;
                                    }
                                }
                            }
                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.29", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.5 гр.2 = Прил.№1 ст.040 по соответсвующим кодам Прил.№1 ст.010 и ст.020 и 025");
                }
                else
                {
                    AddErrorResult(results, "2.29", "Допущена ошибка при определении объема подакцизного товара при подтвержденном экспорте в графе 2 подраздела 2.5 раздела 2");
                }

            }

            if (_razdel2Calc != null && _prilogenie1 != null)
            {
                var count_error = 0;
                string[] mask = new string[] { "01", "02", "03", "04", "05", "06", "07", "08" };
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        foreach (var prilogenie1 in _prilogenie1)
                        {
                            if (_razdel2.ДокЭкспПТ != null)
                            {
                                foreach (var _razdel2OE in _razdel2.ДокЭкспПТ)
                                {
                                    var _razdel2_code_pt = GetDoubleFromString(_razdel2.КодПТ);
                                    var prilogenie1_code_pt = GetDoubleFromString(prilogenie1.КодПТ);
                                    var prilogenie1_code_pok = GetDoubleFromString(prilogenie1.КодПок);
                                    var _razdel2OE_code_pok = GetDoubleFromString(_razdel2OE.КодПок);
                                    var _razdel2OE_NalPer = GetDoubleFromString(_razdel2OE.НалПер);
                                    var prilogenie1_NalPer = GetDoubleFromString(prilogenie1.НалПер);
                                    var _razdel2OE_Year = GetDoubleFromString(_razdel2OE.Год);
                                    var prilogenie1_Year = GetDoubleFromString(prilogenie1.Год);
                                    // The period text is matched as written, so only the
                                    // two-digit period codes "01" to "08" pass this filter.
                                    if (mask.Contains(Convert.ToString(_razdel2OE.НалПер)))
                                    {
                                        // Only pairs that passed the filter above are judged. A
                                        // pair counts as an error when it has product code 450 or
                                        // 460, matches on product code, year, operation code and
                                        // period, and differs on excise amount.
                                        if ((_razdel2_code_pt == 450 || _razdel2_code_pt == 460) && mask.Contains(Convert.ToString(_razdel2OE.НалПер)) && _razdel2_code_pt == prilogenie1_code_pt && _razdel2OE_Year == prilogenie1_Year && _razdel2OE_code_pok == prilogenie1_code_pok && _razdel2OE_NalPer == prilogenie1_NalPer && GetDoubleFromString(Convert.ToString(_razdel2OE.СумАкциз)) != GetDoubleFromString(Convert.ToString(prilogenie1.СумАкцизПТ)))
                                        {
                                            count_error++;
                                        }
                                    }
                                }

                            }
                        }

                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.30", "Если р.2 ст.040 = 450 или 460, то р.2 пр.2.5 гр.3 = Прил.№1 ст.030 по соответсвующим кодам Прил.№1 ст.010 и ст.020 и 025, если р.2 пр.2.5 гр.4 = 01 - 08");
                }
                else
                {
                    AddErrorResult(results, "2.30", "Допущена ошибка при определении объема подакцизного товара при подтвержденном экспорте в графе 2 подраздела 2.5 раздела 2");
                }

            }

            if (_razdel2Calc != null && _prilogenie2List != null)
            {
                var count_error = 0;
                string[] mask = new string[] { "50003", "50008", "50009" };
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        if (_razdel2.ДокЭкспПТ != null)
                        {
                            foreach (var _razdel2OE in _razdel2.ДокЭкспПТ)
                            {
                                var _razdel2_code_pt = _razdel2.КодПТ;
                                foreach (var prilogenie2 in _prilogenie2List)
                                {
                                    if (prilogenie2.СвДокПдтвЭксп != null)
                                    {
                                        foreach (var _p2 in prilogenie2.СвДокПдтвЭксп)
                                        {
                                            var _p2_code_pt = _p2.ДокПдтвЭкспПер.КодПТ != null ? _p2.ДокПдтвЭкспПер.КодПТ : "";
                                            // Every pairing of a ДокЭкспПТ entry with a
                                            // СвДокПдтвЭксп entry is tested. A pairing is counted
                                            // unless the entry's КодПок is 50003, 50008 or 50009
                                            // and both КодПТ and ОбъемПТ equal the ДокПдтвЭкспПер
                                            // values. КодПТ is compared as text. With no annex 2
                                            // document entries, nothing is counted and 2.31
                                            // passes.
                                            if (!mask.Contains(_razdel2OE.КодПок) || _razdel2_code_pt != _p2_code_pt || _razdel2OE.ОбъемПТ != _p2.ДокПдтвЭкспПер.ОбъемПТ)
                                            {
                                                count_error++;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.31", "р.2 пр.2.5 гр.2 по кодам 50003 и (или) 50008 и (или) 50009 р.2 пр.2.5 гр.1 = Сумма р.2 Прил.№2 гр.4 ст.070 по соответсвующему коду р.2 Прил.№2 гр.3 ст.070 ");
                }
                else
                {
                    AddErrorResult(results, "2.31", "Допущена ошибка при определении объема подакцизного товара при подтвержденном экспорте в графе 2 подраздела 2.5 раздела 2");
                }

            }

            if (_razdel2Calc != null && _prilogenie2List != null)
            {
                var count_error = 0;
                string[] mask = new string[] { "50003", "50008", "50009" };
                if (_razdel2Calc.РасчАкцПТ != null)
                {
                    foreach (var _razdel2 in _razdel2Calc.РасчАкцПТ)
                    {
                        if (_razdel2.ДокЭкспПТ != null)
                        {
                            foreach (var _razdel2OE in _razdel2.ДокЭкспПТ)
                            {
                                // The pairing rule is the same as in 2.31, with СумАкциз compared
                                // as stored. Here КодПТ.ToString() throws NullReferenceException
                                // for a row without КодПТ. In both checks, an annex entry whose
                                // ДокПдтвЭкспПер is null throws as well.
                                var _razdel2_code_pt = _razdel2.КодПТ.ToString();
                                foreach (var prilogenie2 in _prilogenie2List)
                                {
                                    if (prilogenie2.СвДокПдтвЭксп != null)
                                    {
                                        foreach (var _p2 in prilogenie2.СвДокПдтвЭксп)
                                        {
                                            var _p2_code_pt = _p2.ДокПдтвЭкспПер.КодПТ;

                                            if (!mask.Contains(_razdel2OE.КодПок) || _razdel2_code_pt != _p2_code_pt || _razdel2OE.СумАкциз != _p2.ДокПдтвЭкспПер.СумАкциз)
                                            {
                                                count_error++;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "2.32", "р.2 пр.2.5 гр.3 по кодам 50003 и (или) 50008 и (или) 50009 р.2 пр.2.5 гр.1 = Сумма р.2 Прил.№2 гр.5 ст.070 по соответсвующему коду р.2 Прил.№2 гр.3 ст.070");
                }
                else
                {
                    AddErrorResult(results, "2.32", "Допущена ошибка при определении суммы акциза при подтвержденном экспорте в графе 3 подраздела 2.5 раздела 2");
                }
            }
            #endregion 2.5
            #endregion
            #endregion
            #region Приложение №1

            if (_prilogenie1 != null)
            {
                var count = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    // The codes are compared as exact text, so "0450" counts as an error. An empty
                    // annex list passes 3.1.
                    if (prilogenie1.КодПТ != "450" && prilogenie1.КодПТ != "460")
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "3.1", "Прил. № 1 ст.010 = 450 или 460");
                }
                else
                {
                    AddErrorResult(results, "3.1", "Неверно указан код вида подакцизного товара в строке 010 Приложения № 1 ");
                }
            }

            if (_prilogenie1 != null)
            {
                var count = 0;
                // Codes are matched as exact text against this list. Codes such as 10002 to 10005,
                // which are not in it, fail 3.2.
                var Prilogenie1_mask =
                                        new string[]
                                        {
                        "10001", "10006", "10007", "10008", "10009", "10010",
                        "10011", "10012",
                        "20001", "20002", "20003", "20004", "20005", "20006", "20007", "20008", "20009", "20010",
                        "20011", "20012", "20013", "20014", "20015",
                        "30001", "30002",
                        "50001", "50002", "50003", "50004", "50005", "50006", "50007", "50008", "50009", "50010", "50011"
                                        };

                foreach (var prilogenie1 in _prilogenie1)
                {
                    var KodPok = prilogenie1.КодПок;
                    if (!Prilogenie1_mask.Contains(KodPok))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "3.2", "Прил. № 1 ст.020 = 10001 или 10006 - 10012 или 20001 - 20015 или 30001 или 30002 или 50001 - 50011");
                }
                else
                {
                    AddErrorResult(results, "3.2", "Неверно указан код операции (показателя) в строке 020 Приложения № 1");
                }
            }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                var prilogenie1_mask = new string[] { "50001", "50002", "50003", "50004", "50005", "50006", "50007", "50008", "50009", "50010", "50011" };
                foreach (var prilogenie1 in _prilogenie1)
                {
                    var _prilogenie1_KodPok = prilogenie1.КодПок;
                    var _prilogenie1_NalPer = GetDoubleFromString(prilogenie1.НалПер);
                    var _prilogenie1_Year = GetDoubleFromString(prilogenie1.Год);
                    // An annex 1 row with an export code from 50001 to 50011 counts as an error
                    // unless both its period and year read above 0. Rows with a 10xxx, 20xxx or
                    // 30xxx code are not judged by this check.
                    if (prilogenie1_mask.Contains(_prilogenie1_KodPok) && (_prilogenie1_NalPer <= 0 || _prilogenie1_Year <= 0))
                    {
                        count_error++;
                    }
                }
                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.3", "Прил. № 1 ст.025 > 0 если Прил.№ 1 ст. 020 = 50001 - 50011");
                }
                else
                {
                    AddErrorResult(results, "3.3", "Неверно заполнена строка 025 Приложения № 1 ");
                }
            }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    if (prilogenie1.РасчАкцНаимПТ != null)
                    {
                        foreach (var _PrilogenieOPT in prilogenie1.РасчАкцНаимПТ)
                        {
                            var _Prilogenie = _PrilogenieOPT.ОбъемРеалТабИзд;
                            // ОбъемРеалТабИзд is turned into text and parsed back, then compared
                            // in double arithmetic with КолРеалУпак × КолШтукУпак / 1000.
                            // КолРеалУпак 250 and КолШтукУпак 20 give 250 × 20 / 1000 = 5, so the
                            // volume must read 5. A null ОбъемРеалТабИзд throws on ToString().
                            if (GetDoubleFromString(_Prilogenie.ToString()) != GetDoubleFromString(_PrilogenieOPT.КолРеалУпак) * GetDoubleFromString(_PrilogenieOPT.КолШтукУпак) / 1000)
                            {
                                count_error++;
                            }

                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.4", "Прил. № 1 ст.080 = Прил. № 1 ст.060  * Прил. № 1 ст.070 / 1000");
                }
                else
                {
                    AddErrorResult(results, "3.4", "Допущена ошибка при  определении объема реализованных табачных изделий в строке 080 Приложения № 1");
                }
            }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    if (prilogenie1.РасчАкцНаимПТ != null)
                    {
                        foreach (var _PrilogenieOPT in prilogenie1.РасчАкцНаимПТ)
                        {
                            var _prilogenie1_RasschStoim = GetDoubleFromString(_PrilogenieOPT.РасчСтРеалТабИзд);
                            var _PrilogenieOPT_KolRealUpak = GetDoubleFromString(_PrilogenieOPT.КолРеалУпак);
                            var _PrilogenieOPT_MaxCenaUpak = _PrilogenieOPT.МаксЦенаУпак;

                            // The computed value must equal the parsed РасчСтРеалТабИзд exactly.
                            // КолРеалУпак 250 and МаксЦенаУпак 120.5 give 30125. A null
                            // МаксЦенаУпак throws on ToString(), and unreadable parts read as 0.
                            if (_prilogenie1_RasschStoim != _PrilogenieOPT_KolRealUpak * GetDoubleFromString(_PrilogenieOPT_MaxCenaUpak.ToString()))
                            {
                                count_error++;
                            }

                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.6", "Прил. № 1 ст.110 = Прил. № 1 ст.060  * Прил. № 1 ст.100 ");
                }
                else
                {
                    AddErrorResult(results, "3.6", "Допущена ошибка при  определении расчетной стоимости  реализованных табачных изделий в строке 110 Приложения № 1 ");
                }
            }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    if (prilogenie1.РасчАкцНаимПТ != null)
                    {
                        foreach (var PrilogenieOPT in prilogenie1.РасчАкцНаимПТ)
                        {
                            // The parsed parts are added and compared exactly with the parsed
                            // СумАкцРасчКомб. "1500" plus "2300.25" gives 3800.25. A missing part
                            // reads as 0, so one part alone must then equal the total.
                            if (GetDoubleFromString(PrilogenieOPT.СумАкцРасчКомб) != GetDoubleFromString(PrilogenieOPT.СумАкцизСтав) + GetDoubleFromString(PrilogenieOPT.СумАкцРасчАдв))
                            {
                                count_error++;
                            }

                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.8", "Прил. № 1 ст.130 = Прил. № 1 ст.090  + Прил. № 1 ст.120");
                }
                else
                {
                    AddErrorResult(results, "3.8", "Допущена ошибка при  определении суммы акциза из комбинированной ставки в строке 130 Приложения № 1"
                        );
                }
                }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    if (prilogenie1.РасчАкцНаимПТ != null)
                    {
                        foreach (var PrilogenieOPT in prilogenie1.РасчАкцНаимПТ)
                        {

                            // Traced case by case: when СумАкцРасчКомб is above СумАкцРасчМин,
                            // only the first clause can fail, and Item must equal СумАкцРасчКомб
                            // as text. Otherwise only the second clause can fail, and Item must be
                            // the text "0". For 500 and 400, Item must read "500". For 300 and 400
                            // it must read "0", and "0.00" fails.
                            if ((PrilogenieOPT.Item != PrilogenieOPT.СумАкцРасчКомб || GetDoubleFromString(PrilogenieOPT.СумАкцРасчКомб) <= GetDoubleFromString(PrilogenieOPT.СумАкцРасчМин)) && ((PrilogenieOPT.Item != "0") || (GetDoubleFromString(PrilogenieOPT.СумАкцРасчКомб) > GetDoubleFromString(PrilogenieOPT.СумАкцРасчМин))))
                            {
                                count_error++;
                            }
                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.10", "Прил. № 1 ст.150 = Прил. № 1 ст.130 если Прил. № 1 ст.130 > Прил. № 1 ст. 140. Если Прил. №1 ст. 130<= Прил. №1 ст. 140, то Прил. № 1 ст. 150= 0");
                }
                else
                {
                    AddErrorResult(results, "3.10", "Допущена ошибка при  определении суммы акциза из комбинированной ставки в строке 130 Приложения № 1"
                        );
                }
            }

            if (_prilogenie1 != null)
            {
                var count_error = 0;
                foreach (var prilogenie1 in _prilogenie1)
                {
                    if (prilogenie1.РасчАкцНаимПТ != null)
                    {
                        foreach (var PrilogenieOPT in prilogenie1.РасчАкцНаимПТ)
                        {
                            // Traced case by case: when СумАкцРасчКомб is at most СумАкцРасчМин,
                            // Item must equal СумАкцРасчМин as text. When it is above, Item must
                            // be exactly "0". For 300 and 400, Item must read "400". For 500 and
                            // 400 it must read "0".
                            if ((PrilogenieOPT.Item != PrilogenieOPT.СумАкцРасчМин || GetDoubleFromString(PrilogenieOPT.СумАкцРасчКомб) > GetDoubleFromString(PrilogenieOPT.СумАкцРасчМин)) && (PrilogenieOPT.Item != "0" || GetDoubleFromString(PrilogenieOPT.СумАкцРасчКомб) <= GetDoubleFromString(PrilogenieOPT.СумАкцРасчМин)))
                            {
                                count_error++;
                            }
                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "3.11", "Прил. № 1 ст.151 = Прил. № 1 ст.140 если Прил. № 1 ст.130 <= Прил. № 1 ст. 140. Если Прил. №1 ст. 130> Прил. №1 ст. 140, то Прил. № 1 ст. 151= 0");
                }
                else
                {
                    AddErrorResult(results, "3.11", "Допущена ошибка при  определении суммы акциза из минимальной ставки в строке 140 Приложения № 1");
                }
            }

            #endregion

            #region Приложение №2

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach(var prilogenie2 in _prilogenie2List)
                {
                    // ПризнакДок is compared as exact text, so only "1" or "2" pass.
                    if (prilogenie2.ПризнакДок != "1" && prilogenie2.ПризнакДок != "2")
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.1", "Прил.№ 2 ст.001 = 1 или 2");
                }
                else
                {
                    AddErrorResult(results, "4.1", "Неверно указан признак документа в Приложении № 2  "
                        );
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    // An entry is counted when its ДатаНачБГ is earlier than its ДатаВыдБГ. Equal
                    // dates pass. Both values go through Convert.ToDateTime before the comparison.
                    if (Convert.ToDateTime(_prilogenie2.ДатаНачБГ) < Convert.ToDateTime(_prilogenie2.ДатаВыдБГ))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.2", "Прил.№ 2 ст.020 <= Прил.№ 2 ст.030 ");
                }
                else
                {
                    AddErrorResult(results, "4.2", "Неверно указана дата выдачи банковской гарантии (поручительства) в строке 020 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach(var _rasdel2Eks in _prilogenie2List)
                {
                    // An entry is counted when its ДатаВыдБГ is later than its ДатаНачБГ. Equal
                    // dates pass.
                    if (Convert.ToDateTime(_rasdel2Eks.ДатаВыдБГ) > Convert.ToDateTime(_rasdel2Eks.ДатаНачБГ))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.3", "Прил.№ 2 ст.030 >= Прил.№ 2 ст.020 ");
                }
                else
                {
                    AddErrorResult(results, "4.3", "Неверно указана дата начала срока действия банковской гарантии (поручительства) в Приложении № 2 ");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    // ДатаКонБГ must be strictly later than both ДатаВыдБГ and ДатаНачБГ. An end
                    // date equal to either one counts as an error.
                    if(Convert.ToDateTime((_prilogenie2.ДатаКонБГ)) <= Convert.ToDateTime(_prilogenie2.ДатаВыдБГ) || Convert.ToDateTime((_prilogenie2.ДатаКонБГ)) <= Convert.ToDateTime(_prilogenie2.ДатаНачБГ))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.4", "Прил.№ 2 ст.040 > Прил.№ 2 ст.020 и (или) Прил.№ 2 ст.040 > Прил.№ 2 ст.030 ");
                }
                else
                {
                    AddErrorResult(results, "4.4", "Неверно указана дата окончания срока действия банковской гарантии (поручительства) в Приложении № 2 "
                        );
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    // The amounts are parsed, so an ОбщАкцОсвУплБГ equal to СуммаБГ passes, and
                    // only a larger one counts. An unreadable СуммаБГ reads as 0, so any positive
                    // ОбщАкцОсвУплБГ then fails.
                    if (GetDoubleFromString(_prilogenie2.СуммаБГ) < GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.5", "Прил.№ 2 ст.050 >= Прил.№ 2 ст.060");
                }
                else
                {
                    AddErrorResult(results, "4.5", "Допущена ошибка в сумме обязательст по банковской гарантии (поручительстве) строки 050 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    // An entry counts when its parsed ОбщАкцОсвУплБГ exceeds its parsed СуммаБГ.
                    // Equal amounts pass.
                    if (GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ)>GetDoubleFromString(_prilogenie2.СуммаБГ))
                    {
                        count++;
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.6", "Прил.№ 2 ст.060 <= Прил.№ 2 ст.050 ");
                }
                else
                {
                    AddErrorResult(results, "4.6", "Допущена ошибка при  определении суммы акциза, освобожденной от уплаты в связи с представлением банковской гарантии (поручительстве) строки 060 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    // The sum restarts for each annex 2 entry. Entries without СведПТЭксп are not
                    // judged at all.
                    double sum = 0;
                    if (_prilogenie2.СведПТЭксп !=null )
                    {
                        foreach (var _prilogenie2SP in _prilogenie2.СведПТЭксп)
                        {
                            sum += GetDoubleFromString(_prilogenie2SP.СумАкцизОсв);
                        }
                        // The parsed total must equal the sum of the parsed СумАкцизОсв values
                        // exactly. Amounts 300 and 700 require ОбщАкцОсвУплБГ to read 1000. An
                        // empty СведПТЭксп list gives a sum of 0, so the total must then read 0.
                        if (GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ) != sum)
                        {
                            count++;
                        }
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.7", "Прил.№ 2 ст.060 = Сумма всех Прил.№2 р.1.гр.3. по соответствующему номеру ст.010.");
                }
                else
                {
                    AddErrorResult(results, "4.7", "Допущена ошибка при  определении суммы акциза, освобожденной от уплаты в связи с представлением банковской гарантии (поручительстве) строки 060 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count_error = 0;
                foreach(var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СвДокПдтвЭксп != null)
                    {
                        foreach(var _prilogenie2SPE in _prilogenie2.СвДокПдтвЭксп)
                        {
                            // For each СвДокПдтвЭксп entry, the sum of the two СумАкциз values
                            // must not exceed ОбщАкцОсвУплБГ, and НомерБГ must parse above 0. A
                            // non-numeric НомерБГ reads as 0 and counts. Entries without
                            // СвДокПдтвЭксп are not judged, and a null ДокПдтвЭкспПер or
                            // ДокПдтвЭкспПред throws NullReferenceException.
                            if(GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ) < (GetDoubleFromString(_prilogenie2SPE.ДокПдтвЭкспПер.СумАкциз) + GetDoubleFromString(_prilogenie2SPE.ДокПдтвЭкспПред.СумАкциз))
                                || GetDoubleFromString(_prilogenie2.НомерБГ) <= 0)
                            {
                                count_error++;
                            }
                        }
                    }
                }
                if (count_error == 0)
                {
                    AddSuccessResult(results, "4.8", "Прил.№ 2 ст.060 <= Прил.№ 2 ст.050 ");
                }
                else
                {
                    AddErrorResult(results, "4.8", "Допущена ошибка при  определении суммы акциза, освобожденной от уплаты в связи с представлением банковской гарантии (поручительстве) строки 060 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count_error = 0;
                foreach(var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СвДокПдтвЭксп != null)
                    {
                        foreach(var _prilogenie2SPE in _prilogenie2.СвДокПдтвЭксп )
                        {
                            // For each СвДокПдтвЭксп entry, ПревОсвЭкспКон must equal the total
                            // less both СумАкциз values. For example, 1000 − (600 + 150) = 250.
                            // When an annex entry has several document entries, each one is tested
                            // against the same ПревОсвЭкспКон.
                            if (GetDoubleFromString(_prilogenie2.ПревОсвЭкспКон) != (GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ) - (GetDoubleFromString(_prilogenie2SPE.ДокПдтвЭкспПер.СумАкциз) + GetDoubleFromString(_prilogenie2SPE.ДокПдтвЭкспПред.СумАкциз))))
                            {
                                count_error++;
                            }
                        }
                    }
                }

                if (count_error == 0)
                {
                    AddSuccessResult(results, "4.9", "Прил.№ 2 ст.065 = Прил.№ 2 ст.060 - (Прил.№ 2 р.2 ст. 070 гр.5 + Прил.№ 2 р. 2 ст. 080 гр.5)");
                }
                else
                {
                    AddErrorResult(results, "4.9", "Допущена ошибка при  определении превышения суммы акциза, освобожденной от уплаты, над суммой акциза документально подтвержденного экспорта в строки 065 Приложения № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                var proverka = new string[]
                                   {"411", "430", "440", "450", "460", "470", "471", "472"};
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СведПТЭксп != null)
                    {
                        foreach (var _prilogenie2SP in _prilogenie2.СведПТЭксп)
                        {
                            // КодПТ is compared as exact text against the list, so "0450" counts
                            // as an error. Entries without СведПТЭксп add nothing.
                            if (!proverka.Contains(_prilogenie2SP.КодПТ))
                            {
                                count++;
                            }
                        }
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.10", "Прил.№ 2 р.1.гр.1 = 411 или 430 или 440 или 450 или 460 или 470 или 471 или 472");
                }
                else
                {
                    AddErrorResult(results, "4.10", "Неверно указан код вида подакцизных товаров в графе 1 раздела 1 Приложении № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                var proverka = new string[]
                                   {"411", "430", "440", "450", "460", "470", "471", "472"};

                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СвДокПдтвЭксп != null)
                    {
                        foreach (var _prilogenie2SPE1 in _prilogenie2.СвДокПдтвЭксп)
                        {
                            // ДокПдтвЭкспПер is dereferenced without a null test, so a missing one
                            // throws NullReferenceException. Its КодПТ is matched as exact text.
                            if (!proverka.Contains(_prilogenie2SPE1.ДокПдтвЭкспПер.КодПТ))
                            {
                                count++;
                            }
                        }
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.11", "Прил.№ 2 р.2.гр.3 = 411 или 430 или 440 или 450 или 460 или 470 или 471 или 472");
                }
                else
                {
                    AddErrorResult(results, "4.11", "Неверно указан код вида подакцизных товаров в графе 3 раздела 2 Приложении № 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СвДокПдтвЭксп != null)
                    {
                        foreach (var _prilogenie2SPE2 in _prilogenie2.СвДокПдтвЭксп)
                        {
                            // An entry counts when the parsed ДокПдтвЭкспПер.СумАкциз exceeds the
                            // parsed ОбщАкцОсвУплБГ of its annex entry. Equal amounts pass.
                            if (GetDoubleFromString(_prilogenie2SPE2.ДокПдтвЭкспПер.СумАкциз) > GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ))
                            {
                                count++;
                            }
                        }
                    }
                }
                if (count == 0)
                {
                    AddSuccessResult(results, "4.12", "Прил.№ 2 р.2. ст. 070 гр.5 <= Прил.№ 2 ст.060");
                }
                else
                {
                    AddErrorResult(results, "4.12", "Допущена ошибка при  определении суммы акциза, подтвержденого экспорта в  налоговом периоде в графе 5 строки 070 Приложения № 2 раздела 2");
                }
            }

            if (_prilogenie2List != null)
            {
                var count = 0;
                foreach (var _prilogenie2 in _prilogenie2List)
                {
                    if (_prilogenie2.СвДокПдтвЭксп != null)
                    {
                        foreach (var _prilogenie2SPE3 in _prilogenie2.СвДокПдтвЭксп)
                        {
                            // This is the same rule as 4.12, applied to ДокПдтвЭкспПред.СумАкциз.
                            // A null ДокПдтвЭкспПред throws NullReferenceException.
                            if (GetDoubleFromString(_prilogenie2SPE3.ДокПдтвЭкспПред.СумАкциз) > GetDoubleFromString(_prilogenie2.ОбщАкцОсвУплБГ))
                            {
                                count++;
                            }
                        }
                    }
                }

                if (count == 0)
                {
                    AddSuccessResult(results, "4.13", "Прил.№ 2 р.2. ст. 080 гр.5 <= Прил.№ 2 ст.060");
                }
                else
                {
                    AddErrorResult(results, "4.13", "Допущена ошибка при  определении суммы акциза, подтвержденого экспорта в  налоговом периоде в графе 5 строки 080 Приложения № 2 раздела 2");
                }
            }

            #endregion

            // The list holds the results in the order the checks ran. Ids can repeat, as with the
            // 1.3 and 1.4 results.
            return results;
        }

        /// <summary>
        /// Numeric comparisons that parse their operands use this helper. As a result, missing,
        /// malformed and zero values all read as 0 and behave the same in those checks.
        /// </summary>
        private double GetDoubleFromString(string value)
        {
            if (value == null) return 0.0;
            double result;
            // NumberStyles.Number allows surrounding white space, a leading or trailing sign, a
            // decimal point and group separators, but no exponent. " 12.5 " reads as 12.5, while
            // "1e3" fails and gives 0. Under the invariant culture the decimal mark is a point,
            // and a comma is taken as a group separator.
            var isDouble = double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture,  out result);

            return isDouble ? result : 0.0;
        }
    }
}
