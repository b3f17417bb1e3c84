/*
 * Evaluates the arithmetic control ratios of one deserialized personal income tax return and
 * appends every outcome to a single list that Execute returns. The checks run in a fixed order:
 * section 1, then section 2, then the appendix groups numbered 4 through 13. The declaration is
 * fetched once from the environment, and its sections are copied into locals that the checks read.
 * Check 2.12 also reads the title-page status directly. A null section local usually turns its
 * checks into not-executed entries. A few decimal and counter locals are shared scratch space that
 * each check clears before it sums, so the order of these resets matters whenever a check is moved
 * or added.
 */
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using System;
using System.Collections.Generic;
using NO_NDFL3_1_033_00_05_15_01 = LANBEREL.CameralCheckModel.Entities.NO_NDFL3_1_033_00_05_15_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Runs the arithmetic control ratios for this return format. Each check adds a success, error
    /// or not-executed entry. Per-sheet checks append "экземпляр N", with N counting from 1. A
    /// missing section produces one not-executed entry that covers a range of check numbers.
    /// </summary>
    internal class NO_NDFL3_1_033_00_05_15_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Every check is evaluated even after earlier failures, and results are returned in check
        /// order. The list returned is the one created below, so it is never null.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            // The predicate accepts any declaration. The explicit cast throws InvalidCastException
            // if its deserialized form is not this format.
            var doc=(NO_NDFL3_1_033_00_05_15_01.NO_NDFL3_1_033_00_05_15_01)env.GetDeclaration(d=>true).DeserializedRepresentation;
            // Results are appended in the order the regions run, and nothing is removed or
            // reordered afterwards. Whoever reads the list can therefore rely on the 1.x entries
            // coming before the 2.x entries, and so on, down to 13.x.
            List<ICameralCheckResult> result=new List<ICameralCheckResult>();
            // The section locals below are taken once, so every later check reads the same
            // objects. The array-typed ones, such as НалБаза, ДоходИстРФ, ДоходИстИно, ДохОперЦБ
            // and ДохПродОНИ, hold repeated sheets or entries. The others are single blocks. A
            // null local means that part of the return is absent.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3СумНалПу Сум=doc.Документ.НДФЛ3.СумНалПу;
            // Each element is one sheet of section 2. Its zero-based position becomes the
            // one-based "экземпляр" number in the per-sheet checks, so index 0 is reported as
            // экземпляр 1. Positions also pair sheets with ДохОперЦБ and ДоходИстИно entries in
            // 2.10–2.14 and 2.26–2.27.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза[] НалБаза=doc.Документ.НДФЛ3.НалБаза;
            // Russian-source income rows. They do not gate any region of their own. They only feed
            // the appendix side of 2.1–2.4 and the withheld-tax total of 2.21, which is the one
            // check here that records not-executed when they are missing.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ[] ДоходИст=doc.Документ.НДФЛ3.ДоходИстРФ;
            // Foreign income sources, each holding its own list of РасчДохНалИно rows. Their
            // presence gates region 4, 2.15, 2.26 and 2.27. They also feed the totals of 2.1–2.6
            // and 2.16, and those checks just add nothing when the sources are missing.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно[] ДоходИстИно=doc.Документ.НДФЛ3.ДоходИстИно;
            // Business income block. It gates region 5, 2.24 and 2.25. Its ДоходИт feeds 2.1–2.2,
            // its deductions feed 2.10–2.11, and its professional expenses feed 9.1.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпр ДоходПредпр=doc.Документ.НДФЛ3.ДоходПредпр;
            // Exempt income block. It gates region 6, contributes ДохНеНалОбщ to 2.5–2.6, and is
            // subtracted in 9.1 when present.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходОсвПрев ДоходОсвПрев=doc.Документ.НДФЛ3.ДоходОсвПрев;
            // Standard, social and investment deduction block. It gates region 7 and supplies
            // several terms to 2.1–2.2, 2.10–2.11 and 9.1, each guarded by its own null check or
            // by a null-conditional.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ВычСтандСоц ВычСтандСоц=doc.Документ.НДФЛ3.ВычСтандСоц;

            // Property-sale deduction block. It gates region 8, and its ОбщИмущВыч is added in
            // 2.10–2.11 and subtracted in 9.1.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ИмущНалВычПр ИмущНалВычПр=doc.Документ.НДФЛ3.ИмущНалВычПр;
            // New-property deduction block. It gates region 9, is required by 8.2, and adds four
            // amounts to the common deduction total of 2.10–2.11.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ИмущНалВычНов ИмущНалВычНов=doc.Документ.НДФЛ3.ИмущНалВычНов;
            // Securities operations entries. They gate region 10 and 2.13–2.14, are paired with
            // sheets by position in 2.10–2.14, and are totalled as a whole in 9.1.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ[] ДохОперЦБ=doc.Документ.НДФЛ3.ДохОперЦБ;
            // Entries for sold real estate. They are used only by region 12, one result per entry.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохПродОНИ[] ДохПродОНИ=doc.Документ.НДФЛ3.ДохПродОНИ;
            // Advance payment calculation. It gates 1.3–1.12 and region 13. The quarter, half-year
            // and nine-month columns ЗаКв, ЗаПг and За9м of its sub-blocks are compared in both
            // places.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3РасчАвансПлат РасчАвансПлат=doc.Документ.НДФЛ3.РасчАвансПлат;
            // Pension contribution and investment block. It gates region 11 and is required,
            // together with РасчПенсВзнос, by 7.15–7.16.
            NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ВычСоцИнв219 ВычСоцИнв219=doc.Документ.НДФЛ3.ВычСоцИнв219;
            // All regions sit inside this block, so the list returned at the end holds only what
            // they add.
            if(doc.Документ.НДФЛ3!=null)
            {
                // These accumulators are scratch slots shared by unrelated checks further down,
                // and each check reuses them under its own meaning. Every check resets the slots
                // it needs before summing. A new use must do the same, or it inherits the previous
                // check's totals.
                int count_7=0;
                // In turn, this slot holds the СумДохДивКИК total of 2.1–2.2, the exempt-income
                // appendix total of 2.5–2.6, the ДоходОбщНал of the last 13% sheet in 7.7 and the
                // professional-expense total of 9.1.
                decimal РасчНалБаза_7002=default(decimal);
                // In turn, this slot holds the appendix side of 2.1–2.2, the code-21 foreign
                // income total of 2.15–2.16, and the 13% flag that gates 7.7.
                decimal РасчНалБаза_70400107010640=default(decimal);
                // In turn, this slot holds the per-sheet computed base of 2.17–2.18, the
                // withheld-and-paid cap of 2.32, the 13% ДоходОбщ in 9.1, the per-entry loss total
                // of 10.2 and the contribution-row total of 11.1–11.2.
                decimal РасчНалБаза_070080090100110120130140150160=default(decimal);

                #region 1.2-1.12
                //1.2
                if(Сум?.СумНалПу227!=null)
                {
                    // 1.2 needs the section 2 sheets as well as section 1. Without them only 1.2
                    // is recorded as not executed, and 1.3–1.12 still run on the advance payment
                    // block.
                    if(НалБаза!=null)
                    { 
                        // This is the running total of the refundable side of section 1. It holds
                        // ПодлВозв of every excluded row plus the absolute value of each
                        // non-positive adjustment field below.
                        int Sum_30020_40010410050100100_60110_150=0;
                        // This is the section 2 counterpart, summed over every sheet as ПодлУпл −
                        // ПодлВозв + УплАвФакт.
                        int Sum_50110140170=0;
                        // This is the running total of the payable side of section 1. It holds
                        // ПодлУпл of every excluded row, АвПУКв, and each positive adjustment
                        // field.
                        int Sum_150_60_110=0;
                        // The excluded rows are optional. When they are absent, the section 1
                        // sides consist only of АвПУКв and the three sign-split adjustment fields
                        // below.
                        if(Сум.СумНалПуИскл227!=null)
                        {
                            // Each excluded row feeds both sides at once. Example: rows with
                            // ПодлУпл/ПодлВозв of 500/0 and 0/200 add 500 to the payable side and
                            // 200 to the refundable side.
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3СумНалПуСумНалПуИскл227 NO_NDFL3_1_033_00_05_15_01_028 in Сум.СумНалПуИскл227)
                            {
                                // Convert.ToInt32 rounds each amount to a whole number, with ties
                                // going to even, before it is added, so fractional parts never
                                // reach the comparison. Each amount must fit in int, or
                                // Convert.ToInt32 throws OverflowException.
                                Sum_150_60_110+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_028.ПодлУпл);
                                Sum_30020_40010410050100100_60110_150+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_028.ПодлВозв);
                            }
                        }
                        if(Сум.СумНалПу227!=null)
                        {
                            // АвПУКв always joins the payable side, whatever its sign. Only the
                            // three adjustment fields that follow are split by sign.
                            Sum_150_60_110+=Convert.ToInt32(Сум.СумНалПу227.АвПУКв);
                            // Each adjustment field carries a sign. A positive value joins the
                            // payable side (Sum_150_60_110). Zero or a negative value adds its
                            // absolute value to the refundable side
                            // (Sum_30020_40010410050100100_60110_150). Example: АвПУКв 1000,
                            // АвПУУменПг −300, АвПУУмен9м 200 and НалПУУменПер 0 give a payable
                            // side of 1200 and a refundable side of 300, before the excluded rows
                            // are added.
                            if(Convert.ToInt32(Сум.СумНалПу227.АвПУУменПг)>0)
                            { Sum_150_60_110+=Convert.ToInt32(Сум.СумНалПу227.АвПУУменПг); }
                            else
                            {Sum_30020_40010410050100100_60110_150+=Math.Abs(Convert.ToInt32 (Сум.СумНалПу227.АвПУУменПг));}
                            // The nine-month adjustment follows the same split. A positive value
                            // is payable, and zero or a negative value adds its absolute value to
                            // the refundable side.
                            if(Convert.ToInt32(Сум.СумНалПу227.АвПУУмен9м)>0)
                            { Sum_150_60_110+=Convert.ToInt32(Сум.СумНалПу227.АвПУУмен9м); }
                            else
                            {Sum_30020_40010410050100100_60110_150+=Math.Abs(Convert.ToInt32 (Сум.СумНалПу227.АвПУУмен9м));}
                            // The period adjustment НалПУУменПер is split by sign in the same way,
                            // as the last of the three.
                            if(Convert.ToInt32(Сум.СумНалПу227.НалПУУменПер)>0)
                            { Sum_150_60_110+=Convert.ToInt32(Сум.СумНалПу227.НалПУУменПер); }
                            else
                            {Sum_30020_40010410050100100_60110_150+=Math.Abs(Convert.ToInt32 (Сум.СумНалПу227.НалПУУменПер));}
                        }
                        // Only the first sheet's РасчНалПУ decides whether the section 2 side is
                        // summed. When it is absent, Sum_50110140170 stays 0 and section 1 must
                        // net to exactly 0 for 1.2 to pass.
                        if(НалБаза[0].РасчНалПУ!=null)
                        {
                            // Example: two sheets with ПодлУпл/ПодлВозв/УплАвФакт of 700/0/200 and
                            // 0/100/0 contribute 900 and −100, so the section 2 total is 800.
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_032 in НалБаза)
                            {
                                Sum_50110140170+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_032.РасчНалПУ.ПодлУпл);
                                // The refund is subtracted, so a sheet that shows only a refund
                                // lowers the section 2 total. That matches the refundable side
                                // being subtracted on the section 1 side.
                                Sum_50110140170-=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_032.РасчНалПУ.ПодлВозв);
                                Sum_50110140170+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_032.РасчНалПУ.УплАвФакт);
                            }
                        }
                        // The section 1 payable figure minus the refundable figure must equal the
                        // section 2 total exactly. Example: with a payable side of 1200 and a
                        // refundable side of 300, the sheets must net to 900, such as ПодлУпл 700,
                        // ПодлВозв 0 and УплАвФакт 200.
                        if(Sum_150_60_110-Sum_30020_40010410050100100_60110_150==Sum_50110140170)
                        {
                            // Success and error entries carry the same rule text, which describes
                            // the failing condition. Only the status tells whether the ratio held.
                            AddSuccessResult(result, "1.2", @"Если (сумма строк 040, 080, 100, 130, 160) всех листов раздела 1 - (сумма строк 050, 110, 140, 170) всех листов раздела 1 < (строка 150 - строка 160 + строка 110) всех листов раздела 2, то занижена сумма налога к уплате (доплате) в бюджет");
                        }
                        else{ AddErrorResult(result, "1.2", @"Если (сумма строк 040, 080, 100, 130, 160) всех листов раздела 1 - (сумма строк 050, 110, 140, 170) всех листов раздела 1 < (строка 150 - строка 160 + строка 110) всех листов раздела 2, то занижена сумма налога к уплате (доплате) в бюджет"); }
                    }
                    else{ AddNotExecuteResult(result, "1.2"); }

                    // When РасчАвансПлат is absent, checks 1.3 to 1.12 add no result at all, not
                    // even a not-executed one.
                    if(РасчАвансПлат!=null)
                    { 
                    //1.3
                    if(РасчАвансПлат?.СумИсчАванс!=null)
                    {
                        // 1.3 and 1.4 test the same equality. A difference in either direction
                        // fails both, so both direction-specific messages are recorded whenever
                        // the two amounts differ. This pairing repeats for most of the
                        // overstated/understated pairs below.
                        if(Сум.СумНалПу227.АвПУКв==РасчАвансПлат.СумИсчАванс.ЗаКв)
                        {
                            AddSuccessResult(result, "1.3", @"Если строка 080 раздела 1 > строки 050 Расчета к Приложению 3, то завышена сумма авансового платежа к уплате за первый квартал");
                        }else{ AddErrorResult(result, "1.3", @"Если строка 080 раздела 1 > строки 050 Расчета к Приложению 3, то завышена сумма авансового платежа к уплате за первый квартал"); }
                    }else{ AddNotExecuteResult(result, "1.3");}

                    //1.4
                    if(РасчАвансПлат?.СумИсчАванс!=null)
                    {
                        // Сум.СумНалПу227 needs no null check here, because this whole block runs
                        // only when the outer guard found it present. АвПУКв and ЗаКв are compared
                        // directly as stored, with no conversion.
                        if(Сум.СумНалПу227.АвПУКв==РасчАвансПлат.СумИсчАванс.ЗаКв)
                        {
                            AddSuccessResult(result, "1.4", @"Если строка 080 раздела 1 < строки 050 Расчета к Приложению 3, то занижена сумма авансового платежа к уплате за первый квартал");
                        }else{ AddErrorResult(result, "1.4", @"Если строка 080 раздела 1 < строки 050 Расчета к Приложению 3, то занижена сумма авансового платежа к уплате за первый квартал"); }
                    }else{ AddNotExecuteResult(result, "1.4");}

                    //1.5
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)>=0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв)>=0))
                    {
                        // 1.5–1.6 run only when АвПУУменПг and the half-year increment ЗаПг − ЗаКв
                        // are both zero or positive, and then the two must be equal. Example: ЗаКв
                        // 31018 and ЗаПг 50000 give an increment of 18982, which АвПУУменПг must
                        // match.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв))
                        {
                            AddSuccessResult(result, "1.5", @"Если строка 100 Раздела 1 > Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) >, = 0, то завышена сумма авансового платежа к уплате за полугодие");
                        }else{ AddErrorResult(result, "1.5", @"Если строка 100 Раздела 1 > Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) >, = 0, то завышена сумма авансового платежа к уплате за полугодие"); }
                    }else{ AddNotExecuteResult(result, "1.5"); }

                    //1.6
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)>=0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв)>=0))
                    {
                        // 1.6 repeats the guard and the equality of 1.5 on the same values, so the
                        // two always share an outcome. Only the id and the rule text differ.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв))
                        {
                            AddSuccessResult(result, "1.6", @"Если строка 100 Раздела 1 < Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) >, = 0, то занижена сумма авансового платежа к уплате за полугодие");
                        }else{ AddErrorResult(result, "1.6", @"Если строка 100 Раздела 1 < Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) >, = 0, то занижена сумма авансового платежа к уплате за полугодие"); }
                    }else{ AddNotExecuteResult(result, "1.6"); }

                    //1.7
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)<0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв)<0))
                    {
                        // 1.7–1.8 cover the case where both values are negative. The reduction is
                        // read from the same АвПУУменПг field as a negative number and compared
                        // directly with the negative increment. Example: ЗаКв 50000 and ЗаПг 40000
                        // expect −10000. When the field and the increment differ in sign, none of
                        // 1.5–1.8 runs and all four are recorded as not executed.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв))
                        {
                            AddSuccessResult(result, "1.7", @"Если строка 110 Раздела 1 > Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) < 0, то завышена сумма авансового платежа к уменьшению за полугодие");
                        }else{ AddErrorResult(result, "1.7", @"Если строка 110 Раздела 1 > Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) < 0, то завышена сумма авансового платежа к уменьшению за полугодие"); }
                    }else{ AddNotExecuteResult(result, "1.7"); }

                    //1.8
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)<0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв)<0))
                    {
                        // 1.8 repeats the guard and the equality of 1.7, so for any return both
                        // are not executed, both pass or both fail.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУменПг)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв))
                        {
                            AddSuccessResult(result, "1.8", @"Если строка 110 Раздела 1 < Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) < 0, то занижена сумма авансового платежа к уменьшению за полугодие");
                        }else{ AddErrorResult(result, "1.8", @"Если строка 110 Раздела 1 < Расчет к Приложению 3 (строка 051 - строка 050) при условии, что Расчет к Приложению 3 (строка 051 - строка 050) < 0, то занижена сумма авансового платежа к уменьшению за полугодие"); }
                    }else{ AddNotExecuteResult(result, "1.8"); }

                    //1.9
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)>=0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)>=0))
                    {
                        // This uses the same scheme for nine months, with За9м − ЗаПг and
                        // АвПУУмен9м. 1.9–1.10 need both values to be non-negative, and 1.11–1.12
                        // need both to be negative.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг))
                        {
                            AddSuccessResult(result, "1.9", @"Если строка 130 Раздела 1 > Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) >, = 0, то завышена сумма авансового платежа к уплате за девять месяцев");
                        }else{ AddErrorResult(result, "1.9", @"Если строка 130 Раздела 1 > Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) >, = 0, то завышена сумма авансового платежа к уплате за девять месяцев"); }
                    }else{ AddNotExecuteResult(result, "1.9"); }

                    //1.10
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)>=0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)>=0))
                    {
                        // 1.10 repeats the guard and the equality of 1.9, so the pair passes or
                        // fails together.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг))
                        {
                            AddSuccessResult(result, "1.10", @"Если строка 130 Раздела 1 < Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) >, = 0, то занижена сумма авансового платежа к уплате за девять месяцев");
                        }else{ AddErrorResult(result, "1.10", @"Если строка 130 Раздела 1 < Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) >, = 0, то занижена сумма авансового платежа к уплате за девять месяцев"); }
                    }else{ AddNotExecuteResult(result, "1.10"); }

                    //1.11
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)<0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)<0))
                    {
                        // This is the nine-month counterpart of 1.7. Example: ЗаПг 60000 and За9м
                        // 45000 give an increment of −15000, which a negative АвПУУмен9м must
                        // match exactly.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг))
                        {
                            AddSuccessResult(result, "1.11", @"Если строка 140 Раздела 1 > Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) < 0, то завышена сумма авансового платежа к уменьшению за девять месяцев");
                        }else{ AddErrorResult(result, "1.11", @"Если строка 140 Раздела 1 > Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) < 0, то завышена сумма авансового платежа к уменьшению за девять месяцев"); }
                    }else{ AddNotExecuteResult(result, "1.11"); }

                    //1.12
                    if((РасчАвансПлат?.СумИсчАванс!=null)&&(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)<0)&&(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)<0))
                    {
                        // 1.12 repeats the guard and the equality of 1.11.
                        if(Convert.ToDecimal(Сум.СумНалПу227.АвПУУмен9м)==Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)-Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг))
                        {
                            AddSuccessResult(result, "1.12", @"Если строка 140 Раздела 1 < Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) < 0, то занижена сумма авансового платежа к уменьшению за девять месяцев");
                        }else{ AddErrorResult(result, "1.12", @"Если строка 140 Раздела 1 < Расчет к Приложению 3 (строка 052 - строка 051) при условии, что Расчет к Приложению 3 (строка 052 - строка 051) < 0, то занижена сумма авансового платежа к уменьшению за девять месяцев"); }
                    }else{ AddNotExecuteResult(result, "1.12"); }}
                }
                else{ AddNotExecuteResult(result, "1.2-1.12"); }
                #endregion
                #region 2.1-2.32
                // Every section 2 check walks НалБаза. A missing section therefore yields a single
                // not-executed entry, "2.1 - 2.32", instead of one per check.
                if(НалБаза!=null)
                { 
                // The total is a sum of codes, not a count of sheets. Three sheets coded 1
                // therefore also give 3 and fall into the 2.1–2.2 branch rather than 2.3–2.4.
                int count_ВидДоход=0;
                // This holds the section 2 side of whichever check is running: ДоходОбщ in
                // 2.1–2.4, and ДоходОбщНеНал in 2.5–2.6.
                decimal РасчНалБаза_0710=default(decimal);
                // The outer shared slots are cleared here, so 2.1 does not depend on anything
                // written to them before section 2.
                РасчНалБаза_7002=default(decimal);
                РасчНалБаза_70400107010640=default(decimal);
                // This is the dividend total of 2.3–2.4: Russian rows coded 9 plus foreign rows
                // coded 22.
                decimal РасчНалБаза_700810002016=default(decimal);
                // This is the common deduction total of 2.10–2.11, built once from every
                // non-securities deduction source and then compared with each sheet.
                decimal РасчНалБаза_060040050070=default(decimal);
                РасчНалБаза_070080090100110120130140150160=default(decimal);
               
                // This first pass over the sheets serves 2.1 only. 2.2, 2.3 and 2.4 each repeat
                // the pass after resetting the slots.
                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_033 in НалБаза)
                {
                    // ВидДоход codes are summed over all sheets rather than tested one by one. One
                    // sheet coded 2 gives 2, sheets coded 1 and 2 give 3, and a single sheet coded
                    // 1 gives 1. 2.1–2.2 run on a total of 2 or 3, and 2.3–2.4 on a total of 1.
                    count_ВидДоход+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_033.ВидДоход);
                    // This is the section 2 side of 2.1: ДоходОбщ plus СумДохДивКИК over all
                    // sheets.
                    РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_033.РасчНалБаза.ДоходОбщ;
                    РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_033.РасчНалБаза.СумДохДивКИК;
                }
                //2.1
                if((count_ВидДоход==2)||(count_ВидДоход==3))
                {
                    // A missing appendix source adds nothing. With only section 2 and the business
                    // income block filled, 2.1 can still pass when ДоходОбщ matches ДоходИт.
                    if(ДоходИст!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ NO_NDFL3_1_033_00_05_15_01_040 in ДоходИст)
                        { 
                            // Russian-source rows with ВидДоход 9 are left out here and counted in
                            // 2.3 instead. The same applies to foreign rows with КодВидДох 22 in
                            // the next loop. The two checks split those appendix rows between
                            // them.
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_040.ВидДоход)!=9)
                            { РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_040.Доход; }
                        }
                    }
                    // Foreign income is nested. Every РасчДохНалИно row of every source is
                    // visited, and only its ДоходИноРуб is read.
                    if(ДоходИстИно!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_041 in ДоходИстИно)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_042 in NO_NDFL3_1_033_00_05_15_01_041.РасчДохНалИно)
                            {
                                // Example: foreign rows coded 21 and 22 with 40000 and 10000 add
                                // 40000 here, while the 10000 is counted in the dividend total of
                                // 2.3 instead.
                                if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_042.КодВидДох)!=22)
                                {РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_042.ДоходИноРуб;}
                            }
                        }
                    }
                        if(ДоходПредпр!=null)
                        {
                            // Business income ДоходИт and the restored investment deduction
                            // ИнвВычПредВосст are added to the appendix side as single amounts. A
                            // missing block adds nothing.
                            РасчНалБаза_70400107010640+=ДоходПредпр.ДоходИт;
                        }
                        // The null-conditional on ВычСтандСоц covers both a missing block and a
                        // missing РасчИнвВыч sub-block with one test.
                        if(ВычСтандСоц?.РасчИнвВыч!=null)
                        {
                            РасчНалБаза_70400107010640+=ВычСтандСоц.РасчИнвВыч.ИнвВычПредВосст;
                        }
                        // The check passes only on exact equality. Example: sheets with ДоходОбщ
                        // 600000 and СумДохДивКИК 0 match Appendix 1 rows of 500000 (codes other
                        // than 9) plus ДоходИт 100000.
                        if(РасчНалБаза_70400107010640==РасчНалБаза_0710+РасчНалБаза_7002)
                        {
                            AddSuccessResult(result, "2.1", @"Если сумма строк 010 + 051 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 2 или 3) < суммы всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 <> 9) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 <> 22) + строка 050 Приложения 3 + строка 220 Приложения 5, то занижена общая сумма доходов");
                        }
                        else
                        {AddErrorResult(result, "2.1", @"Если сумма строк 010 + 051 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 2 или 3) < суммы всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 <> 9) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 <> 22) + строка 050 Приложения 3 + строка 220 Приложения 5, то занижена общая сумма доходов");}
                }
                else{ AddNotExecuteResult(result, "2.1");}

                    // This resets everything that 2.1 accumulated. 2.2 rebuilds the same totals
                    // from zero, because the accumulators still hold the 2.1 sums.
                    count_ВидДоход=0;
                    РасчНалБаза_0710=default(decimal);
                    РасчНалБаза_7002=default(decimal);
                    РасчНалБаза_70400107010640=default(decimal);
                    РасчНалБаза_700810002016=default(decimal);
                    РасчНалБаза_060040050070=default(decimal);
                    РасчНалБаза_070080090100110120130140150160=default(decimal);
                    // This is the same pass as before 2.1, so 2.2 starts from section 2 totals
                    // identical to those of 2.1.
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_028 in НалБаза)
                    {
                        count_ВидДоход+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_028.ВидДоход);
                        РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_028.РасчНалБаза.ДоходОбщ;
                        РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_028.РасчНалБаза.СумДохДивКИК;
                    }
                    //2.2
                    if((count_ВидДоход==2)||(count_ВидДоход==3))
                    {
                        // 2.2 gathers the appendix side by the same rules as 2.1 and tests the
                        // same equality, so 2.1 and 2.2 always agree.
                        if(ДоходИст!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ NO_NDFL3_1_033_00_05_15_01_033 in ДоходИст)
                            { 
                                if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_033.ВидДоход)!=9)
                                { РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_033.Доход; }
                            }
                        }
                        if(ДоходИстИно!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_031 in ДоходИстИно)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_044 in NO_NDFL3_1_033_00_05_15_01_031.РасчДохНалИно)
                                {
                                    if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_044.КодВидДох)!=22)
                                    {РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_044.ДоходИноРуб;}
                                }
                            }
                        }
                        if(ДоходПредпр!=null)
                        {
                            РасчНалБаза_70400107010640+=ДоходПредпр.ДоходИт;
                        }
                        if(ВычСтандСоц?.РасчИнвВыч!=null)
                        {
                            РасчНалБаза_70400107010640+=ВычСтандСоц.РасчИнвВыч.ИнвВычПредВосст;
                        }
                        if(РасчНалБаза_70400107010640==РасчНалБаза_0710+РасчНалБаза_7002)
                        {
                            AddSuccessResult(result, "2.2", @"Если сумма строк 010 + 051 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 2 или 3) > суммы всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 <> 9) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 <> 22) + строка 050 Приложения 3 + строка 220 Приложения 5, то завышена общая сумма доходов");
                        }
                        else
                        {AddErrorResult(result, "2.2", "Если сумма строк 010 + 051 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 2 или 3) > суммы всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 <> 9) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 <> 22) + строка 050 Приложения 3 + строка 220 Приложения 5, то завышена общая сумма доходов"); }
                    }else{ AddNotExecuteResult(result, "2.2");}
                    count_ВидДоход=0;
                    РасчНалБаза_0710=default(decimal);
                    РасчНалБаза_7002=default(decimal);
                    РасчНалБаза_70400107010640=default(decimal);
                    РасчНалБаза_700810002016=default(decimal);
                    РасчНалБаза_060040050070=default(decimal);
                    РасчНалБаза_070080090100110120130140150160=default(decimal);

                    // 2.3–2.4 compare only ДоходОбщ. СумДохДивКИК is not part of the dividend
                    // total.
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_027  in НалБаза)
                    {
                        count_ВидДоход+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_027.ВидДоход);
                        РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_027.РасчНалБаза.ДоходОбщ;
                    }
                    //2.3
                    if(count_ВидДоход==1)
                    {
                        // Without either appendix source, the dividend total stays 0 and the
                        // sheets' ДоходОбщ must also total 0 for 2.3 to pass.
                        if(ДоходИст!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ NO_NDFL3_1_033_00_05_15_01_029 in ДоходИст)
                            { 
                                // Only Russian-source rows coded 9 and foreign rows coded 22 feed
                                // the dividend total.
                                if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_029.ВидДоход)==9)
                                { РасчНалБаза_700810002016+=NO_NDFL3_1_033_00_05_15_01_029.Доход; }
                            }
                        }
                        if(ДоходИстИно!=null)
                        {
                             foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_030 in ДоходИстИно)
                            {foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_041 in NO_NDFL3_1_033_00_05_15_01_030.РасчДохНалИно)
                                { if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_041.КодВидДох)==22)
                                    {РасчНалБаза_700810002016+=NO_NDFL3_1_033_00_05_15_01_041.ДоходИноРуб;}
                                }
                            }
                        }
                        // Example: a single sheet coded 1 with ДоходОбщ 150000 passes when the
                        // code-9 rows total 100000 and the code-22 rows total 50000.
                        if(РасчНалБаза_0710==РасчНалБаза_700810002016)
                        {
                            AddSuccessResult(result, "2.3", @"Если сумма строк 010 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 1) < сумме всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 = 09) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 22), то занижена общая сумма доходов в виде дивидендов");
                        }else{ AddErrorResult(result, "2.3", @"Если сумма строк 010 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 1) < сумме всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 = 09) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 22), то занижена общая сумма доходов в виде дивидендов"); }
                        }else{ AddNotExecuteResult(result, "2.3");}
                        count_ВидДоход=0;
                        РасчНалБаза_0710=default(decimal);
                        РасчНалБаза_7002=default(decimal);
                        РасчНалБаза_70400107010640=default(decimal);
                        РасчНалБаза_700810002016=default(decimal);
                        РасчНалБаза_060040050070=default(decimal);
                        РасчНалБаза_070080090100110120130140150160=default(decimal);
                        // 2.4 rebuilds the 2.3 totals from zero with the same pass over the
                        // sheets, ДоходОбщ only.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_023 in НалБаза)
                        {
                            count_ВидДоход+=Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_023.ВидДоход);
                            РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_023.РасчНалБаза.ДоходОбщ;
                        }
                        //2.4
                        if(count_ВидДоход==1)
                        {
                            if(ДоходИст!=null)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ NO_NDFL3_1_033_00_05_15_01_024 in ДоходИст)
                                { 
                                    if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_024.ВидДоход)==9)
                                    { РасчНалБаза_700810002016+=NO_NDFL3_1_033_00_05_15_01_024.Доход; }
                                }
                            }
                            if(ДоходИстИно!=null)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_025 in ДоходИстИно)
                                {foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_046 in NO_NDFL3_1_033_00_05_15_01_025.РасчДохНалИно)
                                    {
                                        if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_046.КодВидДох)==22)
                                        {РасчНалБаза_700810002016+=NO_NDFL3_1_033_00_05_15_01_046.ДоходИноРуб;}
                                    }
                                }
                            }
                        // This is the same equality as 2.3 on the same totals, so 2.3 and 2.4 pass
                        // or fail together.
                        if(РасчНалБаза_0710==РасчНалБаза_700810002016)
                        {
                            AddSuccessResult(result, "2.4", @"Если сумма строк 010 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 1) > сумме всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 = 09) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 22), то завышена общая сумма доходов в виде дивидендов");
                        }
                        else{ AddErrorResult(result, "2.4", "Если сумма строк 010 всех листов Раздела 2 (при выполнении условия: строка 002 Раздела 2 = 1) > сумме всех строк 070 Приложения 1 (при выполнении условия: строка 020 Приложения 1 = 09) + всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 22), то завышена общая сумма доходов в виде дивидендов"); }
                        }else{ AddNotExecuteResult(result, "2.4");}
                    //2.5
                    РасчНалБаза_0710=default(decimal);
                    // For 2.5, РасчНалБаза_0710 collects section 2 exempt income and
                    // РасчНалБаза_7002 collects the appendix side. Both start from zero here.
                    РасчНалБаза_7002=default(decimal);
                    РасчНалБаза_70400107010640=default(decimal);
                    РасчНалБаза_700810002016=default(decimal);
                    РасчНалБаза_060040050070=default(decimal);
                    РасчНалБаза_070080090100110120130140150160=default(decimal);
                    // 2.5 and 2.6 run whenever НалБаза exists. A missing ДоходИстИно or
                    // ДоходОсвПрев simply contributes 0 to the appendix side.
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_034  in НалБаза)
                    {
                        // ДоходОбщНеНал is summed over every sheet, whatever its ВидДоход or
                        // Ставка.
                        РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_034.РасчНалБаза.ДоходОбщНеНал;
                    }
                    if(ДоходИстИно!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_035 in ДоходИстИно)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_051 in NO_NDFL3_1_033_00_05_15_01_035.РасчДохНалИно)
                            {
                               // All three exempt amounts of every foreign income row are added,
                               // whatever its КодВидДох.
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_051.ДоходОсв60217;
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_051.ДоходОсв601217;
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_051.ДоходОсв66217;
                            }
                        }
                    }
                    if(ДоходОсвПрев!=null)
                    {
                        // ДохНеНалОбщ is a single amount for the whole return and is added once,
                        // after the foreign rows.
                        РасчНалБаза_7002+=ДоходОсвПрев.ДохНеНалОбщ;
                    }
                    // Example: sheets with ДоходОбщНеНал totalling 30000 pass when ДохНеНалОбщ is
                    // 20000 and the foreign exempt amounts total 10000.
                    if(РасчНалБаза_0710==РасчНалБаза_7002)
                    {
                        AddSuccessResult(result, "2.5", @"Если сумма строк 020 всех листов Раздела 2 > строка 130 Приложения 4 + Приложение 2 (строка 071 + строка 072 + строка 073), то завышена общая сумма доходов, не подлежащая налогообложению");
                    }else{ AddErrorResult(result, "2.5", @"Если сумма строк 020 всех листов Раздела 2 > строка 130 Приложения 4 + Приложение 2 (строка 071 + строка 072 + строка 073), то завышена общая сумма доходов, не подлежащая налогообложению"); }
                    //2.6
                    РасчНалБаза_0710=default(decimal);
                    // 2.6 rebuilds the 2.5 totals from cleared slots and compares them with the
                    // same equality.
                    РасчНалБаза_7002=default(decimal);
                    РасчНалБаза_70400107010640=default(decimal);
                    РасчНалБаза_700810002016=default(decimal);
                    РасчНалБаза_060040050070=default(decimal);
                    РасчНалБаза_070080090100110120130140150160=default(decimal);
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_036 in НалБаза)
                    {
                        РасчНалБаза_0710+=NO_NDFL3_1_033_00_05_15_01_036.РасчНалБаза.ДоходОбщНеНал;
                    }
                    if(ДоходИстИно!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_037 in ДоходИстИно)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_052 in NO_NDFL3_1_033_00_05_15_01_037.РасчДохНалИно)
                            {
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_052.ДоходОсв60217;
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_052.ДоходОсв601217;
                               РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_052.ДоходОсв66217;
                            }
                        }
                    }
                    if(ДоходОсвПрев!=null)
                    {
                        РасчНалБаза_7002+=ДоходОсвПрев.ДохНеНалОбщ;
                    }
                    if(РасчНалБаза_0710==РасчНалБаза_7002)
                    {
                        AddSuccessResult(result, "2.6", @"Если сумма строк 020 всех листов Раздела 2< строка 120 Приложения 4 + Приложение 2 (строка 071 + строка 072 + строка 073), то занижена общая сумма доходов, не подлежащая налогообложению");
                    }else{ AddErrorResult(result, "2.6", @"Если сумма строк 020 всех листов Раздела 2< строка 120 Приложения 4 + Приложение 2 (строка 071 + строка 072 + строка 073), то занижена общая сумма доходов, не подлежащая налогообложению"); }
                    //2.7
                        count_7=0;                 
                        // One result is added per sheet. count_7 numbers the sheets from 1 into
                        // the "экземпляр" suffix, so an inspector can find the failing sheet.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза ФайлДокументНДФЛ3НалБаза_1 in НалБаза)
                    {
                        count_7++;
                        // Example: ДоходОбщ 500000 and ДоходОбщНеНал 20000 require ДоходОбщНал
                        // 480000.
                        if(ФайлДокументНДФЛ3НалБаза_1.РасчНалБаза.ДоходОбщНал==ФайлДокументНДФЛ3НалБаза_1.РасчНалБаза.ДоходОбщ-ФайлДокументНДФЛ3НалБаза_1.РасчНалБаза.ДоходОбщНеНал)
                        {
                            AddSuccessResult(result, $"2.7 - экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 010 - строка 020), то занижена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке");
                        }else{ AddErrorResult(result, $"2.7 - экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 010 - строка 020), то занижена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке"); }
                    }
                    //2.8
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза ФайлДокументНДФЛ3НалБаза_2 in НалБаза)
                    {
                        // 2.8 applies the 2.7 equality to each sheet again, under its own rule id.
                        if(ФайлДокументНДФЛ3НалБаза_2.РасчНалБаза.ДоходОбщНал==ФайлДокументНДФЛ3НалБаза_2.РасчНалБаза.ДоходОбщ-ФайлДокументНДФЛ3НалБаза_2.РасчНалБаза.ДоходОбщНеНал)
                        {
                            AddSuccessResult(result, $"2.8- экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 010 - строка 020), то занижена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке");
                        }else{ AddErrorResult(result, $"2.8- экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 010 - строка 020), то занижена сумма дохода, подлежащая налогообложению по соответствующей налоговой ставке"); }
                    }
                    //2.9
                        count_7=0;
                        // count_7 restarts from 0, so 2.9 numbers the sheets from 1 again.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза ФайлДокументНДФЛ3НалБаза_3 in НалБаза)
                    {
                        count_7++;
                        // Deductions plus expenses may reach, but not exceed, the taxable income
                        // of the same sheet. Example: ДоходОбщНал 480000 with СумНалВыч 40000
                        // allows СумРасхУм of up to 440000.
                        if(ФайлДокументНДФЛ3НалБаза_3.РасчНалБаза.ДоходОбщНал>=(ФайлДокументНДФЛ3НалБаза_3.РасчНалБаза.СумНалВыч+ФайлДокументНДФЛ3НалБаза_3.РасчНалБаза.СумРасхУм))
                        {
                            AddSuccessResult(result, $"2.9 - экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 040 + строка 050), то завышена общая сумма налоговых вычетов или общая сумма расходов, принимаемая в уменьшение полученных доходов");
                        }else{ AddErrorResult(result, $"2.9 - экземпляр {count_7}", @"Если строка 030 раздела 2 < раздел 2 (строка 040 + строка 050), то завышена общая сумма налоговых вычетов или общая сумма расходов, принимаемая в уменьшение полученных доходов"); }
                     }
                    //2.10
                    decimal Sum_040=default(decimal);              
                                                             
                    // The common deduction total is rebuilt from zero for 2.10. Only the blocks
                    // present in the return contribute to it.
                    РасчНалБаза_060040050070=default(decimal);
                    // From here on count_7 serves twice. Before it is advanced it is the
                    // zero-based index into ДохОперЦБ, and after that it is the one-based instance
                    // number in the result id.
                    count_7=0;
                    // Starts at −1 so that after the loop it holds the last valid index of
                    // ДохОперЦБ, which is count − 1. It stays −1 when there is no entry, and then
                    // no index is ever read.
                    int count_7_2016=-1;
                    // This is the securities deduction of the sheet being compared: ИнвВыч2191Опер
                    // plus ИнвВыч2193Опер of its paired ДохОперЦБ entry.
                    decimal РасчНалБаза_1390=default(decimal);
                    // Counting by iteration leaves count_7_2016 at the number of entries minus
                    // one. Example: three ДохОперЦБ entries give 2, so sheets at indexes 0–2 find
                    // a partner.
                    if(ДохОперЦБ!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ NO_NDFL3_1_033_00_05_15_01_050inner in ДохОперЦБ)
                            {
                                count_7_2016+=1;
                            }
                        }
                        // Business income adds its professional deduction ВычПрофИт and the
                        // ОбщРасхВыч of every ПрофНалВыч entry.
                        if(ДоходПредпр!=null)
                        {
                            РасчНалБаза_060040050070+=ДоходПредпр.ВычПрофИт;
                            if(ДоходПредпр.ПрофНалВыч!=null)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч NO_NDFL3_1_033_00_05_15_01_053 in ДоходПредпр.ПрофНалВыч)
                                {
                                    РасчНалБаза_060040050070+=NO_NDFL3_1_033_00_05_15_01_053.ОбщРасхВыч;
                                }
                            }
                        }
                        // Four amounts of the new-property calculation are added. Example: 100000,
                        // 20000, 300000 and 50000 raise the common total by 470000.
                        if(ИмущНалВычНов!=null)
                        {
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ВычНАУвед;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ПроцВычНД;
                        }
                        // From the standard and social block, ОбщВычСтандПер and ОбщСНВОтчПерНА
                        // are added when their sub-blocks exist, ВычСтандСоц itself is always
                        // added, and СумИнвВыч219 is added when РасчИнвВыч exists.
                        if(ВычСтандСоц!=null)
                        {
                            if(ВычСтандСоц.РасчВычСтанд!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчВычСтанд.ОбщВычСтандПер;
                            }
                            if(ВычСтандСоц.РасчВычСоц2192!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчВычСоц2192.ОбщСНВОтчПерНА;
                            }
                            РасчНалБаза_060040050070+=ВычСтандСоц.ВычСтандСоц;
                            if(ВычСтандСоц.РасчИнвВыч!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчИнвВыч.СумИнвВыч219;
                            }
                        }
                        // The property-sale block contributes only its total ОбщИмущВыч.
                        if(ИмущНалВычПр!=null)
                        {
                            РасчНалБаза_060040050070+=ИмущНалВычПр.ОбщИмущВыч;;
                        }
                        
                        // Deduction sources other than securities are totalled once for the whole
                        // return above. Only the current sheet's securities deductions are added
                        // per comparison.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_060 in НалБаза)
                        {
                            // РасчНалБаза_1390 is cleared for each sheet, unlike Sum_040, so each
                            // comparison adds only the paired entry's securities deductions.
                            РасчНалБаза_1390=default(decimal);
                            // Sum_040 is not reset per sheet. The n-th result therefore compares
                            // the deductions of sheets 1 to n with the common total.
                            Sum_040+=NO_NDFL3_1_033_00_05_15_01_060.РасчНалБаза.СумНалВыч;
                            // Sheet i is paired with ДохОперЦБ[i] by position. The guard
                            // count_7_2016 >= count_7 stops the lookup once the sheets outnumber
                            // the securities entries, and those extra sheets get 0 for the
                            // securities part.
                            if (count_7_2016>=count_7)
                            {
                                // Example: with three sheets and two ДохОперЦБ entries, sheets 1
                                // and 2 read entries 0 and 1, and sheet 3 adds nothing for
                                // securities.
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].ИнвВыч2191Опер;
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].ИнвВыч2193Опер;
                            }
                            // count_7 advances only after the lookup, so the lookup used the
                            // zero-based index and the result id shows the one-based sheet number.
                            count_7+=1;
                            // Example: with a common total of 200000 and a first sheet whose
                            // СумНалВыч is 210000 and whose paired entry adds 10000, the sheet
                            // passes because 210000 equals 200000 + 10000.
                            if(Sum_040==РасчНалБаза_060040050070+РасчНалБаза_1390)
                            {
                                AddSuccessResult(result, $"2.10 - экземпляр {count_7}", @"Если строка 040 раздела 2 > Приложение 3 (строка 060 + строка 150) + Приложение 7 (строка 120 + строка 130 + строка 150 + строка 160) + строка 160 Приложения 6 + Приложение 5 (строка 070 + строка 181 + строка 200 + строка 210) + строка 160 Приложения 6 + Приложение 8 (строка 060 + строка 070), то завышена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                            }else{ AddErrorResult(result, $"2.10 - экземпляр {count_7}", @"Если строка 040 раздела 2 > Приложение 3 (строка 060 + строка 150) + Приложение 7 (строка 120 + строка 130 + строка 150 + строка 160) + строка 160 Приложения 6 + Приложение 5 (строка 070 + строка 181 + строка 200 + строка 210) + строка 160 Приложения 6 + Приложение 8 (строка 060 + строка 070), то завышена общая сумма налоговых вычетов, уменьшающих налоговую базу"); }
                        }
                    //2.11
                    Sum_040=default(decimal);
                    // 2.11 rebuilds the 2.10 totals from zero, using the same sources and the same
                    // comparison.
                    РасчНалБаза_060040050070=default(decimal);
                    count_7=0;
                    count_7_2016=-1;
                    РасчНалБаза_1390=default(decimal);
                     if(ДохОперЦБ!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ NO_NDFL3_1_033_00_05_15_01_030inner in ДохОперЦБ)
                            {
                                count_7_2016+=1;
                            }
                        }
                        if(ДоходПредпр!=null)
                        {
                            РасчНалБаза_060040050070+=ДоходПредпр.ВычПрофИт;
                            if(ДоходПредпр.ПрофНалВыч!=null)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч NO_NDFL3_1_033_00_05_15_01_063 in ДоходПредпр.ПрофНалВыч)
                                {
                                    РасчНалБаза_060040050070+=NO_NDFL3_1_033_00_05_15_01_063.ОбщРасхВыч;
                                }
                            }
                        }
                        if(ИмущНалВычНов!=null)
                        {
                            // Here РасчИмущВыч is checked before its four amounts are added, and
                            // the amounts are the same ones that 2.10 adds.
                            if(ИмущНалВычНов.РасчИмущВыч!=null)
                            {
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ВычНАУвед;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД;
                            РасчНалБаза_060040050070+=ИмущНалВычНов.РасчИмущВыч.ПроцВычНД;
                            }
                        }
                        if(ВычСтандСоц!=null)
                        {
                            if(ВычСтандСоц.РасчВычСтанд!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчВычСтанд.ОбщВычСтандПер;
                            }
                            if(ВычСтандСоц.РасчВычСоц2192!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчВычСоц2192.ОбщСНВОтчПерНА;
                            }
                            РасчНалБаза_060040050070+=ВычСтандСоц.ВычСтандСоц;
                            if(ВычСтандСоц.РасчИнвВыч!=null)
                            {
                                РасчНалБаза_060040050070+=ВычСтандСоц.РасчИнвВыч.СумИнвВыч219;
                            }
                        }
                        if(ИмущНалВычПр!=null)
                        {
                            РасчНалБаза_060040050070+=ИмущНалВычПр.ОбщИмущВыч;;
                        }
                        
                        // This is the same per-sheet loop as 2.10. Sum_040 grows across the
                        // sheets, and only the securities part is taken per sheet.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_065 in НалБаза)
                        {
                            РасчНалБаза_1390=default(decimal);
                            Sum_040+=NO_NDFL3_1_033_00_05_15_01_065.РасчНалБаза.СумНалВыч;
                            if (count_7_2016>=count_7)
                            {
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].ИнвВыч2191Опер;
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].ИнвВыч2193Опер;
                            }
                            count_7+=1;
                            if(Sum_040==РасчНалБаза_060040050070+РасчНалБаза_1390)
                            {
                                AddSuccessResult(result, $"2.11 - экземпляр {count_7}", @"Если строка 040 раздела 2 < Приложение 3 (строка 060 + строка 150) + Приложение 7 (строка 120 + строка 130 + строка 150 + строка 160) + строка 160 Приложения 6 + Приложение 5 (строка 070 + строка 181 + строка 200 + строка 210) + строка 160 Приложения 6 + Приложение 8 (строка 060 + строка 070), то занижена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                            }else{ AddErrorResult(result, $"2.11 - экземпляр {count_7}", @"Если строка 040 раздела 2 < Приложение 3 (строка 060 + строка 150) + Приложение 7 (строка 120 + строка 130 + строка 150 + строка 160) + строка 160 Приложения 6 + Приложение 5 (строка 070 + строка 181 + строка 200 + строка 210) + строка 160 Приложения 6 + Приложение 8 (строка 060 + строка 070), то занижена общая сумма налоговых вычетов, уменьшающих налоговую базу"); }
                        }
                    //2.12
                    count_7=0;
                        // 2.12 runs only when the title-page Статус code is 2. Any other code
                        // yields a single not-executed "2.12". Among the sheets, only those with
                        // Ставка 13 are tested, and they must show a СумНалВыч of 0. Other sheets
                        // are recorded as not executed per instance.
                        if(Convert.ToInt32(doc.Документ.СвНП.НПФЛ3.Статус)==2)
                        {
                        // count_7 counts every sheet, tested or not, so the instance numbers match
                        // the sheet positions even when not-executed entries are in between.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_064 in НалБаза)
                        {
                            count_7++;
                            if( Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_064.Ставка)==13)
                            { 
                                // СумНалВыч is compared with the literal 0, so any non-zero
                                // deduction on a 13% sheet fails 2.12, including a negative one.
                                if(NO_NDFL3_1_033_00_05_15_01_064.РасчНалБаза.СумНалВыч==0)
                                {
                                    AddSuccessResult(result, $"2.12 - экземляр {count_7}", @"Если строка 040 раздела 2 > 0 при строке 001 раздела 2 = 13 и Стр. ""Статус налогоплательщика"" Титульного листа формы 3НДФЛ = 2, то завышена общая сумма налоговых вычетов, уменьшающих налоговую базу");
                                }else{ AddErrorResult(result, $"2.12 - экземляр {count_7}", @"Если строка 040 раздела 2 > 0 при строке 001 раздела 2 = 13 и Стр. ""Статус налогоплательщика"" Титульного листа формы 3НДФЛ = 2, то завышена общая сумма налоговых вычетов, уменьшающих налоговую базу"); }
                            }else{ AddNotExecuteResult(result, $"2.12 - экземляр {count_7}");}
                        }
                        }
                        else{ AddNotExecuteResult(result, "2.12");}
                    //2.13 
                    count_7=0;
                    // 2.13–2.14 require ДохОперЦБ. Sheets are paired with its entries by position,
                    // as in 2.10, and sheets beyond the last entry expect 0.
                    if(ДохОперЦБ!=null)
                    {
                        // count_7_2016 is recounted from −1, so 2.13 does not rely on the value
                        // left by the earlier checks.
                        count_7_2016=-1;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ ФайлДокументНДФЛ3ДохОперЦБ_1 in ДохОперЦБ)
                        {
                            count_7_2016+=1;
                        }
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_066_1 in НалБаза)
                        {
                            РасчНалБаза_1390=default(decimal);
                            // The expected amount is built only when the paired entry has УчетУбыт
                            // rows. It is then РасхУмДохОпер plus every УбытУмДохОпер. Otherwise
                            // it stays 0, and СумРасхУм must be 0 to pass. Example: РасхУмДохОпер
                            // 80000 with loss rows of 15000 and 5000 expects 100000.
                            if(count_7_2016>=count_7&&ДохОперЦБ[count_7].УчетУбыт!=null)
                            {
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].РасхУмДохОпер;
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБУчетУбыт ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_1 in ДохОперЦБ[count_7].УчетУбыт)
                                {
                                    РасчНалБаза_1390+=ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_1.УбытУмДохОпер;
                                }
                            }
                            // count_7 advances before the comparison, so the result id carries the
                            // one-based number of the sheet just tested.
                            count_7+=1;
                            if(NO_NDFL3_1_033_00_05_15_01_066_1.РасчНалБаза.СумРасхУм==РасчНалБаза_1390)
                            { AddSuccessResult(result, $"2.13 - экземпляр {count_7}", @"Если строка 050 раздела 2 > Приложение 8 (строка 040 + строка 052), то завышена общая сумма расходов, принимаемая в уменьшение полученных доходов"); }
                            else{ AddErrorResult(result, $"2.13 - экземпляр {count_7}", @"Если строка 050 раздела 2 > Приложение 8 (строка 040 + строка 052), то завышена общая сумма расходов, принимаемая в уменьшение полученных доходов"); }
                        }
                    }else{ AddNotExecuteResult(result, "2.13");}
                    // 2.14
                    count_7=0;
                    // 2.14 repeats the pairing, the recount and the equality of 2.13 under the
                    // opposite-direction rule text, so the two share an outcome per sheet.
                    if(ДохОперЦБ!=null)
                    {
                        count_7_2016=-1;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ ФайлДокументНДФЛ3ДохОперЦБ_2 in ДохОперЦБ)
                        {
                            count_7_2016+=1;
                        }
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_067_1 in НалБаза)
                        {
                            РасчНалБаза_1390=default(decimal);
                            if(count_7_2016>=count_7 && ДохОперЦБ[count_7].УчетУбыт!=null)
                            {
                                РасчНалБаза_1390+=ДохОперЦБ[count_7].РасхУмДохОпер;
                                 foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБУчетУбыт ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_2 in ДохОперЦБ[count_7].УчетУбыт)
                                {
                                    РасчНалБаза_1390+=ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_2.УбытУмДохОпер;
                                }
                            }
                            count_7+=1;
                            if(NO_NDFL3_1_033_00_05_15_01_067_1.РасчНалБаза.СумРасхУм==РасчНалБаза_1390)
                            { AddSuccessResult(result, $"2.14 - экземпляр {count_7}", @"Если строка 050 раздела 2< Приложение 8 (строка 040 + строка 052), то занижена общая сумма расходов, принимаемая в уменьшение полученных доходов"); }
                            else{ AddErrorResult(result, $"2.14 - экземпляр {count_7}", @"Если строка 050 раздела 2< Приложение 8 (строка 040 + строка 052), то занижена общая сумма расходов, принимаемая в уменьшение полученных доходов"); }
                        }
                    }else{ AddNotExecuteResult(result, "2.14");}
                    //2.15
                    РасчНалБаза_70400107010640=default(decimal);
                    count_7=0;
                    // 2.15 needs ДоходИстИно. The code-21 total is taken over all foreign rows.
                    // Every sheet coded 2 is compared with that whole total, and sheets with other
                    // codes are recorded as not executed.
                    if(ДоходИстИно!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_068 in ДоходИстИно)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_068_1 in NO_NDFL3_1_033_00_05_15_01_068.РасчДохНалИно)
                            {
                                if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_068_1.КодВидДох)==21)
                                {
                                    РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_068_1.ДоходИноРуб;
                                }
                            }
                        }
                        // Every sheet coded 2 is compared with the whole code-21 total, not with a
                        // share of it. Example: code-21 rows of 30000 and 20000 require
                        // СумДохДивКИК 50000 on each such sheet.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_068_2 in НалБаза)
                        {
                            count_7+=1;
                            if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_068_2.ВидДоход)==2)
                            {
                                if(NO_NDFL3_1_033_00_05_15_01_068_2.РасчНалБаза.СумДохДивКИК==РасчНалБаза_70400107010640)
                                {
                                    AddSuccessResult(result, $"2.15 - экземпляр {count_7}", @"Если строка 051 раздела 2 (при выполнении условия: строка 002 раздела 2 = 2) < сумме всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 21), то занижена общая сумма доходов в виде прибыли иностранных компаний");
                                }else{ AddErrorResult(result, $"2.15 - экземпляр {count_7}", @"Если строка 051 раздела 2 (при выполнении условия: строка 002 раздела 2 = 2) < сумме всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 21), то занижена общая сумма доходов в виде прибыли иностранных компаний");  }
                            }else{ AddNotExecuteResult(result, $"2.15 - экземпляр {count_7}"); }
                        }
                    }
                    else{ AddNotExecuteResult(result, "2.15"); }
                    //2.16
                    РасчНалБаза_70400107010640=default(decimal);
                    count_7=0;
                    // 2.16 also runs without ДоходИстИно, and the expected code-21 total is then
                    // 0.
                    if(ДоходИстИно!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070 in ДоходИстИно)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_1 in NO_NDFL3_1_033_00_05_15_01_070.РасчДохНалИно)
                            {
                                if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_070_1.КодВидДох)==21)
                                {
                                    РасчНалБаза_70400107010640+=NO_NDFL3_1_033_00_05_15_01_070_1.ДоходИноРуб;
                                }
                            }
                        }
                    }
                        // Sheets not coded 2 are recorded as not executed, as in 2.15. When no
                        // foreign sources exist, a sheet coded 2 passes only with СумДохДивКИК 0.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_2 in НалБаза)
                        {
                            count_7+=1;
                            if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_070_2.ВидДоход)==2)
                            {
                                if(NO_NDFL3_1_033_00_05_15_01_070_2.РасчНалБаза.СумДохДивКИК==РасчНалБаза_70400107010640)
                                {
                                    AddSuccessResult(result, $"2.16 - экземпляр {count_7}", @"Если строка 051 раздела 2 (при выполнении условия: строка 002 раздела 2 = 2) > сумме всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 21), то завышена общая сумма доходов в виде прибыли иностранных компаний");
                                }else{ AddErrorResult(result, $"2.16 - экземпляр {count_7}", @"Если строка 051 раздела 2 (при выполнении условия: строка 002 раздела 2 = 2) > сумме всех строк 070 Приложения 2 (при выполнении условия: строка 031 Приложения 2 = 21), то завышена общая сумма доходов в виде прибыли иностранных компаний"); }
                            }else{ AddNotExecuteResult(result, $"2.16 - экземпляр {count_7}"); }
                        }
                    //2.17
                     decimal РасчНалБаза_060=default(decimal);
                    count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_3 in НалБаза)
                        {
                            count_7+=1;
                            // The computed base is cleared per sheet, so no sheet inherits another
                            // sheet's total.
                            РасчНалБаза_070080090100110120130140150160=default(decimal);
                            // Sheets with a negative НалБаза are recorded as not executed for this
                            // check.
                            РасчНалБаза_060=NO_NDFL3_1_033_00_05_15_01_070_3.РасчНалБаза.НалБаза;
                            if(РасчНалБаза_060>=0)
                            {
                                // Example: ДоходОбщНал 480000 + СумДохДивКИК 0 − СумНалВыч 40000 −
                                // СумРасхУм 10000 gives 430000, which НалБаза must equal.
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_070_3.РасчНалБаза.ДоходОбщНал;
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_070_3.РасчНалБаза.СумДохДивКИК;
                                РасчНалБаза_070080090100110120130140150160-=NO_NDFL3_1_033_00_05_15_01_070_3.РасчНалБаза.СумНалВыч;
                                РасчНалБаза_070080090100110120130140150160-=NO_NDFL3_1_033_00_05_15_01_070_3.РасчНалБаза.СумРасхУм;
                                if(РасчНалБаза_060==РасчНалБаза_070080090100110120130140150160)
                                {
                                    AddSuccessResult(result, $"2.17 - экземпляр{count_7}", @"Если строка 060 раздела 2 < раздел 2 (строка 030 + строка 051 - строка 040 - строка 050) при условии, что строка 060 раздела 2 >, = 0, то занижена налоговая база");
                                }else{ AddErrorResult(result, $"2.17 - экземпляр{count_7}", @"Если строка 060 раздела 2 < раздел 2 (строка 030 + строка 051 - строка 040 - строка 050) при условии, что строка 060 раздела 2 >, = 0, то занижена налоговая база"); }
                            }else{ AddNotExecuteResult(result, $"2.17 - экземпляр{count_7}"); }
                        }
                    //2.18
                    РасчНалБаза_060=default(decimal);
                    // 2.18 repeats the per-sheet computation, the non-negative guard and the
                    // equality of 2.17.
                    count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_4 in НалБаза)
                        {
                            count_7+=1;
                            РасчНалБаза_070080090100110120130140150160=default(decimal);
                            РасчНалБаза_060=NO_NDFL3_1_033_00_05_15_01_070_4.РасчНалБаза.НалБаза;
                            if(РасчНалБаза_060>=0)
                            {
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_070_4.РасчНалБаза.ДоходОбщНал;
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_070_4.РасчНалБаза.СумДохДивКИК;
                                РасчНалБаза_070080090100110120130140150160-=NO_NDFL3_1_033_00_05_15_01_070_4.РасчНалБаза.СумНалВыч;
                                РасчНалБаза_070080090100110120130140150160-=NO_NDFL3_1_033_00_05_15_01_070_4.РасчНалБаза.СумРасхУм;
                                if(РасчНалБаза_060==РасчНалБаза_070080090100110120130140150160)
                                {
                                    AddSuccessResult(result, $"2.18 - экземпляр{count_7}", @"Если строка 060 раздела 2 > раздел 2 (строка 030 + строка 051 - строка 040 - строка 050) при условии, что строка 060 раздела 2 >, = 0, то завышена налоговая база");
                                }else{ AddErrorResult(result, $"2.18 - экземпляр{count_7}", @"Если строка 060 раздела 2 > раздел 2 (строка 030 + строка 051 - строка 040 - строка 050) при условии, что строка 060 раздела 2 >, = 0, то завышена налоговая база"); }
                            }else{ AddNotExecuteResult(result, $"2.18 - экземпляр{count_7}"); }
                        }
                    //2.19 
                    count_7=0;           
                        
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_5 in НалБаза)
                        {
                            count_7+=1;
                            // Ставка is a percentage. Math.Round on a decimal rounds to a whole
                            // number with ties going to the even neighbour. Example: Ставка 13
                            // with НалБаза 430000 gives 55900. НалБаза 1050 gives 136.5, which
                            // rounds to 136, not 137.
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_5.РасчНалПУ.Исчисл)==Math.Round(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_5.Ставка)/100*NO_NDFL3_1_033_00_05_15_01_070_5.РасчНалБаза.НалБаза))
                            {
                                AddSuccessResult(result, $"2.19 - экземпляр {count_7}", @"Если строка 070 раздела 2 < раздел 2 (строка 060 * строка 001) (с учетом округления), то занижена общая сумма налога, исчисленная к уплате");
                            }else{ AddErrorResult(result, $"2.19 - экземпляр {count_7}", @"Если строка 070 раздела 2 < раздел 2 (строка 060 * строка 001) (с учетом округления), то занижена общая сумма налога, исчисленная к уплате"); }
                        }
                    //2.20
                    count_7=0;           
                        
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_6 in НалБаза)
                        {
                            count_7+=1;
                            // 2.20 repeats the equality and rounding of 2.19.
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_6.РасчНалПУ.Исчисл)==Math.Round(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_6.Ставка)/100*NO_NDFL3_1_033_00_05_15_01_070_6.РасчНалБаза.НалБаза))
                            {
                                AddSuccessResult(result, $"2.20 - экземпляр {count_7}", @"Если строка 070 раздела 2 > раздел 2 (строка 060 * строка 001) (с учетом округления), то завышена общая сумма налога, исчисленная к уплате");
                            }else{ AddErrorResult(result, $"2.20 - экземпляр {count_7}", @"Если строка 070 раздела 2 > раздел 2 (строка 060 * строка 001) (с учетом округления), то завышена общая сумма налога, исчисленная к уплате"); }
                        }
                    //2.21
                      decimal Sum2_21=default(decimal);
                        РасчНалБаза_070080090100110120130140150160=default(decimal);
                        count_7=0;
                        // Without Russian-source rows, 2.21 yields one not-executed entry rather
                        // than one entry per sheet.
                        if(ДоходИст!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстРФ NO_NDFL3_1_033_00_05_15_01_070_7 in ДоходИст)
                            {
                                // This sums НалУдерж over every Russian-source row. Each sheet's
                                // УдержОбщ is compared with that single total.
                                Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_7.НалУдерж);
                            }

                            // Example: rows withholding 25000 and 15000 give 40000, and every
                            // sheet, whatever its rate, must show УдержОбщ 40000.
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_7_1 in НалБаза)
                            {
                                count_7+=1;
                                if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_7_1.РасчНалПУ.УдержОбщ)==Sum2_21)
                                {
                                    AddSuccessResult(result, $"2.21 - экземпляр {count_7}", @"Если строка 080 раздела 2 <, > суммы всех строк 080 Приложения 1, то занижена/завышена общая сумма налога, удержанного у источника выплаты");
                                }else{ AddErrorResult(result, $"2.21 - экземпляр {count_7}", @"Если строка 080 раздела 2 <, > суммы всех строк 080 Приложения 1, то занижена/завышена общая сумма налога, удержанного у источника выплаты");}
                            }
                        }
                        else{ AddNotExecuteResult(result, "2.21");}
                        //2.22
                        decimal Sum2_22=default(decimal);
                         count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_8 in НалБаза)
                        {
                            count_7+=1;
                            decimal Ставка2_22=default(decimal);
                            Ставка2_22=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_8.Ставка);
                            // УдержОбщМВ is read for every sheet, but only sheets at the 35 rate
                            // are judged. For the others only the not-executed entry is added.
                            Sum2_22=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_8.РасчНалПУ.УдержОбщМВ);
                            // Only sheets at Ставка 35 are tested, and their УдержОбщМВ must be 0.
                            // Sheets at other rates are recorded as not executed.
                            if(Ставка2_22==35)
                            {
                                if(Sum2_22==0)
                                {
                                    AddSuccessResult(result, $"2.22 - экземпляр {count_7}", @"Если 090 раздела 2 > 0 при строке 001 раздела 2 35, то завышена общая сумма налога, удержанного в отношении доходов в виде материальной выгоды");
                                }else{ AddErrorResult(result, $"2.22 - экземпляр {count_7}", @"Если 090 раздела 2 > 0 при строке 001 раздела 2 35, то завышена общая сумма налога, удержанного в отношении доходов в виде материальной выгоды"); }
                            }
                            else{ AddNotExecuteResult(result, $"2.22 - экземпляр {count_7}");}
                        }
                    //2.23
                    count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_9 in НалБаза)
                    {
                        count_7+=1;
                        // Equality passes: the trade levy credit may reach, but not exceed, the
                        // computed tax.
                        if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_9.РасчНалПУ.ТСУплПерЗач)<=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_9.РасчНалПУ.Исчисл))
                        {
                            AddSuccessResult(result, $"2.23 - экземпляр {count_7}", @"Если строка 100 раздела 2 > строка 070 раздела 2, то завышена сумма торгового сбора, уплаченная в налоговом периоде, подлежащая зачету");
                        }else{ AddErrorResult(result, $"2.23 - экземпляр {count_7}", @"Если строка 100 раздела 2 > строка 070 раздела 2, то завышена сумма торгового сбора, уплаченная в налоговом периоде, подлежащая зачету"); }
                    }
                    //2.24
                    if(ДоходПредпр!=null)
                    {
                        // Without the business income block, 2.24 yields one not-executed entry
                        // instead of one per sheet.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_10 in НалБаза)
                        {
                            count_7+=1;
                            // Each sheet's УплАвФакт is compared with the single appendix total
                            // УплФактАвИт. 2.24 and 2.25 share this equality.
                            if(Convert.ToDecimal( NO_NDFL3_1_033_00_05_15_01_070_10.РасчНалПУ.УплАвФакт)==Convert.ToDecimal(ДоходПредпр.УплФактАвИт))
                            {
                                 AddSuccessResult(result, $"2.24 - экземпляр {count_7}", @"Если строка 110 раздела 2 > строки 070 Приложения 3, то завышена сумма фактически уплаченных платежей");
                            }else{ AddErrorResult(result, $"2.24 - экземпляр {count_7}", @"Если строка 110 раздела 2 > строки 070 Приложения 3, то завышена сумма фактически уплаченных платежей"); }
                        }
                    }else{AddNotExecuteResult(result, $"2.24"); }
                    //2.25 
                    if(ДоходПредпр!=null)
                    {
                        // 2.25 repeats the per-sheet equality of 2.24 against the same
                        // УплФактАвИт.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_11 in НалБаза)
                        {
                            count_7+=1;
                            if(Convert.ToDecimal( NO_NDFL3_1_033_00_05_15_01_070_11.РасчНалПУ.УплАвФакт)==Convert.ToDecimal(ДоходПредпр.УплФактАвИт))
                            {
                                 AddSuccessResult(result, $"2.25 - экземпляр {count_7}", @"Если строка 110 раздела 2 < строки 070 Приложения 3, то занижена сумма фактически уплаченных платежей");
                            }else{ AddErrorResult(result, $"2.25 - экземпляр {count_7}", @"Если строка 110 раздела 2 < строки 070 Приложения 3, то занижена сумма фактически уплаченных платежей"); }
                        }
                    }else{AddNotExecuteResult(result, $"2.25"); }
                    //2.26 
                    if(ДоходИстИно!=null)
                    {
                        // This is the expected foreign tax credit of the sheet being compared. It
                        // is cleared per sheet and summed from the paired source's rows.
                        decimal RasИстИно=default(decimal);
                        count_7=0;
                        // Counting the foreign sources gives the last valid index, or −1 when the
                        // list is empty, which limits the position pairing below.
                        count_7_2016=-1;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_12 in ДоходИстИно)
                        {
                            count_7_2016+=1;
                        }
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_12_1 in НалБаза)
                        {
                            RasИстИно=default(decimal);
                            // Sheet i is paired with the foreign source ДоходИстИно[i] by
                            // position. It is tested only if that entry exists and both the sheet
                            // and the source carry Ставка 13. The expected credit is the sum of
                            // НалогЗачРФОбщ over that source's rows.
                            if(count_7_2016>=count_7 && Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_12_1.Ставка)==13&& Convert.ToDecimal(ДоходИстИно[count_7].Ставка)==13)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_12_2 in ДоходИстИно[count_7].РасчДохНалИно)
                                {
                                    RasИстИно+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_12_2.НалогЗачРФОбщ);
                                }
                                // count_7 advances in both branches, so it stays equal to the
                                // sheet position and keeps indexing the matching foreign source on
                                // the next pass.
                                count_7+=1;
                                // Example: a 13% sheet paired with a 13% source whose rows credit
                                // 1300 and 700 must show УплИнПодлЗач 2000.
                                if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_12_1.РасчНалПУ.УплИнПодлЗач)==RasИстИно)
                                {
                                    AddSuccessResult(result, $"2.26 - экземпляр {count_7}", @"Если строка 130 раздела 2 по ставке 13% > суммы строк 130 Приложения 2 по ставке 13%, то завышена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)");
                                }else{ AddErrorResult(result, $"2.26 - экземпляр {count_7}", @"Если строка 130 раздела 2 по ставке 13% > суммы строк 130 Приложения 2 по ставке 13%, то завышена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)"); }
                            }
                            else{ count_7+=1; AddNotExecuteResult(result, $"2.26 - экземпляр {count_7}");}
                        }
                    }
                    else{AddNotExecuteResult(result, $"2.26");}
                    //2.27
                    if(ДоходИстИно!=null)
                    {
                        decimal RasИстИно=default(decimal);
                        count_7=0;
                        count_7_2016=-1;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_13 in ДоходИстИно)
                        {
                            count_7_2016+=1;
                        }
                        // 2.27 pairs sheets and sources and sums the credits exactly as 2.26 does,
                        // so the two share an outcome per sheet.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_13_1 in НалБаза)
                        {
                            RasИстИно=default(decimal);
                            if(count_7_2016>=count_7 && Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_13_1.Ставка)==13&& Convert.ToDecimal(ДоходИстИно[count_7].Ставка)==13)
                            {
                                foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_13_2 in ДоходИстИно[count_7].РасчДохНалИно)
                                {
                                    RasИстИно+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_13_2.НалогЗачРФОбщ);
                                }
                                count_7+=1;
                                if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_13_1.РасчНалПУ.УплИнПодлЗач)==RasИстИно)
                                {
                                    AddSuccessResult(result, $"2.27 - экземпляр {count_7}", @"Если строка 130 раздела 2 по ставке 13% < суммы строк 130 Приложения 2 по ставке 13%, то занижена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)");
                                }else{ AddErrorResult(result, $"2.27 - экземпляр {count_7}", @"Если строка 130 раздела 2 по ставке 13% < суммы строк 130 Приложения 2 по ставке 13%, то занижена сумма налога, уплаченная в иностранных государствах, подлежащая зачету в РФ (при условии расхождения свыше 2 руб.)"); }
                            }
                            else{ count_7+=1; AddNotExecuteResult(result, $"2.27 - экземпляр {count_7}");}
                        }
                    }
                    else{AddNotExecuteResult(result, $"2.27");}
                    //2.28
                    decimal Sum2_28_1=default(decimal);
                    // Sum2_28_1 holds the declared ПодлУпл of the current sheet. Sum2_21 holds the
                    // amount computed from that sheet's other fields.
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_14 in НалБаза)
                    {
                            count_7+=1;
                            Sum2_21=default(decimal);
                            // Sum2_21 is reused as scratch here and is cleared for each sheet
                            // before the subtraction starts.
                            Sum2_28_1=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.ПодлУпл);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.Исчисл);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.УдержОбщ);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.УдержОбщМВ);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.ТСУплПерЗач);
                            // The expected ПодлУпл is Исчисл minus the eight credited amounts.
                            // Example: Исчисл 55900, УдержОбщ 40000 and УплАвФакт 10000, with
                            // zeros elsewhere, give 5900.
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.УплАвФакт);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.ОбщАвУплЗач2271);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.УплИнПодлЗач);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_14.РасчНалПУ.УплПатентЗач);
                            // Sheets with ПодлУпл of 0 or less are recorded as not executed.
                            if(Sum2_28_1>0)
                            {
                                if(Sum2_28_1==Sum2_21)
                                {
                                    AddSuccessResult(result, $"2.28 - экземпляр {count_7}", @"Если строка 150 раздела 2 < раздел 2 (строка 070 - строка 080 - строка 090 - строка 100 - строка 110 - строка 120 - строка 130 - строка 140) при условии, что строка 150 раздела 2 > 0, то занижена сумма налога, подлежащая уплате (доплате) в бюджет");
                                }else{ AddErrorResult(result, $"2.28 - экземпляр {count_7}", @"Если строка 150 раздела 2 < раздел 2 (строка 070 - строка 080 - строка 090 - строка 100 - строка 110 - строка 120 - строка 130 - строка 140) при условии, что строка 150 раздела 2 > 0, то занижена сумма налога, подлежащая уплате (доплате) в бюджет"); }
                            }
                            else{ AddNotExecuteResult(result, $"2.28 - экземпляр {count_7}");}
                        }
                    //2.29
                    Sum2_28_1=default(decimal);
                    // 2.29 repeats the computation, the positive guard and the equality of 2.28.
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_15 in НалБаза)
                    {
                            count_7+=1;
                            Sum2_21=default(decimal);
                            Sum2_28_1=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.ПодлУпл);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.Исчисл);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.УдержОбщ);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.УдержОбщМВ);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.ТСУплПерЗач);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.УплАвФакт);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.ОбщАвУплЗач2271);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.УплИнПодлЗач);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_15.РасчНалПУ.УплПатентЗач);
                            if(Sum2_28_1>0)
                            {
                                if(Sum2_28_1==Sum2_21)
                                {
                                    AddSuccessResult(result, $"2.29 - экземпляр {count_7}", @"Если строка 150 раздела 2 > раздел 2 (строка 070 - строка 080 - строка 090 - строка 100 - строка 110 - строка 120 - строка 130 - строка 140) при условии, что строка 150 раздела 2 > 0, то завышена сумма налога, подлежащая уплате (доплате) в бюджет");
                                }else{ AddErrorResult(result, $"2.29 - экземпляр {count_7}", @"Если строка 150 раздела 2 > раздел 2 (строка 070 - строка 080 - строка 090 - строка 100 - строка 110 - строка 120 - строка 130 - строка 140) при условии, что строка 150 раздела 2 > 0, то завышена сумма налога, подлежащая уплате (доплате) в бюджет"); }
                            }
                            else{ AddNotExecuteResult(result, $"2.29 - экземпляр {count_7}");}
                        }
                    //2.30
                    decimal Sum2_27_1=default(decimal);
                    // Sum2_27_1 is the declared refund and Sum2_27_2 is the cap made of withheld
                    // and paid amounts. Sum2_21 again holds the computed refund.
                    decimal Sum2_27_2=default(decimal);
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_16 in НалБаза)
                    {
                            count_7+=1;
                            Sum2_21=default(decimal);
                            // Both the computed refund and the cap are cleared per sheet before
                            // they are summed.
                            Sum2_27_2=default(decimal);
                            Sum2_27_1=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.ПодлВозв);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УдержОбщ);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УдержОбщМВ);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.ТСУплПерЗач);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УплАвФакт);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.ОбщАвУплЗач2271);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УплИнПодлЗач);
                            // The expected ПодлВозв is УдержОбщ + УдержОбщМВ + ТСУплПерЗач +
                            // УплАвФакт + ОбщАвУплЗач2271 + УплИнПодлЗач − Исчисл. УплПатентЗач is
                            // not part of this sum, unlike in 2.28.
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.Исчисл);
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УдержОбщ));
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УдержОбщМВ));
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_16.РасчНалПУ.УплАвФакт));
                            // The check runs only when ПодлВозв is positive and strictly below
                            // УдержОбщ + УдержОбщМВ + УплАвФакт. Example: УдержОбщ 60000 and
                            // Исчисл 55900, with zeros elsewhere, expect 4100, which is also below
                            // the 60000 cap.
                            if(Sum2_27_1>0 && Sum2_27_1<Sum2_27_2)
                            {
                                if(Sum2_27_1==Sum2_21)
                                {
                                    AddSuccessResult(result, $"2.30 - экземпляр {count_7}", @"Если строка 160 раздела 2 > раздел 2 (строка 080 + строка 090 + строка 100 + строка 110 + строка 120 + строка 130 - строка 070) при условии, что строка 160 раздела 2 > 0 и строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 110), то завышена сумма налога, подлежащая возврату из бюджета");
                                }else{ AddErrorResult(result, $"2.30 - экземпляр {count_7}", @"Если строка 160 раздела 2 > раздел 2 (строка 080 + строка 090 + строка 100 + строка 110 + строка 120 + строка 130 - строка 070) при условии, что строка 160 раздела 2 > 0 и строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 110), то завышена сумма налога, подлежащая возврату из бюджета");  }
                            }
                            else{ AddNotExecuteResult(result, $"2.30 - экземпляр {count_7}");}
                        }
                    // 2.31
                    Sum2_27_1=default(decimal);
                    // 2.31 repeats the per-sheet computation, the cap guard and the equality of
                    // 2.30.
                    Sum2_27_2=default(decimal);
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_17 in НалБаза)
                    {
                            count_7+=1;
                            Sum2_21=default(decimal);
                            Sum2_27_2=default(decimal);
                            Sum2_27_1=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.ПодлВозв);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УдержОбщ);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УдержОбщМВ);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.ТСУплПерЗач);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УплАвФакт);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.ОбщАвУплЗач2271);
                            Sum2_21+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УплИнПодлЗач);
                            Sum2_21-=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.Исчисл);
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УдержОбщ));
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УдержОбщМВ));
                            Sum2_27_2+=(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_17.РасчНалПУ.УплАвФакт));
                            if(Sum2_27_1>0 && Sum2_27_1<Sum2_27_2)
                            {
                                if(Sum2_27_1==Sum2_21)
                                {
                                    AddSuccessResult(result, $"2.31 - экземпляр {count_7}", @"Если строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 100 + строка 110 + строка 120 + строка 130 - строка 070) при условии, что строка 160 раздела 2 > 0 и строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 110), то занижена сумма налога, подлежащая возврату из бюджета");
                                }else{ AddErrorResult(result, $"2.31 - экземпляр {count_7}", @"Если строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 100 + строка 110 + строка 120 + строка 130 - строка 070) при условии, что строка 160 раздела 2 > 0 и строка 160 раздела 2 < раздел 2 (строка 080 + строка 090 + строка 110), то занижена сумма налога, подлежащая возврату из бюджета");  }
                            }
                            else{ AddNotExecuteResult(result, $"2.31 - экземпляр {count_7}");}
                        }
                    //2.32
                     РасчНалБаза_070080090100110120130140150160=default(decimal);
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_070_18 in НалБаза)
                        {
                            count_7+=1;
                            // The cap is cleared per sheet, so each comparison uses only that
                            // sheet's withheld and paid amounts.
                            РасчНалБаза_070080090100110120130140150160=default(decimal);
                            РасчНалБаза_070080090100110120130140150160+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_18.РасчНалПУ.УдержОбщ);
                            РасчНалБаза_070080090100110120130140150160+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_18.РасчНалПУ.УдержОбщМВ);
                            РасчНалБаза_070080090100110120130140150160+=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_18.РасчНалПУ.УплАвФакт);
                            // Unlike 2.30, this runs for every sheet, and a ПодлВозв equal to the
                            // cap passes. Example: 60000 withheld in total allows a refund of up
                            // to 60000.
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_18.РасчНалПУ.ПодлВозв)<=РасчНалБаза_070080090100110120130140150160)
                            {
                                AddSuccessResult(result, $"2.32 - экземпляр {count_7}", @"Если строка 160 раздела 2 > раздел 2 (строка 080 + строка 090 + строка 110), то завышена сумма налога, подлежащая возврату из бюджета");
                            }else{ AddErrorResult(result, $"2.32 - экземпляр {count_7}", @"Если строка 160 раздела 2 > раздел 2 (строка 080 + строка 090 + строка 110), то завышена сумма налога, подлежащая возврату из бюджета"); }
                        }
                    #endregion
                }
                else{ AddNotExecuteResult(result, "2.1 - 2.32"); }

                #region  4.1, 4.2, 4.3, 4.4, 4.5, 4.6, 4.7, 4.8, 4.9
                // Section 4 checks run once per income row of each foreign source. The count_7
                // suffix numbers the source, not the row, so several rows of one source share the
                // same result id. A missing ДоходИстИно records one not-executed entry, "4.1 -
                // 4.9".
                if(ДоходИстИно!=null)
                {
                    // count_7 numbers foreign sources from 1 and is reset before each of the nine
                    // checks in this region.
                    count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_19 in ДоходИстИно)
                        {
                            // The counter advances once per source, before its rows are visited,
                            // so every row of that source reports the same instance number.
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_20 in NO_NDFL3_1_033_00_05_15_01_070_19.РасчДохНалИно)
                            {
                                // Rows coded 21 are recorded as not executed. Every other row must
                                // show a ДоходОсв60217 of 0. 4.2 applies the same rule to
                                // ДоходОсв601217.
                                if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_070_20.КодВидДох)!=21)
                                {
                                    // The exempt amount is compared with 0 exactly. On a row not
                                    // coded 21, any non-zero amount fails, including a negative
                                    // one.
                                    if(NO_NDFL3_1_033_00_05_15_01_070_20.ДоходОсв60217==0)
                                    {
                                        AddSuccessResult(result, $"4.1 - экземпляр {count_7}", @"Если строка 071 Приложения 2 > 0 при выполнении условия: строка 031 Приложения 2 <> 21, то завышена сумма дохода в денежной и (или) натуральной формах, полученная при ликвидации иностранной организации (прекращении (ликвидации) иностранной структуры без образования юридического лица), освобождаемая от налогообложения на основании положений пункта 60 статьи 217 НК РФ");
                                    }else{ AddErrorResult(result, $"4.1 - экземпляр {count_7}", @"Если строка 071 Приложения 2 > 0 при выполнении условия: строка 031 Приложения 2 <> 21, то завышена сумма дохода в денежной и (или) натуральной формах, полученная при ликвидации иностранной организации (прекращении (ликвидации) иностранной структуры без образования юридического лица), освобождаемая от налогообложения на основании положений пункта 60 статьи 217 НК РФ"); }
                                }
                                else{ AddNotExecuteResult(result, $"4.1 - экземпляр {count_7}"); }
                            }
                        }

                        // 4.2 walks the sources and rows exactly as 4.1 does, testing
                        // ДоходОсв601217.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_21 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_22 in NO_NDFL3_1_033_00_05_15_01_070_21.РасчДохНалИно)
                            {
                                if(Convert.ToInt32(NO_NDFL3_1_033_00_05_15_01_070_22.КодВидДох)!=21)
                                {
                                    if(NO_NDFL3_1_033_00_05_15_01_070_22.ДоходОсв601217==0)
                                    {
                                        AddSuccessResult(result, $"4.2 - экземпляр {count_7}", @"Если строка 072 Приложения 2 > 0 при выполнении условия: строка 031 Приложения 2 <> 21, то завышена сумма дохода, полученная от контролируемой иностранной компании в результате распределения прибыли этой компании, освобождаемая от налогообложения");
                                    }else{ AddErrorResult(result, $"4.2 - экземпляр {count_7}", @"Если строка 072 Приложения 2 > 0 при выполнении условия: строка 031 Приложения 2 <> 21, то завышена сумма дохода, полученная от контролируемой иностранной компании в результате распределения прибыли этой компании, освобождаемая от налогообложения"); }
                                }
                                else{ AddNotExecuteResult(result, $"4.2 - экземпляр {count_7}");}
                            }
                        }

                        // 4.3 runs on every row with no guard. The tax paid abroad in roubles must
                        // match the product of the currency amount and the exchange rate.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_23 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_24 in NO_NDFL3_1_033_00_05_15_01_070_23.РасчДохНалИно)
                            {
                                // This is an exact decimal product with no rounding. НалУплИноВал
                                // 100.00 at КурсВалютНал 92.5012 requires НалУплИноРуб of exactly
                                // 9250.12. The product 9250.120000 compares equal to it, because
                                // decimal equality ignores trailing zeros.
                                if(NO_NDFL3_1_033_00_05_15_01_070_24.НалУплИноРуб==NO_NDFL3_1_033_00_05_15_01_070_24.НалУплИноВал*NO_NDFL3_1_033_00_05_15_01_070_24.КурсВалютНал)
                                {
                                    AddSuccessResult(result, $"4.3 - экземпляр {count_7}", @"Если строка 110 Приложения 2 > строка 100 Приложения 2 * строка 090 Приложения 2, то завышена сумма налога, уплаченная в иностранном государстве в пересчете на рубли");
                                }else{ AddErrorResult(result, $"4.3 - экземпляр {count_7}", @"Если строка 110 Приложения 2 > строка 100 Приложения 2 * строка 090 Приложения 2, то завышена сумма налога, уплаченная в иностранном государстве в пересчете на рублия"); }
                            }
                        }

                        // 4.4 repeats the exact product comparison of 4.3, so the two share an
                        // outcome for every row.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_25 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_26 in NO_NDFL3_1_033_00_05_15_01_070_25.РасчДохНалИно)
                            {
                                if(NO_NDFL3_1_033_00_05_15_01_070_26.НалУплИноРуб==NO_NDFL3_1_033_00_05_15_01_070_26.НалУплИноВал*NO_NDFL3_1_033_00_05_15_01_070_26.КурсВалютНал)
                                {
                                    AddSuccessResult(result, $"4.4 - экземпляр {count_7}", @"Если строка 110 Приложения 2 < строка 100 Приложения 2 * строка 090 Приложения 2, то занижена сумма налога, уплаченная в иностранном государстве в пересчете на рубли");
                                }else{ AddErrorResult(result, $"4.4 - экземпляр {count_7}", @"Если строка 110 Приложения 2 < строка 100 Приложения 2 * строка 090 Приложения 2, то занижена сумма налога, уплаченная в иностранном государстве в пересчете на рубли"); }
                            }
                        }

                        // 4.5 runs on every row. The Russian calculated tax НалЗачРФОбщ is tested
                        // against the row's rouble income times the source's Ставка.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_27 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_28 in NO_NDFL3_1_033_00_05_15_01_070_27.РасчДохНалИно)
                            {
                                // The expected НалЗачРФОбщ is ДоходИноРуб × Ставка / 100,
                                // unrounded. 10000 at 13 gives 1300. The rate is taken from the
                                // foreign source entry, not from the row.
                                if (Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_28.НалЗачРФОбщ)==NO_NDFL3_1_033_00_05_15_01_070_28.ДоходИноРуб*Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_27.Ставка)/100)
                                {
                                    AddSuccessResult(result, $"4.5 - экземпляр {count_7}", @"Если строка 120 Приложения 2 > строка 070 Приложения 2 * строка 001 Приложения 2 / 100, то завышена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке");
                                }else{ AddErrorResult(result, $"4.5 - экземпляр {count_7}", @"Если строка 120 Приложения 2 > строка 070 Приложения 2 * строка 001 Приложения 2 / 100, то завышена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке"); }
                            }
                        }

                        // 4.6 repeats the unrounded equality of 4.5, so the two share an outcome
                        // for every row.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_29 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_30 in NO_NDFL3_1_033_00_05_15_01_070_29.РасчДохНалИно)
                            {
                                if (Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_30.НалЗачРФОбщ)==NO_NDFL3_1_033_00_05_15_01_070_30.ДоходИноРуб*Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_29.Ставка)/100)
                                {
                                    AddSuccessResult(result, $"4.6 - экземпляр {count_7}", @"Если строка 120 Приложения 2 < строка 070 Приложения 2 * строка 001 Приложения 2/100, то занижена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке");
                                }else{ AddErrorResult(result, $"4.6 - экземпляр {count_7}", @"Если строка 120 Приложения 2 < строка 070 Приложения 2 * строка 001 Приложения 2/100, то занижена расчетная сумма налога, исчисленная в Российской Федерации по соответствующей ставке"); }
                            }
                        }

                        // 4.7 and 4.8 split the rows by comparing foreign tax with Russian
                        // calculated tax, and each tests the credit against the smaller of the
                        // two.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_31 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_32 in NO_NDFL3_1_033_00_05_15_01_070_31.РасчДохНалИно)
                            {
                               // 4.7 runs when the foreign tax in roubles does not exceed the
                               // Russian calculated tax. The credited amount НалогЗачРФОбщ must
                               // then equal НалУплИноРуб plus НалИсчКИК.
                               if(NO_NDFL3_1_033_00_05_15_01_070_32.НалУплИноРуб<=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_32.НалЗачРФОбщ))
                               {
                                   // Example: НалУплИноРуб 900 against НалЗачРФОбщ 1300 meets the
                                   // guard. With НалИсчКИК 0, the credit НалогЗачРФОбщ must be
                                   // exactly 900.
                                   if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_32.НалогЗачРФОбщ)==NO_NDFL3_1_033_00_05_15_01_070_32.НалУплИноРуб+Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_32.НалИсчКИК))
                                   {
                                        AddSuccessResult(result, $"4.7 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > Приложение 2 (строка 110 + строка 115), при условии, что строка 110 Приложения 2 <, = строка 120 Приложения 2, то завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации");
                                   }else{ AddErrorResult(result, $"4.7 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > Приложение 2 (строка 110 + строка 115), при условии, что строка 110 Приложения 2 <, = строка 120 Приложения 2, то завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации"); }
                               }
                               else{ AddNotExecuteResult(result, $"4.7 - экземпляр {count_7}");}
                            }
                        }

                        // 4.8 takes the rows where the Russian calculated tax does not exceed the
                        // foreign tax.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_33 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_34 in NO_NDFL3_1_033_00_05_15_01_070_33.РасчДохНалИно)
                            {
                               // 4.8 covers the opposite case and expects the credit to equal
                               // НалЗачРФОбщ. When the two amounts are equal, both 4.7 and 4.8 run
                               // for the same row.
                               if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_34.НалЗачРФОбщ)<=NO_NDFL3_1_033_00_05_15_01_070_34.НалУплИноРуб)
                               {
                                   // Example: НалЗачРФОбщ 1300 against НалУплИноРуб 1500 meets the
                                   // guard, so the credit НалогЗачРФОбщ must be exactly 1300.
                                   if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_34.НалогЗачРФОбщ)==Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_34.НалЗачРФОбщ))
                                   {
                                        AddSuccessResult(result, $"4.8 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > строка 120 Приложения 2, при условии, что строка 120 Приложения 2 <, = строка 110 Приложения 2, то завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации");
                                   }else{ AddErrorResult(result, $"4.8 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > строка 120 Приложения 2, при условии, что строка 120 Приложения 2 <, = строка 110 Приложения 2, то завышена расчетная сумма налога, подлежащая зачету (уменьшению) в Российской Федерации"); }
                               }
                               else{ AddNotExecuteResult(result, $"4.8 - экземпляр {count_7}");}
                            }
                        }

                        // 4.9 runs on every row of every source, with no condition on the code or
                        // the amounts.
                        count_7=0;
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИно NO_NDFL3_1_033_00_05_15_01_070_35 in ДоходИстИно)
                        {
                            count_7+=1;
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходИстИноРасчДохНалИно NO_NDFL3_1_033_00_05_15_01_070_36 in NO_NDFL3_1_033_00_05_15_01_070_35.РасчДохНалИно)
                            {
                               // A credit of zero or less passes, and any positive credit fails,
                               // so a return that claims foreign tax credit always gets 4.9 errors
                               // for those rows.
                               if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_070_36.НалогЗачРФОбщ)<=0)
                               {
                                    AddSuccessResult(result, $"4.9 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > 0 при отсутствии соглашения об избежании двойного налогообложения со страной, код которой указан в строке 010 Приложения 2, то неправомерно заявлен налог, подлежащий уменьшению (зачету) в Российской Федерации");
                               }else{ AddErrorResult(result, $"4.9 - экземпляр {count_7}", @"Если строка 130 Приложения 2 > 0 при отсутствии соглашения об избежании двойного налогообложения со страной, код которой указан в строке 010 Приложения 2, то неправомерно заявлен налог, подлежащий уменьшению (зачету) в Российской Федерации"); }
                            }
                        }
                    }
                    else{ AddNotExecuteResult(result, "4.1 - 4.9"); }
                #endregion

                #region 5.1, 5.2, 5.3, 5.4, 5.5, 5.6, 5.7, 5.8
                // 5.1–5.4 walk the activity rows, 5.5–5.6 compare the totals of the business
                // income block, and 5.7–5.8 walk the ПрофНалВыч entries.
                if(ДоходПредпр!=null)
                {
                    // One result is added per activity row, numbered in a "рассчёт" suffix.
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_37 in ДоходПредпр.РасчВидДеят)
                    {
                        count_7+=1;
                        // Example: materials 100000, depreciation 20000, wages 50000 and other
                        // 30000 require РасхФакт 200000.
                        if(NO_NDFL3_1_033_00_05_15_01_070_37.РасхФакт==(NO_NDFL3_1_033_00_05_15_01_070_37.РасхФМат+NO_NDFL3_1_033_00_05_15_01_070_37.РасхФАмНач+NO_NDFL3_1_033_00_05_15_01_070_37.РасхФОплТруд+NO_NDFL3_1_033_00_05_15_01_070_37.РасхФПроч))
                        {
                            AddSuccessResult(result, $"5.1 - рассчёт {count_7}", @"Если строка 040 Приложения 3 > Приложение 3 (строка 041 + срока 042 + строка 043 + строка 044), то завышена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета");
                        }else{ AddErrorResult(result, $"5.1 - рассчёт {count_7}", @"Если строка 040 Приложения 3 > Приложение 3 (строка 041 + срока 042 + строка 043 + строка 044), то завышена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета"); }
                    }

                    // 5.2 repeats the per-row expense equality of 5.1, numbering the rows from 1
                    // again.
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_38 in ДоходПредпр.РасчВидДеят)
                    {
                        count_7+=1;
                        if(NO_NDFL3_1_033_00_05_15_01_070_38.РасхФакт==(NO_NDFL3_1_033_00_05_15_01_070_38.РасхФМат+NO_NDFL3_1_033_00_05_15_01_070_38.РасхФАмНач+NO_NDFL3_1_033_00_05_15_01_070_38.РасхФОплТруд+NO_NDFL3_1_033_00_05_15_01_070_38.РасхФПроч))
                        {
                            AddSuccessResult(result, $"5.2- рассчёт {count_7}", @"Если строка 040 Приложения 3 < Приложение 3 (строка 041 + срока 042 + строка 043 + строка 044), то занижена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета");
                        }else{ AddErrorResult(result, $"5.2- рассчёт {count_7}", @"Если строка 040 Приложения 3 < Приложение 3 (строка 041 + срока 042 + строка 043 + строка 044), то занижена сумма фактически произведенных расходов, учитываемых в составе профессионального налогового вычета"); }
                    }

                     // Sum_РасчВидДеят is rebuilt from zero before each use. It holds the Доход
                     // total for 5.3 and for 5.4, and then the expected professional deduction for
                     // 5.5.
                     decimal Sum_РасчВидДеят=default(decimal);
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_39 in ДоходПредпр.РасчВидДеят)
                    {
                            Sum_РасчВидДеят+=NO_NDFL3_1_033_00_05_15_01_070_39.Доход;
                    }
                    // Example: two activity rows with Доход 700000 and 300000 require ДоходИт
                    // 1000000. 5.4 repeats the same equality.
                    if(ДоходПредпр.ДоходИт==Sum_РасчВидДеят)
                    {
                        AddSuccessResult(result, "5.3", @"Если строка 050 Приложения 3 < сумме строк 030 Приложения 3, то занижена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики");
                    }else{ AddErrorResult(result, "5.3", @"Если строка 050 Приложения 3 < сумме строк 030 Приложения 3, то занижена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики"); }
                     Sum_РасчВидДеят=default(decimal);
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_40 in ДоходПредпр.РасчВидДеят)
                    {
                            Sum_РасчВидДеят+=NO_NDFL3_1_033_00_05_15_01_070_40.Доход;
                    }
                    if(ДоходПредпр.ДоходИт==Sum_РасчВидДеят)
                    {
                        AddSuccessResult(result, "5.4", @"Если строка 050 Приложения 3 > сумме строк 030 Приложения 3, то завышена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики");
                    }else{ AddErrorResult(result, "5.4", @"Если строка 050 Приложения 3 > сумме строк 030 Приложения 3, то завышена общая сумма дохода, полученного от предпринимательской, адвокатской деятельности и частной практики"); }
                    count_7=0;
                    Sum_РасчВидДеят=default(decimal);
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_41_1 in ДоходПредпр.РасчВидДеят)
                        {
                            // The expected professional deduction is the sum of positive РасхФакт
                            // across the activity rows. Only when no row has positive actual
                            // expenses does it fall back to one fifth of Доход, taken from rows
                            // whose РасхФакт is exactly 0. Example: a single row with Доход
                            // 1000000 and no expenses expects 200000.
                            if(NO_NDFL3_1_033_00_05_15_01_070_41_1.РасхФакт>0)
                            { Sum_РасчВидДеят+=NO_NDFL3_1_033_00_05_15_01_070_41_1.РасхФакт; }
                        }
                        if(Sum_РасчВидДеят==0)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_41_2 in ДоходПредпр.РасчВидДеят)
                            {
                                if(NO_NDFL3_1_033_00_05_15_01_070_41_2.РасхФакт==0)
                                { Sum_РасчВидДеят+=NO_NDFL3_1_033_00_05_15_01_070_41_2.Доход/5; }
                            }
                        }
                        // A zero expected amount, meaning no expenses and no income, records 5.5
                        // as not executed.
                        if(Sum_РасчВидДеят!=0)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрРасчВидДеят NO_NDFL3_1_033_00_05_15_01_070_41_3 in ДоходПредпр.РасчВидДеят)
                            {
                                // Example: expenses of 150000 on one row and none on another give
                                // an expected deduction of 150000. The 20% fallback applies only
                                // when no row has positive expenses.
                                if(ДоходПредпр.ВычПрофИт==Sum_РасчВидДеят)
                                {
                                    AddSuccessResult(result, $"5.5", @"если строка 060 Приложения 3 >, < суммы расходов <*>, то возможно необоснованное применение профессиональных налоговых вычетов; включения в них затрат, непосредственно не связанных с получением дохода от предпринимательской деятельности; завышение норматива профессиональных налоговых вычетов, установленного для ИП; одновременное включение в состав профессиональных налоговых вычетов как документально подтвержденных расходов, так и по нормативу в размере 20% от общей суммы дохода; включение в состав профессиональных налоговых вычетов затрат по нормативу в размере 20% от общей суммы дохода для кода вида деятельности (строка 010) = 02, 03, 04, 06, 07, 08 или 09; включение в состав профессиональных налоговых вычетов убытков прошлых лет/возможное занижение профессиональных налоговых вычетов"); 
                                }else{ AddErrorResult(result, $"5.5", @"если строка 060 Приложения 3 >, < суммы расходов <*>, то возможно необоснованное применение профессиональных налоговых вычетов; включения в них затрат, непосредственно не связанных с получением дохода от предпринимательской деятельности; завышение норматива профессиональных налоговых вычетов, установленного для ИП; одновременное включение в состав профессиональных налоговых вычетов как документально подтвержденных расходов, так и по нормативу в размере 20% от общей суммы дохода; включение в состав профессиональных налоговых вычетов затрат по нормативу в размере 20% от общей суммы дохода для кода вида деятельности (строка 010) = 02, 03, 04, 06, 07, 08 или 09; включение в состав профессиональных налоговых вычетов убытков прошлых лет/возможное занижение профессиональных налоговых вычетов"); }
                            }
                        }
                        else{ AddNotExecuteResult(result, $"5.5");}
                    // Equality passes: professional deductions may reach, but not exceed, business
                    // income.
                    if(ДоходПредпр.ВычПрофИт<=ДоходПредпр.ДоходИт)
                    {
                        AddSuccessResult(result, "5.6", @"Если строка 060 Приложения 3 > строке 050 Приложения 3, то по результатам онп профессиональные налоговые вычеты превысили сумму дохода от предпринимательской деятельности и НП ФЛ уменьшил налоговую базу по доходам, полученным в онп и непосредственно не связанным с предпринимательской деятельностью, на сумму убытка.");
                    }else{ AddErrorResult(result, $"5.6", @"Еесли строка 060 Приложения 3 > строке 050 Приложения 3, то по результатам онп профессиональные налоговые вычеты превысили сумму дохода от предпринимательской деятельности и НП ФЛ уменьшил налоговую базу по доходам, полученным в онп и непосредственно не связанным с предпринимательской деятельностью, на сумму убытка."); }
                    // 5.7 checks every ПрофНалВыч entry. Without the list, one not-executed 5.7 is
                    // recorded.
                    if(ДоходПредпр.ПрофНалВыч!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч NO_NDFL3_1_033_00_05_15_01_070_42 in ДоходПредпр.ПрофНалВыч)
                        {
                            // One result is added per ПрофНалВыч entry, all under the same id
                            // "5.7". Example: 120000 + 30000 + 10000 require ОбщРасхВыч 160000.
                            if(NO_NDFL3_1_033_00_05_15_01_070_42.ОбщРасхВыч==(NO_NDFL3_1_033_00_05_15_01_070_42.РасхФактДогГПХ+NO_NDFL3_1_033_00_05_15_01_070_42.РасхФактАвтВозн+NO_NDFL3_1_033_00_05_15_01_070_42.РасхНормАвтВозн))
                            {
                                AddSuccessResult(result, "5.7", @"Если строка 150 Приложения 3 > Приложение 3 (строка 120 + строка 130 + строка 140), то завышена общая сумма профессиональных расходов, принимаемых к вычету");
                            }else{ AddErrorResult(result, "5.7", @"Если строка 150 Приложения 3 > Приложение 3 (строка 120 + строка 130 + строка 140), то завышена общая сумма профессиональных расходов, принимаемых к вычету"); }
                        }
                    }else{ AddNotExecuteResult(result, "5.7");}
                    // 5.8 repeats the per-entry equality of 5.7.
                    if(ДоходПредпр.ПрофНалВыч!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч NO_NDFL3_1_033_00_05_15_01_070_43 in ДоходПредпр.ПрофНалВыч)
                        {
                            if(NO_NDFL3_1_033_00_05_15_01_070_43.ОбщРасхВыч==(NO_NDFL3_1_033_00_05_15_01_070_43.РасхФактДогГПХ+NO_NDFL3_1_033_00_05_15_01_070_43.РасхФактАвтВозн+NO_NDFL3_1_033_00_05_15_01_070_43.РасхНормАвтВозн))
                            {
                                AddSuccessResult(result, "5.8", @"Если строка 150 Приложения 3 < Приложение 3 (строка 120 + строка 130 + строка 140), то занижена общая сумма профессиональных расходов, принимаемых к вычету");
                            }else{ AddErrorResult(result, "5.8", @"Если строка 150 Приложения 3 < Приложение 3 (строка 120 + строка 130 + строка 140), то занижена общая сумма профессиональных расходов, принимаемых к вычету"); }
                        }
                    }else{ AddNotExecuteResult(result, "5.8");}
                }
                else{ AddNotExecuteResult(result, "5.1 - 5.8");}
                #endregion

                #region 6.1, 6.2, 6.4, 6.5, 6.6, 6.7, 6.8, 6.9, 6.10, 6.11, 6.12, 6.13
                if(ДоходОсвПрев!=null)
                {
                    // The total must equal the twelve items exactly. Example: with only СтоимПодар
                    // 4000 and МатПомРаб 3000 non-zero, ДохНеНалОбщ must be 7000.
                    if(ДоходОсвПрев.ДохНеНалОбщ==ДоходОсвПрев.МатПомРожд+ДоходОсвПрев.СтоимПодар+ДоходОсвПрев.СтоимПриз+ДоходОсвПрев.МатПомРаб+ДоходОсвПрев.ВозмМед+ДоходОсвПрев.ПризРекл+ДоходОсвПрев.МатПомИнв+ДоходОсвПрев.ВыигрЛотер+ДоходОсвПрев.МатПомОбр+ДоходОсвПрев.ПомПодар+ДоходОсвПрев.ДопСВПенс+ДоходОсвПрев.ДоходИн)
                    {
                        AddSuccessResult(result, "6.1", @"Если п. 12 Приложения 4 > Приложение 4 (п. 1 + п. 2 + п. 3 + п. 4 + п. 5 + п. 6 + п. 7 + п. 8 + п. 9 + п. 10 + п. 11 + п. 12), то завышена сумма дохода, не подлежащая налогообложению");
                    }else{ AddErrorResult(result, $"6.1", @"Если п. 12 Приложения 4 > Приложение 4 (п. 1 + п. 2 + п. 3 + п. 4 + п. 5 + п. 6 + п. 7 + п. 8 + п. 9 + п. 10 + п. 11 + п. 12), то завышена сумма дохода, не подлежащая налогообложению"); }
                    // 6.2 repeats the equality of 6.1, so the two pass or fail together.
                    if(ДоходОсвПрев.ДохНеНалОбщ==ДоходОсвПрев.МатПомРожд+ДоходОсвПрев.СтоимПодар+ДоходОсвПрев.СтоимПриз+ДоходОсвПрев.МатПомРаб+ДоходОсвПрев.ВозмМед+ДоходОсвПрев.ПризРекл+ДоходОсвПрев.МатПомИнв+ДоходОсвПрев.ВыигрЛотер+ДоходОсвПрев.МатПомОбр+ДоходОсвПрев.ПомПодар+ДоходОсвПрев.ДопСВПенс+ДоходОсвПрев.ДоходИн)
                    {
                        AddSuccessResult(result, "6.2", @"если п. 12 Приложения 4 < Приложение 4 (п. 1 + п. 2 + п. 3 + п. 4 + п. 5 + п. 6 + п. 7 + п. 8 + п. 9 + п. 10 + п. 11 + п. 12), то занижена сумма дохода, не подлежащая налогообложению");
                    }else{ AddErrorResult(result, $"6.2", @"если п. 12 Приложения 4 < Приложение 4 (п. 1 + п. 2 + п. 3 + п. 4 + п. 5 + п. 6 + п. 7 + п. 8 + п. 9 + п. 10 + п. 11 + п. 12), то занижена сумма дохода, не подлежащая налогообложению"); }

                    // These limits are inclusive, so exactly 4000 passes and 4000.01 fails. Items
                    // 10 and 11 below use limits of 10000 and 12000 in the same way.
                    if(ДоходОсвПрев.СтоимПодар<=4000)
                    {
                        AddSuccessResult(result, $"6.4", @"если п. 2 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.4", @"если п. 2 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");}

                    // Each item is judged on its own limit, so one return can fail several of
                    // 6.4–6.13 at once.
                    if(ДоходОсвПрев.СтоимПриз<=4000)
                    {
                        AddSuccessResult(result, $"6.5", @"если п. 3 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.5", @"если п. 3 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.МатПомРаб<=4000)
                    {
                        AddSuccessResult(result, $"6.6", @"если п. 4 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.6", @"если п. 4 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.ВозмМед<=4000)
                    {
                        AddSuccessResult(result, $"6.7", @"если п. 5 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.7", @"если п. 5 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.ПризРекл<=4000)
                    {
                        AddSuccessResult(result, $"6.8", @"если п. 6 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.8", @"если п. 6 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.МатПомИнв<=4000)
                    {
                        AddSuccessResult(result, $"6.9", @"если п. 7 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.9", @"если п. 7 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");}

                    if(ДоходОсвПрев.ВыигрЛотер<=4000)
                    {
                        AddSuccessResult(result, $"6.10", @"если п. 8 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.10", @"если п. 8 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.МатПомОбр<=4000)
                    {
                        AddSuccessResult(result, $"6.11", @"если п. 9 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб.");
                    }else{ AddErrorResult(result, $"6.11", @"если п. 9 Приложения 4 > 4000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 4000 руб."); }

                    if(ДоходОсвПрев.ПомПодар<=10000)
                    {
                        AddSuccessResult(result, $"6.12", @"если п. 10 Приложения 4 > 10000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 10000 руб.");
                    }else{ AddErrorResult(result, $"6.12", @"если п. 10 Приложения 4 > 10000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 10000 руб."); }

                    if(ДоходОсвПрев.ДопСВПенс<=12000)
                    {
                        AddSuccessResult(result, $"6.13", @"если п. 11 Приложения 4 > 12000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 12000 руб.");
                    }else{ AddErrorResult(result, $"6.13", @"если п. 11 Приложения 4 > 12000 руб., то неправомерно освобождены доходы от налогообложения в сумме, превышающей 12000 руб."); }
                }else{ AddNotExecuteResult(result, $"6.1 - 6.2, 6.4 - 6.13");}
                #endregion

                #region 7.5+-, 7.6+-, 7.7, 7.9+-, 7.10+-, 7.11+-, 7.12+-, 7.13+-, 7.14+-, 7.15+-, 7.16+-, 7.17+-, 7.18+-, 7,19
                if(ВычСтандСоц!=null)
                {
                    if(ВычСтандСоц.РасчВычСтанд!=null)
                    {
                        // Example: ВычСтРеб 16800 with the other items at 0 and ОбщВычСтандПер
                        // 1400 requires ОбщВычСтандДекл 15400.
                        if(ВычСтандСоц.РасчВычСтанд.ОбщВычСтандДекл== ВычСтандСоц.РасчВычСтанд.ВычСт21811+ВычСтандСоц.РасчВычСтанд.ВычСт21812+ВычСтандСоц.РасчВычСтанд.ВычСтРеб+ВычСтандСоц.РасчВычСтанд.ВычСтРебЕд+ВычСтандСоц.РасчВычСтанд.ВычСтРебИнв+ВычСтандСоц.РасчВычСтанд.ВычСтРебИнвЕд-ВычСтандСоц.РасчВычСтанд.ОбщВычСтандПер)
                        {
                            AddSuccessResult(result, $"7.5", @"если пп. 1.8 Приложения 5 > Приложение 5 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 1.5 + пп. 1.6 - пп. 1.7), то завышена общая сумма стандартных вычетов");
                        }else{ AddErrorResult(result, $"7.5", @"если пп. 1.8 Приложения 5 > Приложение 5 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 1.5 + пп. 1.6 - пп. 1.7), то завышена общая сумма стандартных вычетов");}
                    }else{ AddNotExecuteResult(result, $"7.5"); }

                    // 7.6 repeats the equality of 7.5 on the same standard deduction fields.
                    if(ВычСтандСоц.РасчВычСтанд!=null)
                    {
                        if(ВычСтандСоц.РасчВычСтанд.ОбщВычСтандДекл== ВычСтандСоц.РасчВычСтанд.ВычСт21811+ВычСтандСоц.РасчВычСтанд.ВычСт21812+ВычСтандСоц.РасчВычСтанд.ВычСтРеб+ВычСтандСоц.РасчВычСтанд.ВычСтРебЕд+ВычСтандСоц.РасчВычСтанд.ВычСтРебИнв+ВычСтандСоц.РасчВычСтанд.ВычСтРебИнвЕд-ВычСтандСоц.РасчВычСтанд.ОбщВычСтандПер)
                        {
                            AddSuccessResult(result, $"7.6", @"если пп. 1.8 Приложения 5 < Приложение 5 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 1.5 + пп. 1.6 - пп. 1.7), то завышена общая сумма стандартных вычетов");
                        }else{ AddErrorResult(result, $"7.6", @"если пп. 1.8 Приложения 5 < Приложение 5 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 1.5 + пп. 1.6 - пп. 1.7), то завышена общая сумма стандартных вычетов");}
                    }else{ AddNotExecuteResult(result, $"7.6"); }

                    // The two shared slots are reset for the search over sheets that gates and
                    // feeds 7.7.
                    РасчНалБаза_70400107010640=0m;
                    РасчНалБаза_7002=default(decimal);
                    // НалБаза is tested again here, because region 7 runs even when section 2 is
                    // missing. In that case the flag stays 0 and 7.7 is recorded as not executed.
                    if(НалБаза!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_071 in НалБаза)
                        {
                            // The slot is reused here as a flag that holds 13 once any sheet has
                            // that rate. 7.7 runs only then, and only when РасчВычСоцБез2192 is
                            // present.
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_071.Ставка)==13)
                            {
                                РасчНалБаза_70400107010640=Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_071.Ставка);
                                // Each 13% sheet overwrites the slot, so the last 13% sheet in
                                // order supplies ДоходОбщНал for the limit.
                                РасчНалБаза_7002=NO_NDFL3_1_033_00_05_15_01_071.РасчНалБаза.ДоходОбщНал;
                            }
                        }
                    }
                    // Example: a 13% sheet with ДоходОбщНал 400000 allows СумБлагЦел of up to
                    // 100000. Exactly 100000 passes.
                    if(РасчНалБаза_70400107010640==13&&ВычСтандСоц.РасчВычСоцБез2192!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоцБез2192.СумБлагЦел<=РасчНалБаза_7002/4)
                        {
                            AddSuccessResult(result, $"7.7", @"если пп. 2.1 Приложения 5 > (0,25 * (строка 030 раздела 2 (по ставке 13%), то неправомерно предоставлены социальные налоговые вычеты в отношении сумм, перечисленных в виде пожертвований");
                        }else{ AddErrorResult(result, $"7.7", @"если пп. 2.1 Приложения 5 > (0,25 * (строка 030 раздела 2 (по ставке 13%), то неправомерно предоставлены социальные налоговые вычеты в отношении сумм, перечисленных в виде пожертвований"); }
                    }else{ AddNotExecuteResult(result, $"7.7");}

                    if(ВычСтандСоц.РасчВычСоцБез2192!=null)
                    {
                        // Example: СумБлагЦел 10000, СумОбуч 30000 and СумЛечен 10000 require
                        // ИтогВычСоциал 50000.
                        if(ВычСтандСоц.РасчВычСоцБез2192.ИтогВычСоциал==ВычСтандСоц.РасчВычСоцБез2192.СумБлагЦел+ВычСтандСоц.РасчВычСоцБез2192.СумОбуч+ВычСтандСоц.РасчВычСоцБез2192.СумЛечен)
                        {
                            AddSuccessResult(result, $"7.9", @"если пп. 2.4 Приложения 5 > Приложение 5 (пп. 2.1 + пп. 2.2 + пп. 2.3), то завышена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                        }else{ AddErrorResult(result, $"7.9", @"если пп. 2.4 Приложения 5 > Приложение 5 (пп. 2.1 + пп. 2.2 + пп. 2.3), то завышена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ"); }
                    }else{ AddNotExecuteResult(result, $"7.9");}

                    // 7.10 repeats the equality of 7.9.
                    if(ВычСтандСоц.РасчВычСоцБез2192!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоцБез2192.ИтогВычСоциал==ВычСтандСоц.РасчВычСоцБез2192.СумБлагЦел+ВычСтандСоц.РасчВычСоцБез2192.СумОбуч+ВычСтандСоц.РасчВычСоцБез2192.СумЛечен)
                        {
                            AddSuccessResult(result, $"7.10", @"если пп. 2.4 Приложения 5 < Приложение 5 (пп. 2.1 + пп. 2.2 + пп. 2.3), то занижена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                        }else{ AddErrorResult(result, $"7.10", @"если пп. 2.4 Приложения 5 < Приложение 5 (пп. 2.1 + пп. 2.2 + пп. 2.3), то занижена общая сумма социальных вычетов, в отношении которых не применяется ограничение, установленное п. 2 ст. 219 НК РФ"); }
                    }else{ AddNotExecuteResult(result, $"7.10");}

                    if(ВычСтандСоц.РасчВычСоц2192!=null)
                    {
                        // 7.11–7.12 run when the six expense items total less than 120000, or when
                        // ОбщСумРасх is exactly 120000. ОбщСумРасх must then equal the six-item
                        // total.
                        if(ВычСтандСоц.РасчВычСоц2192.СумОбуч+ВычСтандСоц.РасчВычСоц2192.СумМедУсл+ВычСтандСоц.РасчВычСоц2192.СумЛекПреп+ВычСтандСоц.РасчВычСоц2192.СумЛичСтрах+ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах+ВычСтандСоц.РасчВычСоц2192.СумОценКвалиф<120000
                            ||ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх==120000 )
                        {
                            // Example: items of 50000, 40000, 0, 10000, 0 and 0 total 100000,
                            // which is below the limit, so ОбщСумРасх must be exactly 100000.
                            if(ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх==ВычСтандСоц.РасчВычСоц2192.СумОбуч+ВычСтандСоц.РасчВычСоц2192.СумМедУсл+ВычСтандСоц.РасчВычСоц2192.СумЛекПреп+ВычСтандСоц.РасчВычСоц2192.СумЛичСтрах+ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах+ВычСтандСоц.РасчВычСоц2192.СумОценКвалиф)
                            {
                                AddSuccessResult(result, $"7.11", @"если пп. 3.6 Приложения 5 > Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то завышена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                            }else{ AddErrorResult(result, $"7.11", @"если пп. 3.6 Приложения 5 > Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то завышена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ"); }
                        }else{ AddNotExecuteResult(result, $"7.11"); }
                    }else{ AddNotExecuteResult(result, $"7.11"); }

                    // 7.12 repeats the guard and the equality of 7.11.
                    if(ВычСтандСоц.РасчВычСоц2192!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоц2192.СумОбуч+ВычСтандСоц.РасчВычСоц2192.СумМедУсл+ВычСтандСоц.РасчВычСоц2192.СумЛекПреп+ВычСтандСоц.РасчВычСоц2192.СумЛичСтрах+ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах+ВычСтандСоц.РасчВычСоц2192.СумОценКвалиф<120000
                            ||ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх==120000 )
                        {
                            if(ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх==ВычСтандСоц.РасчВычСоц2192.СумОбуч+ВычСтандСоц.РасчВычСоц2192.СумМедУсл+ВычСтандСоц.РасчВычСоц2192.СумЛекПреп+ВычСтандСоц.РасчВычСоц2192.СумЛичСтрах+ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах+ВычСтандСоц.РасчВычСоц2192.СумОценКвалиф)
                            {
                                AddSuccessResult(result, $"7.12", @"если пп. 3.6 Приложения 5 < Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то занижена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                            }else{ AddErrorResult(result, $"7.12", @"если пп. 3.6 Приложения 5 < Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то занижена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ"); }
                        }else{ AddNotExecuteResult(result, $"7.12"); }
                    }else{ AddNotExecuteResult(result, $"7.12"); }
                    if(ВычСтандСоц.РасчВычСоц2192!=null&&ВычСтандСоц.РасчВычСоцБез2192!=null)
                    {
                        // Example: ИтогВычСоциал 50000, ОбщСумРасх 120000 and ОбщСНВОтчПерНА 20000
                        // require ОбщВычСоциал 150000. Both sub-blocks must be present, or the
                        // check is not executed.
                        if(ВычСтандСоц.РасчВычСоц2192.ОбщВычСоциал==ВычСтандСоц.РасчВычСоцБез2192.ИтогВычСоциал+ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх-ВычСтандСоц.РасчВычСоц2192.ОбщСНВОтчПерНА)
                        {
                            AddSuccessResult(result, $"7.13", @"если пп. 3.6 Приложения 5 < Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то занижена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ");
                        }else{ AddErrorResult(result, $"7.13", @"если пп. 3.6 Приложения 5 < Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) при условии, что Приложение 5 (пп. 3.1 + пп. 3.2 + пп. 3.2.1 + пп. 3.3 + пп. 3.4 + пп. 3.5) <, = 120000 руб., то занижена общая сумма социальных вычетов, в отношении которых применяется ограничение, установленное п. 2 ст. 219 НК РФ"); }
                    }else{ AddNotExecuteResult(result, $"7.13"); }

                    // 7.14 repeats the equality of 7.13 and needs the same two sub-blocks.
                    if(ВычСтандСоц.РасчВычСоц2192!=null&&ВычСтандСоц.РасчВычСоцБез2192!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоц2192.ОбщВычСоциал==ВычСтандСоц.РасчВычСоцБез2192.ИтогВычСоциал+ВычСтандСоц.РасчВычСоц2192.ОбщСумРасх-ВычСтандСоц.РасчВычСоц2192.ОбщСНВОтчПерНА)
                        {
                            AddSuccessResult(result, $"7.14", @"если пп. 3.7 Приложения 5 < Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1), то занижена сумма социальных налоговых вычетов, заявляемая по декларации");
                        }else{ AddErrorResult(result, $"7.14", @"если пп. 3.7 Приложения 5 < Приложение 5 (пп. 2.4 + пп. 3.6 - пп. 3.6.1), то занижена сумма социальных налоговых вычетов, заявляемая по декларации"); }
                    }else{ AddNotExecuteResult(result, $"7.14"); }
                    // 7.15 needs the pension calculation of ВычСоцИнв219 as well as
                    // РасчВычСоц2192, and compares СумПенсСтрах with ОбщВзносВыч exactly.
                    if(ВычСоцИнв219!=null&&ВычСтандСоц.РасчВычСоц2192!=null&&ВычСоцИнв219.РасчПенсВзнос!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах==ВычСоцИнв219.РасчПенсВзнос.ОбщВзносВыч)
                        {
                            AddSuccessResult(result, $"7.15", @"если пп. 3.4 Приложения 5 > п. 2 Расчета к Приложению 5, то завышена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию");
                        }else{ AddErrorResult(result, $"7.15", @"если пп. 3.4 Приложения 5 > п. 2 Расчета к Приложению 5, то завышена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию"); }
                    }else{ AddNotExecuteResult(result, $"7.15"); }

                    // 7.16 repeats the guard and the equality of 7.15.
                    if(ВычСоцИнв219!=null&&ВычСтандСоц.РасчВычСоц2192!=null&&ВычСоцИнв219.РасчПенсВзнос!=null)
                    {
                        if(ВычСтандСоц.РасчВычСоц2192.СумПенсСтрах==ВычСоцИнв219.РасчПенсВзнос.ОбщВзносВыч)
                        {
                            AddSuccessResult(result, $"7.16", @"если пп. 3.4 Приложения 5 < п. 2 Расчета к Приложению 5, то занижена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию");
                        }else{ AddErrorResult(result, $"7.16", @"если пп. 3.4 Приложения 5 < п. 2 Расчета к Приложению 5, то занижена сумма социальных налоговых вычетов в отношении сумм пенсионных и страховых взносов, уплаченных по договорам негосударственного пенсионного обеспечения, добровольного пенсионного страхования и добровольного страхования жизни, дополнительных страховых взносов на накопительную пенсию"); }
                    }else{ AddNotExecuteResult(result, $"7.16"); }
                    if(ВычСтандСоц.РасчВычСтанд!=null&&ВычСтандСоц.РасчВычСоц2192!=null)
                    {
                        // Example: ОбщВычСтандДекл 15400 and ОбщВычСоциал 150000 require
                        // ВычСтандСоц 165400.
                        if(ВычСтандСоц.ВычСтандСоц==ВычСтандСоц.РасчВычСтанд.ОбщВычСтандДекл+ВычСтандСоц.РасчВычСоц2192.ОбщВычСоциал)
                        {
                            AddSuccessResult(result, $"7.17", @"если п. 4 Приложения 5 > Приложение 5 (пп. 1.8 + пп. 3.7), то завышена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации");
                        }else{ AddErrorResult(result, $"7.17", @"если п. 4 Приложения 5 > Приложение 5 (пп. 1.8 + пп. 3.7), то завышена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации"); }
                    }else{ AddNotExecuteResult(result, $"7.17"); }

                    // 7.18 repeats the guard and the equality of 7.17.
                    if(ВычСтандСоц.РасчВычСтанд!=null&&ВычСтандСоц.РасчВычСоц2192!=null)
                    {
                        if(ВычСтандСоц.ВычСтандСоц==ВычСтандСоц.РасчВычСтанд.ОбщВычСтандДекл+ВычСтандСоц.РасчВычСоц2192.ОбщВычСоциал)
                        {
                            AddSuccessResult(result, $"7.18", @"если п. 4 Приложения 5 < Приложение 5 (пп. 1.8 + пп. 3.7), то занижена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации");
                        }else{ AddErrorResult(result, $"7.18", @"если п. 4 Приложения 5 < Приложение 5 (пп. 1.8 + пп. 3.7), то занижена общая сумма стандартных и социальных налоговых вычетов, заявляемая по декларации"); }
                    }else{ AddNotExecuteResult(result, $"7.18"); }

                    if(ВычСтандСоц.РасчИнвВыч!=null&&ВычСтандСоц.РасчИнвВыч!=null)
                    {
                        // The limit is inclusive, so exactly 400000 passes.
                        if(ВычСтандСоц.РасчИнвВыч.СумИнвВыч219<=400000)
                        {
                            AddSuccessResult(result, $"7.19", @"если п. 5.1 Приложения 5 > 400000 руб., то завышена сумма инвестиционного налогового вычета, предусмотренного пп. 2 п. 1 статьи 219.1 НК РФ");
                        }else{ AddErrorResult(result, $"7.19", @"если п. 5.1 Приложения 5 > 400000 руб., то завышена сумма инвестиционного налогового вычета, предусмотренного пп. 2 п. 1 статьи 219.1 НК РФ"); }
                    }else{ AddNotExecuteResult(result, $"7.19"); }
                }else{AddNotExecuteResult(result, $"7.5 - 7.7, 7.9 - 7.19");}
                #endregion

                #region 8.1-8.7
                // Each sub-block of the property-sale block gates its own check. Only 8.2 also
                // needs the new-property block.
                if(ИмущНалВычПр!=null)
                {
                    if(ИмущНалВычПр.ВычДохНедвЖил!=null)
                    {
                        // The limit is inclusive, so exactly 1000000 passes.
                        if(ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущ<=1000000)
                        {
                            AddSuccessResult(result, $"8.1", @"если пп. 1.1 Приложения 6 > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб.");
                        }else{ AddErrorResult(result, $"8.1", @"если пп. 1.1 Приложения 6 > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб."); }
                    }else{ AddNotExecuteResult(result, $"8.1");}

                    count_7=0;
                    // 8.2 needs the new-property block with its list of property objects, as well
                    // as the housing-sale sub-block.
                    if(ИмущНалВычНов!=null&&ИмущНалВычНов.РасчИмущВыч.СвОбъектРасх!=null&&ИмущНалВычПр.ВычДохНедвЖил!=null)
                    {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх NO_NDFL3_1_033_00_05_15_01_1232 in ИмущНалВычНов.РасчИмущВыч.СвОбъектРасх)
                        {
                            // ДолСобств is read as "numerator/denominator" and scales the 1000000
                            // limit. "1/2" gives 500000, and "1/3" gives about 333333.33. One
                            // result is added per property object, all under the id "8.2".
                            string[] ДолСобств=NO_NDFL3_1_033_00_05_15_01_1232.ДолСобств.Split('/');
                            // A share without a slash, such as "1", is used whole and keeps the
                            // limit at 1000000. Each part is parsed with Convert.ToDecimal, so a
                            // part that is not a number throws FormatException.
                            if(ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущДол<=1000000*(ДолСобств.Length>1?Convert.ToDecimal(ДолСобств[0])/Convert.ToDecimal(ДолСобств[1]):Convert.ToDecimal(ДолСобств[0])))
                            {
                                AddSuccessResult(result, $"8.2", @"если пп. 1.3 Приложения 6 > (1000000 руб. * размер доли), то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб. * размер доли");
                            }else{ AddErrorResult(result, $"8.2", @"если пп. 1.3 Приложения 6 > (1000000 руб. * размер доли), то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб. * размер доли"); }
                        }
                    }else{ AddNotExecuteResult(result, $"8.2"); }

                    // Example: 600000 + 400000 passes exactly at the limit, and 600000 + 400001
                    // fails.
                    if(ИмущНалВычПр.ВычДохНедвЖил!=null)
                    {
                        if(ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущ+ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущДол<=1000000)
                        {
                            AddSuccessResult(result, $"8.3", @"если Приложение 6 (пп. 1.1 + пп. 1.3) > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб.");
                        }else{ AddErrorResult(result, $"8.3", @"если Приложение 6 (пп. 1.1 + пп. 1.3) > 1000000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 1000000 руб."); }
                    }else{AddNotExecuteResult(result, $"8.3");}

                    if(ИмущНалВычПр.ВычПродНедвИн!=null)
                    {
                        // 8.4 and 8.5 both cap the deduction at 250000, inclusive.
                        if(ИмущНалВычПр.ВычПродНедвИн.ВычДохПродИмущ<=250000)
                        {
                            AddSuccessResult(result, $"8.4", @"если пп. 2.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб.");
                        }else{ AddErrorResult(result, $"8.4", @"если пп. 2.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб."); }
                    }else{ AddNotExecuteResult(result, $"8.4");}

                    if(ИмущНалВычПр.ВычПродИмущИн!=null)
                    {
                        if(ИмущНалВычПр.ВычПродИмущИн.ВычДохПродИмущ<=250000)
                        {
                            AddSuccessResult(result, $"8.5", @"если 3.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб.");
                        }else{ AddErrorResult(result, $"8.5", @"если 3.1 Приложения 6 > 250000 руб., то неправомерно заявлен имущественный налоговый вычет в сумме, превышающей 250000 руб."); }
                    }else{ AddNotExecuteResult(result, $"8.5");}

                    // 8.6–8.7 run only when all nine sub-blocks are present. If any one is
                    // missing, both are recorded as not executed, even when the others are filled.
                    if(ИмущНалВычПр.ВычДохНедвЖил!=null&&ИмущНалВычПр.ВычПродНедвИн!=null&&ИмущНалВычПр.ВычПродИмущИн!=null&&ИмущНалВычПр.ВычИзъятИмущГМН!=null&&ИмущНалВычПр.ВычЛиквИОиКИК!=null&&ИмущНалВычПр.РасхВычПродУК!=null&&ИмущНалВычПр.РасхВычПрдСр!=null&&ИмущНалВычПр.РасхВычУмСтУК!=null&&ИмущНалВычПр.РасхВычУстПрав!=null)
                    {
                        // Fifteen amounts are summed. Example: if only ВычПродИмущ 1000000 and
                        // РасхПриобИмущ 500000 are non-zero, ОбщИмущВыч must be 1500000.
                        if(ИмущНалВычПр.ОбщИмущВыч==ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущ+ИмущНалВычПр.ВычДохНедвЖил.РасхПриобИмущ+ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущДол+ИмущНалВычПр.ВычДохНедвЖил.РасхПриобИмущДол+ИмущНалВычПр.ВычПродНедвИн.ВычДохПродИмущ+ИмущНалВычПр.ВычПродНедвИн.РасхПриобрИмущ+ИмущНалВычПр.ВычПродИмущИн.ВычДохПродИмущ+ИмущНалВычПр.ВычПродИмущИн.РасхПриобрИмущ+ИмущНалВычПр.ВычИзъятИмущГМН.ВычДохИзъятИмущ+ИмущНалВычПр.ВычЛиквИОиКИК.ВычДохЛиквИО+ИмущНалВычПр.ВычЛиквИОиКИК.ВычДохПравКИК+ИмущНалВычПр.РасхВычПродУК.ВычПдтвРасхПродУК+ИмущНалВычПр.РасхВычПрдСр.ВычПдтвРасхПрдСр+ИмущНалВычПр.РасхВычУмСтУК.ВычПдтвРасхУмСтУК+ИмущНалВычПр.РасхВычУстПрав.ВычПдтвРасхУстПрав)
                        {
                            AddSuccessResult(result, $"8.6", @"если п. 10 Приложения 6 > Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп 4.1 + пп. 5.1+ пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то завышена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету");
                        }else{ AddErrorResult(result, $"8.6", @"если п. 10 Приложения 6 > Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп 4.1 + пп. 5.1+ пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то завышена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету"); }
                    }else{ AddNotExecuteResult(result, $"8.6");}

                    // 8.7 repeats the nine-sub-block guard and the fifteen-term equality of 8.6.
                    if(ИмущНалВычПр.ВычДохНедвЖил!=null&&ИмущНалВычПр.ВычПродНедвИн!=null&&ИмущНалВычПр.ВычПродИмущИн!=null&&ИмущНалВычПр.ВычИзъятИмущГМН!=null&&ИмущНалВычПр.ВычЛиквИОиКИК!=null&&ИмущНалВычПр.РасхВычПродУК!=null&&ИмущНалВычПр.РасхВычПрдСр!=null&&ИмущНалВычПр.РасхВычУмСтУК!=null&&ИмущНалВычПр.РасхВычУстПрав!=null)
                    {
                        if(ИмущНалВычПр.ОбщИмущВыч==ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущ+ИмущНалВычПр.ВычДохНедвЖил.РасхПриобИмущ+ИмущНалВычПр.ВычДохНедвЖил.ВычПродИмущДол+ИмущНалВычПр.ВычДохНедвЖил.РасхПриобИмущДол+ИмущНалВычПр.ВычПродНедвИн.ВычДохПродИмущ+ИмущНалВычПр.ВычПродНедвИн.РасхПриобрИмущ+ИмущНалВычПр.ВычПродИмущИн.ВычДохПродИмущ+ИмущНалВычПр.ВычПродИмущИн.РасхПриобрИмущ+ИмущНалВычПр.ВычИзъятИмущГМН.ВычДохИзъятИмущ+ИмущНалВычПр.ВычЛиквИОиКИК.ВычДохЛиквИО+ИмущНалВычПр.ВычЛиквИОиКИК.ВычДохПравКИК+ИмущНалВычПр.РасхВычПродУК.ВычПдтвРасхПродУК+ИмущНалВычПр.РасхВычПрдСр.ВычПдтвРасхПрдСр+ИмущНалВычПр.РасхВычУмСтУК.ВычПдтвРасхУмСтУК+ИмущНалВычПр.РасхВычУстПрав.ВычПдтвРасхУстПрав)
                        {
                            AddSuccessResult(result, $"8.7", @"если п. 10 Приложения 6 < Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп 4.1 + пп. 5.1+ пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то занижена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету");
                        }else{ AddErrorResult(result, $"8.7", @"если п. 10 Приложения 6 < Приложение 6 (пп. 1.1 + пп. 1.2 + пп. 1.3 + пп. 1.4 + пп. 2.1 + пп. 2.2 + пп. 3.1 + пп. 3.2 + пп 4.1 + пп. 5.1+ пп. 5.2 + пп. 6.1 + пп. 7.1 + пп. 8.1 + пп. 9.1), то занижена общая сумма имущественных налоговых вычетов и расходов, принимаемых к вычету"); }
                    }else{ AddNotExecuteResult(result, $"8.7");}
                }else{ AddNotExecuteResult(result, $"8.1 - 8.7"); }
                #endregion

                #region 9.1-9.16
                    if(ИмущНалВычНов!=null)
                    {
                    // Sum_fact and Proc total СумРасхФакт and СумФактУплПроц over all property
                    // objects. With no objects both stay 0, and the balance checks below then
                    // compare against 0.
                    decimal Sum_fact=default(decimal);
                    decimal Proc=default(decimal);
                    if(ИмущНалВычНов.РасчИмущВыч.СвОбъектРасх!=null)
                    {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ИмущНалВычНовРасчИмущВычСвОбъектРасх NO_NDFL3_1_033_00_05_15_01_1225 in ИмущНалВычНов.РасчИмущВыч.СвОбъектРасх)
                        {
                            Sum_fact+=NO_NDFL3_1_033_00_05_15_01_1225.СумРасхФакт;
                            Proc+=NO_NDFL3_1_033_00_05_15_01_1225.СумФактУплПроц;
                        }
                    }
                    // These slots are reset for 9.1, which uses them for the 13% ДоходОбщ and the
                    // professional-expense total.
                    РасчНалБаза_070080090100110120130140150160=default(decimal);
                    РасчНалБаза_7002=default(decimal);
                    // This is a decimal local distinct from region 1's int total of the same name.
                    // It collects every securities expense, loss and investment deduction for 9.1.
                    decimal Sum_30020_40010410050100100_60110_150=default(decimal);
                    if(НалБаза!=null)
                    {
                        // When several sheets carry 13%, the last one in order supplies ДоходОбщ,
                        // because each match overwrites the slot.
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3НалБаза NO_NDFL3_1_033_00_05_15_01_612 in НалБаза)
                        {
                            if(Convert.ToDecimal(NO_NDFL3_1_033_00_05_15_01_612.Ставка)==13)
                            {
                                РасчНалБаза_070080090100110120130140150160=NO_NDFL3_1_033_00_05_15_01_612.РасчНалБаза.ДоходОбщ;
                            }
                        }
                    }
                    // A 13% ДоходОбщ of 0, including the case with no 13% sheet, records 9.1 as
                    // not executed.
                    if(РасчНалБаза_070080090100110120130140150160!=0 &&ИмущНалВычНов.РасчИмущВыч!=null)
                    {
                        if(ДоходПредпр!=null&&ДоходПредпр.ПрофНалВыч!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДоходПредпрПрофНалВыч NO_NDFL3_1_033_00_05_15_01_611 in ДоходПредпр.ПрофНалВыч)
                            {
                                РасчНалБаза_7002+=NO_NDFL3_1_033_00_05_15_01_611.ОбщРасхВыч;
                            }
                        }
                        // Every securities entry contributes its РасхУмДохОпер, all its loss rows
                        // and both investment deductions.
                        if(ДохОперЦБ!=null)
                        {
                        foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ NO_NDFL3_1_033_00_05_15_01_608 in ДохОперЦБ)
                            {
                                Sum_30020_40010410050100100_60110_150+=NO_NDFL3_1_033_00_05_15_01_608.РасхУмДохОпер;
                                if(NO_NDFL3_1_033_00_05_15_01_608.УчетУбыт!=null)
                                {
                                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБУчетУбыт NO_NDFL3_1_033_00_05_15_01_610 in NO_NDFL3_1_033_00_05_15_01_608.УчетУбыт)
                                    {
                                    Sum_30020_40010410050100100_60110_150+=NO_NDFL3_1_033_00_05_15_01_610.УбытУмДохОпер;
                                    }
                                }
                                Sum_30020_40010410050100100_60110_150+=NO_NDFL3_1_033_00_05_15_01_608.ИнвВыч2191Опер;
                                Sum_30020_40010410050100100_60110_150+=NO_NDFL3_1_033_00_05_15_01_608.ИнвВыч2193Опер;
                            }
                        }
                        // Each optional term falls back to 0 through ?? when its block is absent.
                        // Example: ДоходОбщ 1000000, ВычСтандСоц 20000 and ВычНАУвед 100000, with
                        // every other term 0, require НалБаз13БезВыч 880000.
                        if(ИмущНалВычНов.РасчИмущВыч.НалБаз13БезВыч==РасчНалБаза_070080090100110120130140150160-(ДоходПредпр?.ВычПрофИт??0m)-РасчНалБаза_7002-(ДоходОсвПрев?.ДохНеНалОбщ??0m)-(ВычСтандСоц?.РасчВычСтанд?.ОбщВычСтандПер??0m)-(ВычСтандСоц?.РасчВычСоц2192?.ОбщСНВОтчПерНА??0m)-(ВычСтандСоц?.ВычСтандСоц??0m)-(ВычСтандСоц?.РасчИнвВыч?.СумИнвВыч219??0m)-(ИмущНалВычПр?.ОбщИмущВыч??0m)-(ИмущНалВычНов.РасчИмущВыч?.ВычНАУвед??0m)-(ИмущНалВычНов.РасчИмущВыч?.ПроцНАУвед??0m)-Sum_30020_40010410050100100_60110_150)
                        {
                            AddSuccessResult(result, $"9.1", @"если пп. 2.5 Приложения 7 <, > (Раздел 2 строка 010 (по налоговой ставке 13%) - Приложение 3 (п. 3.2 + п. 6.5) - п. 13 Приложения 4 - Приложение 5 (п. 1.7 + п. 3.6.1 + п. 4 + п. 5.1) - п. 10 Приложения 6 - Приложение 7 (пп. 2.3 + пп. 2.4) - Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070), то допущены арифметические ошибки в определении налогооблагаемой базы");
                        }
                        else
                        {
                            AddErrorResult(result, $"9.1", @"если пп. 2.5 Приложения 7 <, > (Раздел 2 строка 010 (по налоговой ставке 13%) - Приложение 3 (п. 3.2 + п. 6.5) - п. 13 Приложения 4 - Приложение 5 (п. 1.7 + п. 3.6.1 + п. 4 + п. 5.1) - п. 10 Приложения 6 - Приложение 7 (пп. 2.3 + пп. 2.4) - Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070), то допущены арифметические ошибки в определении налогооблагаемой базы"); 
                        }
                    }
                    else{AddNotExecuteResult(result, $"9.1");}

                    // Example: Sum_fact 2000000, ВычНовЗачПред 500000, ВычНАУвед 100000 and
                    // РасхНовВычНД 300000 require ОстИВБезПроц 1100000.
                    if(ИмущНалВычНов.РасчИмущВыч.ОстИВБезПроц==Sum_fact-ИмущНалВычНов.РасчИмущВыч.ВычНовЗачПред-ИмущНалВычНов.РасчИмущВыч.ВычНАУвед-ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД)
                    {
                        AddSuccessResult(result, $"9.2", @"если пп. 2.8 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период");
                    }else{ AddErrorResult(result, $"9.2", @"если пп. 2.8 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период"); }
                    // 9.3 repeats the carry-over equality of 9.2.
                    if(ИмущНалВычНов.РасчИмущВыч.ОстИВБезПроц==Sum_fact-ИмущНалВычНов.РасчИмущВыч.ВычНовЗачПред-ИмущНалВычНов.РасчИмущВыч.ВычНАУвед-ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД)
                    {
                        AddSuccessResult(result, $"9.3", @"если пп. 2.8 Приложения 7 < Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то занижена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период");
                    }else{ AddErrorResult(result, $"9.3", @"если пп. 2.8 Приложения 7 < Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3 - пп. 2.6), то занижена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, переходящая на следующий налоговый период"); }

                    // This is the same carry-over balance for interest: Proc − ВычПроцЗачПред −
                    // ПроцНАУвед − ПроцВычНД.
                    if(ИмущНалВычНов.РасчИмущВыч.ОстИВУплПроц==Proc-ИмущНалВычНов.РасчИмущВыч.ВычПроцЗачПред-ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед-ИмущНалВычНов.РасчИмущВыч.ПроцВычНД)
                    {
                        AddSuccessResult(result, $"9.4", @"если пп. 2.9 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то завышена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период");
                    }else{ AddErrorResult(result, $"9.4", @"если пп. 2.9 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то завышена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период"); }

                    // 9.5 repeats the interest carry-over equality of 9.4.
                    if(ИмущНалВычНов.РасчИмущВыч.ОстИВУплПроц==Proc-ИмущНалВычНов.РасчИмущВыч.ВычПроцЗачПред-ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед-ИмущНалВычНов.РасчИмущВыч.ПроцВычНД)
                    {
                        AddSuccessResult(result, $"9.5", @"если пп. 2.9 Приложения 7 < Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то занижена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период");
                    }else{ AddErrorResult(result, $"9.5", @"если пп. 2.9 Приложения 7 < Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4 - пп. 2.7), то занижена сумма уплаченных процентов по целевым займам (кредитам), переходящая на следующий налоговый период"); }

                    // Example: Sum_fact 2000000, ВычНовЗачПред 500000 and ВычНАУвед 100000 allow
                    // РасхНовВычНД of up to 1400000.
                    if(ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД<=Sum_fact-ИмущНалВычНов.РасчИмущВыч.ВычНовЗачПред-ИмущНалВычНов.РасчИмущВыч.ВычНАУвед)
                    {
                        AddSuccessResult(result, $"9.6", @"если пп. 2.6 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации");
                    }else{ AddErrorResult(result, $"9.6", @"если пп. 2.6 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1 - пп. 2.3), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации"); }

                    // The base before the deduction must cover both of this year's amounts, and
                    // equality passes.
                    if(ИмущНалВычНов.РасчИмущВыч.НалБаз13БезВыч>=ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД+ИмущНалВычНов.РасчИмущВыч.ПроцВычНД)
                    {
                        AddSuccessResult(result, $"9.7", @"если п. 2.5 Приложения 7 < Приложение 7 (пп. 2.6 + пп. 2.7), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья и уплату процентов, принимаемая к зачету в онп на основании декларации");
                    }else{ AddErrorResult(result, $"9.7", @"если п. 2.5 Приложения 7 < Приложение 7 (пп. 2.6 + пп. 2.7), то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья и уплату процентов, принимаемая к зачету в онп на основании декларации"); }

                    // Example: НалБаз13БезВыч 500000 allows РасхНовВычНД of up to 500000, in which
                    // case 9.7 leaves no room for ПроцВычНД.
                    if(ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД<=ИмущНалВычНов.РасчИмущВыч.НалБаз13БезВыч)
                    {
                        AddSuccessResult(result, $"9.8", @"если пп. 2.6 Приложения 7 > пп. 2.5 Приложения 7, то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации");
                    }else{ AddErrorResult(result, $"9.8", @"если пп. 2.6 Приложения 7 > пп. 2.5 Приложения 7, то завышена сумма документально подтвержденных расходов на новое строительство или приобретение жилья, принимаемая к зачету в онп на основании декларации"); }

                    // Example: НалБаз13БезВыч 500000 with РасхНовВычНД 300000 allows ПроцВычНД of
                    // up to 200000.
                    if(ИмущНалВычНов.РасчИмущВыч.ПроцВычНД<=ИмущНалВычНов.РасчИмущВыч.НалБаз13БезВыч-ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД)
                    {
                        AddSuccessResult(result, $"9.9", @"если пп. 2.7 Приложения 7 > Приложение 7 (пп. 2.5 - пп. 2.6), то завышена сумма документально подтвержденных расходов на уплату процентов, принимаемая к зачету в онп на основании декларации");
                    }else{ AddErrorResult(result, $"9.9", @"если пп. 2.7 Приложения 7 > Приложение 7 (пп. 2.5 - пп. 2.6), то завышена сумма документально подтвержденных расходов на уплату процентов, принимаемая к зачету в онп на основании декларации"); }

                    // Example: Proc 400000 with ВычПроцЗачПред 100000 and ПроцНАУвед 50000 allows
                    // ПроцВычНД of up to 250000.
                    if(ИмущНалВычНов.РасчИмущВыч.ПроцВычНД<=Proc-ИмущНалВычНов.РасчИмущВыч.ВычПроцЗачПред-ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед)
                    {
                        AddSuccessResult(result, $"9.10", @"если пп. 2.7 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4), то завышена сумма уплаченных процентов по целевым займам (кредитам), принимаемая для целей имущественного налогового вычета за отчетный налоговый период");
                    }else{ AddErrorResult(result, $"9.10", @"если пп. 2.7 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2 - пп. 2.4), то завышена сумма уплаченных процентов по целевым займам (кредитам), принимаемая для целей имущественного налогового вычета за отчетный налоговый период");  }

                    // Example: Sum_fact 2000000 with ВычНовЗачПред 500000 allows ВычНАУвед of up
                    // to 1500000.
                    if(ИмущНалВычНов.РасчИмущВыч.ВычНАУвед<=Sum_fact-ИмущНалВычНов.РасчИмущВыч.ВычНовЗачПред)
                    {
                        AddSuccessResult(result, $"9.11", @"если пп. 2.3 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1), то завышена сумма имущественного налогового вычета, предоставленная налоговым агентом на основании Уведомления");
                    }else{ AddErrorResult(result, $"9.11", @"если пп. 2.3 Приложения 7 > Приложение 7 (пп. 1.8 - пп. 2.1), то завышена сумма имущественного налогового вычета, предоставленная налоговым агентом на основании Уведомления");  }

                    // Example: Proc 400000 with ВычПроцЗачПред 100000 allows ПроцНАУвед of up to
                    // 300000.
                    if(ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед<=Proc-ИмущНалВычНов.РасчИмущВыч.ВычПроцЗачПред)
                    {
                        AddSuccessResult(result, $"9.12", @"если пп. 2.4 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2), то завышена сумма уплаченных процентов по целевым займам (кредитам), предоставленная налоговым агентом на основании Уведомления");
                    }else{ AddErrorResult(result, $"9.12", @"если пп. 2.4 Приложения 7 > Приложение 7 (пп. 1.9 - пп. 2.2), то завышена сумма уплаченных процентов по целевым займам (кредитам), предоставленная налоговым агентом на основании Уведомления"); }

                    // These limits are inclusive: 2000000 for expenses here, and 3000000 for
                    // interest in 9.15–9.16.
                    if(Sum_fact<=2000000)
                    {
                        AddSuccessResult(result, $"9.13", @"если сумма строк 080 всех листов Приложений 7 > 2000000 руб., то завышена сумма имущественного налогового вычета");
                    }else{ AddErrorResult(result, $"9.13", @"если сумма строк 080 всех листов Приложений 7 > 2000000 руб., то завышена сумма имущественного налогового вычета");}

                    // Example: 500000 + 100000 + 300000 + 1100000 = 2000000, which passes exactly
                    // at the limit.
                    if(ИмущНалВычНов.РасчИмущВыч.ВычНовЗачПред+ИмущНалВычНов.РасчИмущВыч.ВычНАУвед+ИмущНалВычНов.РасчИмущВыч.РасхНовВычНД+ИмущНалВычНов.РасчИмущВыч.ОстИВБезПроц<=2000000)
                    {
                        AddSuccessResult(result, $"9.14",@"если Приложение 7 (пп. 2.1 + пп. 2.3 + пп. 2.6 + пп. 2.8) > 2000000 руб., то завышена сумма имущественного налогового вычета");
                    }else{ AddErrorResult(result, $"9.14", @"если Приложение 7 (пп. 2.1 + пп. 2.3 + пп. 2.6 + пп. 2.8) > 2000000 руб., то завышена сумма имущественного налогового вычета"); }

                    // Example: 1000000 + 200000 + 300000 + 1500000 = 3000000, which passes exactly
                    // at the limit.
                    if(ИмущНалВычНов.РасчИмущВыч.ВычПроцЗачПред+ИмущНалВычНов.РасчИмущВыч.ПроцНАУвед+ИмущНалВычНов.РасчИмущВыч.ПроцВычНД+ИмущНалВычНов.РасчИмущВыч.ОстИВУплПроц<=3000000)
                    {
                        AddSuccessResult(result, $"9.15",@"если Приложение 7 (пп. 2.2 + пп. 2.4 + пп. 2.7 + пп. 2.9) > 3000000 руб., то завышена сумма имущественного налогового вычета");
                    }else{ AddErrorResult(result, $"9.15", @"если Приложение 7 (пп. 2.2 + пп. 2.4 + пп. 2.7 + пп. 2.9) > 3000000 руб., то завышена сумма имущественного налогового вычета"); }

                    // Proc is the total over all property objects, so the 3000000 limit applies to
                    // the sum, not to each object separately.
                    if(Proc<=3000000)
                    {
                        AddSuccessResult(result, $"9.16", @"если сумма строк 090 всех листов Приложений 7 > 3000000 руб., то завышена сумма имущественного налогового вычета");
                    }else{ AddErrorResult(result, $"9.16", @"если сумма строк 090 всех листов Приложений 7 > 3000000 руб., то завышена сумма имущественного налогового вычета"); }
                    }else{ AddNotExecuteResult(result, $"9.1 - 9.16"); }
                #endregion

                #region 10.1, 10.2
                // Region 10 adds one 10.1 and one 10.2 result per securities entry, each series
                // numbered from 1.
                if(ДохОперЦБ!=null)
                {
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ ФайлДокументНДФЛ3ДохОперЦБ_2 in ДохОперЦБ)
                    {
                        count_7+=1;
                        // Equality passes, and one result is added per securities entry.
                        if(ФайлДокументНДФЛ3ДохОперЦБ_2.РасхУмДохОпер<=ФайлДокументНДФЛ3ДохОперЦБ_2.РасхРеалЦБ)
                        {
                            AddSuccessResult(result, $"10.1 - экземпляр {count_7}", @"если строка 040 Приложения 8 > строки 030 Приложения 8, то завышена общая сумма расходов, принимаемых в уменьшение доходов");
                        }else{ AddErrorResult(result, $"10.1 - экземпляр {count_7}", @"если строка 040 Приложения 8 > строки 030 Приложения 8, то завышена общая сумма расходов, принимаемых в уменьшение доходов");  }
                    }
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБ ФайлДокументНДФЛ3ДохОперЦБ_3 in ДохОперЦБ)
                    {
                        // The loss total is cleared per entry, so each comparison uses only that
                        // entry's УчетУбыт rows.
                        РасчНалБаза_070080090100110120130140150160=default(decimal);
                        count_7+=1;
                        if(ФайлДокументНДФЛ3ДохОперЦБ_3.УчетУбыт!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохОперЦБУчетУбыт ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_1 in ФайлДокументНДФЛ3ДохОперЦБ_3.УчетУбыт)
                            {
                                РасчНалБаза_070080090100110120130140150160+=ФайлДокументНДФЛ3ДохОперЦБУчетУбыт_1.УбытУмДохОпер;
                            }
                        }
                        // Example: ДохСовОпер 500000 with РасхУмДохОпер 300000, losses of 50000
                        // and investment deductions of 100000 and 50000 passes exactly at 500000.
                        if(ФайлДокументНДФЛ3ДохОперЦБ_3.ДохСовОпер>=ФайлДокументНДФЛ3ДохОперЦБ_3.РасхУмДохОпер+РасчНалБаза_070080090100110120130140150160+ФайлДокументНДФЛ3ДохОперЦБ_3.ИнвВыч2191Опер+ФайлДокументНДФЛ3ДохОперЦБ_3.ИнвВыч2193Опер)
                        {
                            AddSuccessResult(result, $"10.2 - экземпляр {count_7}", @"если строка 020 Приложения 8 < Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070), то завышена общая сумма расходов (убытков), принимаемых в уменьшение доходов");
                        }else{ AddErrorResult(result, $"10.2 - экземпляр {count_7}", @"если строка 020 Приложения 8 < Приложение 8 (строка 040 + строка 052 + строка 060 + строка 070), то завышена общая сумма расходов (убытков), принимаемых в уменьшение доходов");  }
                    }
                }else{ AddNotExecuteResult(result, $"10.1-10.2");}
                #endregion

                #region 11.1, 11.2
                if(ВычСоцИнв219!=null&&ВычСоцИнв219.РасчПенсВзнос!=null)
                {
                    // 11.1–11.2 run when either contribution list is present. The missing list
                    // contributes 0.
                    if(ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч!=null || ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч!=null)
                    {
                        РасчНалБаза_070080090100110120130140150160=default(decimal);
                        // This holds the single additional-contribution amount, because
                        // РасчДопСВВыч is one block, not a list.
                        decimal РасчНалБаза_1390=default(decimal);
                        if(ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч NO_NDFL3_1_033_00_05_15_01_1104 in ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч)
                            {
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_1104.СумВзносУпл;
                            }
                        }
                        if(ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч!=null)
                        {
                            РасчНалБаза_1390=ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч.СумВзносУпл;
                        }
                        // Example: contribution rows of 30000 and 20000 plus an additional
                        // contribution of 10000 require ОбщВзносВыч 60000.
                        if(ВычСоцИнв219.РасчПенсВзнос.ОбщВзносВыч==РасчНалБаза_070080090100110120130140150160+РасчНалБаза_1390)
                        {
                            AddSuccessResult(result, $"11.1", @"если п. 2 Расчета к Приложению 5 > суммы строк 060 и 070 по всем Расчетам к Приложению 5, то завышена сумма социальных налоговых вычетов");
                        }else{ AddErrorResult(result, $"11.1", @"если п. 2 Расчета к Приложению 5 > суммы строк 060 и 070 по всем Расчетам к Приложению 5, то завышена сумма социальных налоговых вычетов"); }

                        // 11.2 rebuilds both totals from zero and tests the same equality as 11.1.
                        РасчНалБаза_070080090100110120130140150160=default(decimal);
                         РасчНалБаза_1390=default(decimal);
                        if(ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч!=null)
                        {
                            foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ВычСоцИнв219РасчПенсВзносРасчПСВВыч NO_NDFL3_1_033_00_05_15_01_111 in ВычСоцИнв219.РасчПенсВзнос.РасчПСВВыч)
                            {
                                РасчНалБаза_070080090100110120130140150160+=NO_NDFL3_1_033_00_05_15_01_111.СумВзносУпл;
                            }
                        }
                        if(ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч!=null)
                        {
                            РасчНалБаза_1390=ВычСоцИнв219.РасчПенсВзнос.РасчДопСВВыч.СумВзносУпл;
                        }
                        if(ВычСоцИнв219.РасчПенсВзнос.ОбщВзносВыч==РасчНалБаза_070080090100110120130140150160+РасчНалБаза_1390)
                        {
                            AddSuccessResult(result, $"11.2", @"если п. 2 Расчета к Приложению 5 < суммы строк 060 и 070 по всем Расчетам к Приложению 5, то занижена сумма социальных налоговых вычетов");
                        }else{ AddErrorResult(result, $"11.2", @"если п. 2 Расчета к Приложению 5 < суммы строк 060 и 070 по всем Расчетам к Приложению 5, то занижена сумма социальных налоговых вычетов"); }

                    }else{ AddNotExecuteResult(result, $"11.1-11.2"); }
                }else{ AddNotExecuteResult(result, $"11.1-11.2"); }
                #endregion

                #region 12.1, 12.2
                // Region 12 adds one 12.1 and one 12.2 entry per sold object, each series numbered
                // from 1.
                if(ДохПродОНИ!=null)
                {
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохПродОНИ ФайлДокументНДФЛ3ДохПродОНИ_1 in ДохПродОНИ)
                    {
                        count_7+=1;
                        // 12.1 runs only when the contract price is at least the cadastral value
                        // with its coefficient, and then expects the taxable income to equal the
                        // price. 12.2 is the mirror case. When the two values are equal, both run
                        // and both expect the same amount. Example: price 5000000 with
                        // КадСтоимКоэф 3500000 expects ДохПродНалОбл 5000000, and 12.2 is recorded
                        // as not executed for that object.
                        if(ФайлДокументНДФЛ3ДохПродОНИ_1.ДохПродЦенаДог>=ФайлДокументНДФЛ3ДохПродОНИ_1.КадСтоимКоэф)
                        {
                            if(ФайлДокументНДФЛ3ДохПродОНИ_1.ДохПродНалОбл==ФайлДокументНДФЛ3ДохПродОНИ_1.ДохПродЦенаДог)
                            {
                               AddSuccessResult(result, $"12.1 - экземпляр {count_7}", @"Если строка 050 Расчета к Приложению 1 < строки 030 Расчета к Приложению 1, при условии, что строка 030 Расчета к Приложению 1 >, = строке 040 Расчета к Приложению 1, то занижена сумма дохода от продажи объекта недвижимого имущества в целях налогообложения");
                            }else{ AddErrorResult(result, $"12.1 - экземпляр {count_7}", @"Если строка 050 Расчета к Приложению 1 < строки 030 Расчета к Приложению 1, при условии, что строка 030 Расчета к Приложению 1 >, = строке 040 Расчета к Приложению 1, то занижена сумма дохода от продажи объекта недвижимого имущества в целях налогообложения");}
                        }else{ AddNotExecuteResult(result, $"12.1 - экземпляр {count_7}"); }
                    }

                    // 12.2 walks the objects again with its own numbering from 1.
                    count_7=0;
                    foreach(NO_NDFL3_1_033_00_05_15_01.ФайлДокументНДФЛ3ДохПродОНИ ФайлДокументНДФЛ3ДохПродОНИ_2 in ДохПродОНИ)
                    {
                        count_7+=1;
                        if(ФайлДокументНДФЛ3ДохПродОНИ_2.КадСтоимКоэф>=ФайлДокументНДФЛ3ДохПродОНИ_2.ДохПродЦенаДог)
                        {
                            // Example: a price of 2000000 against КадСтоимКоэф 3500000 expects
                            // ДохПродНалОбл 3500000, and 12.1 is then recorded as not executed for
                            // that object.
                            if(ФайлДокументНДФЛ3ДохПродОНИ_2.ДохПродНалОбл==ФайлДокументНДФЛ3ДохПродОНИ_2.КадСтоимКоэф)
                            {
                                AddSuccessResult(result, $"12.2 - экземпляр {count_7}", @"Если строка 050 Расчета к Приложению 1 < строки 040 Расчета к Приложению 1, при условии, что строка 040 Расчета к Приложению 1 >, = строке 030 Расчета к Приложению 1, то занижена сумма дохода от продажи объекта недвижимого имущества в целях налогообложения");
                            }else{ AddErrorResult(result, $"12.2 - экземпляр {count_7}", @"Если строка 050 Расчета к Приложению 1 < строки 040 Расчета к Приложению 1, при условии, что строка 040 Расчета к Приложению 1 >, = строке 030 Расчета к Приложению 1, то занижена сумма дохода от продажи объекта недвижимого имущества в целях налогообложения");}
                        }else{ AddNotExecuteResult(result, $"12.2 - экземпляр {count_7}"); }
                    }
                }else{ AddNotExecuteResult(result, $"12.1-12.2"); }
                #endregion

                #region 13.1, 13.2, 13.3, 13.4, 13.5, 13.6
                if(РасчАвансПлат!=null)
                {
                    // Convert.ToDecimal turns a null into 0. A missing НалБазаИсч block therefore
                    // fails the > 0 test, and 13.1 is recorded as not executed. Missing СумПолДох,
                    // СумПрофВыч or СумСтандВыч blocks count as 0 in the subtraction.
                    if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч?.ЗаКв)>0)
                    {
                        // Equality passes. Example: СумПолДох 300000, СумПрофВыч 60000 and
                        // СумСтандВыч 1400 require a base of at least 238600.
                        if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.ЗаКв)>=Convert.ToDecimal(РасчАвансПлат.СумПолДох?.ЗаКв)-Convert.ToDecimal(РасчАвансПлат.СумПрофВыч?.ЗаКв)-Convert.ToDecimal(РасчАвансПлат.СумСтандВыч?.ЗаКв))
                        {
                            AddSuccessResult(result, "13.1", @"Если строка 040 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 010 - строка 020 - строка 030), при условии, что строка 040 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за первый квартал");
                        }else{ AddErrorResult(result, "13.1", @"Если строка 040 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 010 - строка 020 - строка 030), при условии, что строка 040 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за первый квартал");}
                    }else{ AddNotExecuteResult(result, "13.1");}

                    // 13.2 applies the 13.1 test to the half-year column ЗаПг. Example: 600000 −
                    // 120000 − 2800 = 477200 is the lowest base that passes.
                    if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч?.ЗаПг)>0)
                    {
                        if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.ЗаПг)>=Convert.ToDecimal(РасчАвансПлат.СумПолДох?.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумПрофВыч?.ЗаПг)-Convert.ToDecimal(РасчАвансПлат.СумСтандВыч?.ЗаПг))
                        {
                            AddSuccessResult(result, "13.2", @"Если строка 041 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 011 - строка 021 - строка 031), при условии, что строка 041 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за полугодие");
                        }else{ AddErrorResult(result, "13.2", @"Если строка 041 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 011 - строка 021 - строка 031), при условии, что строка 041 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за полугодие"); }
                    }else{ AddNotExecuteResult(result, "13.2"); }

                    // 13.3 applies the same test to the nine-month column. Example: 900000 −
                    // 180000 − 4200 = 715800 is the lowest base that passes.
                    if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч?.За9м)>0)
                    {
                        if(Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.За9м)>=Convert.ToDecimal(РасчАвансПлат.СумПолДох?.За9м)-Convert.ToDecimal(РасчАвансПлат.СумПрофВыч?.За9м)-Convert.ToDecimal(РасчАвансПлат.СумСтандВыч?.За9м))
                        {
                            AddSuccessResult(result, "13.3", @"Если строка 042 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 012 - строка 022 - строка 032), при условии, что строка 042 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за 9 месяцев");
                        }else{ AddErrorResult(result, "13.3", @"Если строка 042 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 012 - строка 022 - строка 032), при условии, что строка 042 Расчета к Приложению 3 > 0, то занижена налоговая база для исчисления авансового платежа по НДФЛ за 9 месяцев"); }
                    }else{ AddNotExecuteResult(result, "13.3"); }

                    // 13.4–13.6 need both the advance block and the base block. If either is
                    // missing, each of the three is recorded as not executed.
                    if(РасчАвансПлат.СумИсчАванс!=null && РасчАвансПлат.НалБазаИсч!=null)
                    {
                        // The literal 0.13m keeps the product in decimal with no rounding. A base
                        // of 238600 needs an advance of at least 31018.
                        if(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаКв)>=Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.ЗаКв)*0.13m)
                        {
                            AddSuccessResult(result, "13.4", @"Если строка 050 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 040 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за первый квартал");
                        }else{ AddErrorResult(result, "13.4", @"Если строка 050 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 040 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за первый квартал"); }
                    }else{ AddNotExecuteResult(result, "13.4");}

                    if(РасчАвансПлат.СумИсчАванс!=null && РасчАвансПлат.НалБазаИсч!=null)
                    {
                        // Example: a half-year base of 500000 needs an advance of at least 65000,
                        // and exactly 65000 passes.
                        if(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.ЗаПг)>=Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.ЗаПг)*0.13m)
                        {
                            AddSuccessResult(result, "13.5", @"Если строка 051 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 041 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за полугодие");
                        }else{ AddErrorResult(result, "13.5", @"Если строка 051 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 041 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за полугодие"); }
                    }else{ AddNotExecuteResult(result, "13.5"); }

                    if(РасчАвансПлат.СумИсчАванс!=null && РасчАвансПлат.НалБазаИсч!=null)
                    {
                        // Example: a nine-month base of 700000 needs an advance of at least 91000.
                        if(Convert.ToDecimal(РасчАвансПлат.СумИсчАванс.За9м)>=Convert.ToDecimal(РасчАвансПлат.НалБазаИсч.За9м)*0.13m)
                        {
                            AddSuccessResult(result, "13.6", @"Если строка 052 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 042 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за 9 месяцев"); }
                        else{ AddErrorResult(result, "13.6", @"Если строка 052 Расчета к Приложению 3 < Расчет к Приложению 3 (строка 042 * 0,13), то занижена сумма исчисленного авансового платежа по НДФЛ за 9 месяцев"); }
                    }else{ AddNotExecuteResult(result, "13.6"); }
                }
                else{ AddNotExecuteResult(result, "13.1-13.6"); }
                #endregion
            }
            return result;
        }
    }
}
