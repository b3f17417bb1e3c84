/*
 * Runs a fixed sequence of numbered consistency rules over one declaration and up to five kinds of
 * related document, and records a success, an error or a "not run" entry for each rule in one
 * result list. Execute first takes the declaration from the environment and deserializes every
 * related document whose Knd it recognizes. It then caches nested blocks of the declaration in
 * locals that the later rules read. The rules run in source order, 1.2 through 1.44 and then 2.1
 * through 2.13, and none depends on another's outcome. Declaration amounts are text, turned into
 * numbers by GetDoubleFromString or decimal.Parse, while ledger totals are already decimal.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_08_01;
using LANBEREL.Repository.DAL.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_08_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_08_01;
using System.Xml.Serialization;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_08_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_08_01;
using LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_08_01;
using NO_NDS_1_003_00_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_1_003_00_05_08_01;
using NO_NDS_8_1_003_01_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_8_1_003_01_05_08_01;
using NO_NDS_81_1_003_02_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_81_1_003_02_05_08_01;
using NO_NDS_9_1_003_03_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_9_1_003_03_05_08_01;
using NO_NDS_91_1_003_04_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_91_1_003_04_05_08_01;
using NO_NDS_12_1_003_07_05_08_01 = LANBEREL.CameralCheckModel.Entities.NO_NDS_12_1_003_07_05_08_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
    /// <summary>
    /// Declares no fields of its own. Every value used by the rules lives in locals of Execute, so
    /// nothing computed in one call carries over to the next.
    /// </summary>
    public class NO_NDS_1_003_00_05_08_01_Check : BaseDeclarationCheck
    {
        /// <summary>
        /// Returns the filled list typed as IEnumerable. The declaration is reached only through
        /// env.GetDeclaration, and related documents only through their Knd and Content. An
        /// exception from the cast, from deserialization or from an int or decimal parse leaves
        /// Execute without returning any of the results gathered so far.
        /// </summary>
        public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
        {
            #region Объявление переменных
            // Root of the declaration. Every Nds local below is a reference into its Документ.НДС
            // tree, read once so that a rule's null test and its reads see the same block.
            NO_NDS_1_003_00_05_08_01.Файл Dec;
            // The five ledger locals start as null, so a missing related document can be told
            // apart from a present but empty one. Each rule tests the locals it needs before
            // reading them.
            ФайлДокументКнигаПокуп BuyKnig = null;
            ФайлДокументКнигаПокупДЛ BuyKnigDl = null;
            ФайлДокументКнигаПрод SaleKnig = null;
            ФайлДокументКнигаПродДЛ SaleKnigDl = null;
            // Invoice array from the Knd 0000120 document. Null means no such document was
            // supplied. An empty array still lets the rules that need it run, and its sums are 0.
            ФайлДокументВыстСчФ_1735[] Schet1735 = null;
            // Receives every outcome. Each AddSuccessResult, AddErrorResult and
            // AddNotExecuteResult call gets this list and the rule id.
            IList<ICameralCheckResult> errorList;
            // Correction number as an integer. Its parse below sets the handling of empty and
            // non-numeric text.
            int CorNom;
            // Each Nds local points at one sub-block of Dec.Документ.НДС, or of СумУпл164 within
            // it. Null means the element was absent from the XML, and that is how each rule
            // decides whether it can run.
            ФайлДокументНДССумУплНП Nds212;
            // Nds212x holds a lazily evaluated OfType sequence, so every foreach over it in 1.2,
            // 1.3, 1.26, 1.27 and 2.3 walks the underlying array again.
            IEnumerable<ФайлДокументНДССумУплНА> Nds212x;
            // Reporting year kept as raw text. Rules 1.5 and 1.6 compare it with each year entry's
            // ГодОтч.
            string god;
            ФайлДокументНДСНалПодтв0 Nds215;
            ФайлДокументНДСНалВычПред0 Nds216;
            ФайлДокументНДСНалНеПодтв0 Nds217;
            ФайлДокументНДССумУпл164 Nds218;
            ФайлДокументНДССумУпл164СумНалОб Nds2118;
            ФайлДокументНДССумУпл164СумНалВыч Nds2119;
            // Rows of СумВосУпл. Rules 1.5 and 1.6 run only when this array exists.
            ФайлДокументНДССумУпл164СумВосУпл[] Nds2120;
            // Rows of СумВычИн. Rule 1.13 sums their СумНалИсч and rule 1.14 their СумНалВыч.
            ФайлДокументНДССумУпл164СведНалГодИ[] Nds2121;
            // Scratch values for rule 1.3 only. They hold the three components of one СумУплНА row
            // and are overwritten for every matching row.
            double _с010116Гр5Итог1;
            double _с010116Гр5Итог2;
            double _с010116Гр5Итог3;
            #endregion
            
            #region Подгружаем документы
            // Takes whichever declaration the environment returns, with no filter. The cast throws
            // if that declaration was not deserialized into this schema's Файл type.
            Dec = (NO_NDS_1_003_00_05_08_01.Файл)env.GetDeclaration(t => true).DeserializedRepresentation;
            // Related documents are optional. Any ledger or journal that is not found stays null,
            // and every rule that needs it records "not run" instead of failing.
            if (relatedDocuments != null)
            {
                // If two related documents share a Knd, the later one in the sequence overwrites
                // the earlier, so only the last book of each kind is checked.
                foreach (var doc in relatedDocuments)
                {
                    // Knd selects which schema each related document is deserialized with. A
                    // document with any other Knd is ignored.
                    if (doc.Knd == "0000080")
                    {
                        // A new XmlSerializer is built for every matching document. The cast of
                        // doc to IContentEntity throws if the document does not carry raw content.
                        XmlSerializer Serializer80 = new XmlSerializer(typeof(NO_NDS_8_1_003_01_05_08_01.Файл));
                        // Only the КнигаПокуп element of the deserialized file is kept.
                        // XmlSerializer.Deserialize throws InvalidOperationException when the XML
                        // does not fit the schema, and that ends Execute before any rule runs.
                        // BuyKnig later feeds 1.22, 1.25, 1.28 to 1.32, 2.4 and 2.5.
                        BuyKnig = ((NO_NDS_8_1_003_01_05_08_01.Файл)Serializer80.Deserialize(doc.Content)).Документ.КнигаПокуп;
                    }
                    if (doc.Knd == "0000081")
                    {
                        XmlSerializer Serializer81 = new XmlSerializer(typeof(NO_NDS_81_1_003_02_05_08_01.Файл));
                        // Same pattern for Knd 0000081. Only КнигаПокупДЛ is kept, and it feeds
                        // 1.22, 1.25, 1.28 to 1.31, 1.33, 2.4 and 2.6.
                        BuyKnigDl = ((NO_NDS_81_1_003_02_05_08_01.Файл)Serializer81.Deserialize(doc.Content)).Документ.КнигаПокупДЛ;
                    }
                    if (doc.Knd == "0000090")
                    {
                        XmlSerializer Serializer90 = new XmlSerializer(typeof(NO_NDS_9_1_003_03_05_08_01.Файл));
                        // Same pattern for Knd 0000090. КнигаПрод feeds 1.23, 1.25 to 1.27, 1.34
                        // to 1.38, 2.3 and 2.7 to 2.9.
                        SaleKnig = ((NO_NDS_9_1_003_03_05_08_01.Файл)Serializer90.Deserialize(doc.Content)).Документ.КнигаПрод;
                    }
                    if (doc.Knd == "0000091")
                    {
                        XmlSerializer Serializer91 = new XmlSerializer(typeof(NO_NDS_91_1_003_04_05_08_01.Файл));
                        // Same pattern for Knd 0000091. КнигаПродДЛ feeds 1.23, 1.25 to 1.27, 1.39
                        // to 1.43, 2.3 and 2.10 to 2.12.
                        SaleKnigDl = ((NO_NDS_91_1_003_04_05_08_01.Файл)Serializer91.Deserialize(doc.Content)).Документ.КнигаПродДЛ;
                    }                                        
                    if (doc.Knd == "0000120")
                    {
                        XmlSerializer Serializer12 = new XmlSerializer(typeof(NO_NDS_12_1_003_07_05_08_01.Файл));
                        // Same pattern for Knd 0000120, except that an array of invoices is kept
                        // rather than a single element. It feeds 1.24, 1.44 and 2.13.
                        Schet1735 = ((NO_NDS_12_1_003_07_05_08_01.Файл)Serializer12.Deserialize(doc.Content)).Документ.ВыстСчФ_1735;
                    }
                }
            }
            #endregion

            #region Выполнение проверок
            // A new list for every call, so results of one declaration never mix with those of
            // another.
            errorList = new List<ICameralCheckResult>();
            // A null or empty correction number becomes 0. Any other text must be an integer, or
            // int.Parse throws and no rule is recorded.
            CorNom = !string.IsNullOrEmpty(Dec.Документ.НомКорр) ? int.Parse(Dec.Документ.НомКорр) : 0;
            // СумУплНП block. It supplies СумПУ_1731 and СумПУ_1735 to 1.20, 1.21, 1.24, 1.25, 2.2
            // and 2.13.
            Nds212 = Dec.Документ.НДС.СумУплНП;
            // OfType drops null entries and entries of other types, so the loops below never see a
            // null row.
            Nds212x = (Dec.Документ.НДС.СумУплНА != null) ? Dec.Документ.НДС.СумУплНА.OfType<ФайлДокументНДССумУплНА>() : null;
            // Reporting year of the declaration, used as the filter for the appendix year entries
            // in 1.5 and 1.6.
            god = Dec.Документ.ОтчетГод;
            // НалПодтв0 block, used by 1.15, 1.20, 1.21, 1.27, 1.28, 2.2, 2.3 and 2.4.
            Nds215 = Dec.Документ.НДС.НалПодтв0;
            // НалВычПред0 block, used by 1.16, 1.17, 1.20, 1.21, 1.28, 2.2 and 2.4.
            Nds216 = Dec.Документ.НДС.НалВычПред0;
            // НалНеПодтв0 block, used by 1.18 to 1.21, 1.27, 1.28, 2.2, 2.3 and 2.4.
            Nds217 = Dec.Документ.НДС.НалНеПодтв0;
            // СумУпл164 block. Its НалПУ164 is read by 1.9, 1.10, 1.20, 1.21, 2.1 and 2.2, and its
            // sub-blocks are split out below.
            Nds218 = Dec.Документ.НДС.СумУпл164;
            // The null-conditional access leaves every derived block null when СумУпл164 is
            // absent, and each rule then tests its own inputs.
            Nds2118 = Nds218?.СумНалОб;
            // СумНалВыч sub-block, holding the deduction lines summed in 1.8 and the total
            // НалВычОбщ used by several later rules.
            Nds2119 = Nds218?.СумНалВыч;
            // When this is non-null, Nds218 and its СумВосУпл are known to be non-null, so the
            // direct re-read through Dec is equivalent.
            Nds2120 = Nds218?.СумВосУпл != null ? Dec.Документ.НДС.СумУпл164.СумВосУпл : null;
            // Same pattern as Nds2120, for the СумВычИн rows.
            Nds2121 = Nds218?.СумВычИн != null ? Dec.Документ.НДС.СумУпл164.СумВычИн : null;

            #region Раздел 1
            #region Раздел 3 Стр. 180 графа 3
            // Rule 1.2 runs only when СумУплНА rows exist. Without them it records "not run" even
            // if Nds2119 carries a value.
            if (Nds212x != null)                            //1.2
            {
                // Becomes true as soon as any row's code lies outside the accepted three. Once
                // set, it stays set for the rest of the scan.
                bool otherCode = false;
                // Every row is scanned, with no early exit, so one row with another code is enough
                // to set the flag.
                foreach (ФайлДокументНДССумУплНА row in Nds212x)
                {
                    // The three accepted codes are compared with the text form of КодОпер.
                    if (row.КодОпер.ToString() != "1011705" && row.КодОпер.ToString() != "1011707" && row.КодОпер.ToString() != "1011714")
                        otherCode = true;
                }
                // Read before the flag is known, and 0 when СумНалВыч is absent. Example: every
                // row coded 1011705 and no СумНалВыч give val0 = 0 and a pass, while НалУплПокНА =
                // 150 gives a failure.
                double val0 = Nds2119 != null ? GetDoubleFromString(Nds2119.НалУплПокНА) : 0;
                // If any row carries an operation code outside the three listed, rule 1.2 records
                // nothing at all: no pass, no failure, no "not run".
                if (!otherCode)
                {
                    // The values come from doubles parsed from text, so only an exact zero counts
                    // as a pass. A negative value also records nothing.
                    if (val0 == 0)
                        AddSuccessResult(errorList, "1.2", " р. 3 ст. 180 гр. 3 = 0");
                    // Any positive amount fails the rule, whatever its size.
                    if (val0 > 0)
                        AddErrorResult(errorList, "1.2", "р. 3 ст. 180 гр. 3 > 0, вычет необоснован");
                }
            }
            else AddNotExecuteResult(errorList, "1.2");
            #endregion

            #region Раздел 2 Стр. 060
            // Rule 1.3 checks each СумУплНА row on its own rather than one total across rows.
            if (Nds212x != null)                            //1.3
            {
                // This rule produces one result per row, so the list can hold several 1.3 entries.
                // Rows with other operation codes each add a "not run" entry.
                foreach (ФайлДокументНДССумУплНА row in Nds212x)
                {
                    // Only two of the three codes accepted by 1.2 are checked here. A row coded
                    // 1011714 falls to the else branch and adds a "not run" entry.
                    if (row.КодОпер.ToString() == "1011705" || row.КодОпер.ToString() == "1011707")
                    {
                        // СумИсчисл is the checked figure and the next three values are its parts.
                        // Example: СумИсчислОтгр = 1000, СумИсчислОпл = 200 and СумИсчислНА = 150
                        // give 1050, which СумИсчисл must equal.
                        double val0 = GetDoubleFromString(row.СумИсчисл);
                        _с010116Гр5Итог1 = GetDoubleFromString(row.СумИсчислОтгр);
                        _с010116Гр5Итог2 = GetDoubleFromString(row.СумИсчислОпл);
                        _с010116Гр5Итог3 = GetDoubleFromString(row.СумИсчислНА);
                        // This is an exact double comparison. For example, 0.1 + 0.2 - 0 does not
                        // equal 0.3 in double arithmetic. It works only as long as the amounts are
                        // whole units.
                        if (val0 == _с010116Гр5Итог1 + _с010116Гр5Итог2 - _с010116Гр5Итог3)
                            AddSuccessResult(errorList, "1.3", " р. 2 ст. 060 = р. 2 (ст. 080 + ст. 090 - ст. 100)");
                        else
                            AddErrorResult(errorList, "1.3", "р. 2 ст. 060 != р. 2 (ст. 080 + ст. 090 - ст. 100)");
                    }
                    else AddNotExecuteResult(errorList, "1.3");
                }
            }
            else AddNotExecuteResult(errorList, "1.3");

            // Rule 1.4 is always reported as not run.
            AddNotExecuteResult(errorList, "1.4");
            #endregion

            #region Раздел 3 Стр. 080 + Прил. 1 к Разделу 3
            // This guards on Nds2118 and Nds2120. Every read of СумНалВосст defaults to 0 when
            // that block is absent.
            if (Nds2118 != null && Nds2120 != null)         //1.5
            {
                // The three parts of СумНалВосст. When that block is absent all three are 0, and
                // the rule then fails exactly when the appendix sum val3 is positive, because 0 >=
                // 0 + 0 + val3 needs val3 <= 0.
                double val0 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНалВс) : 0;
                double val1 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНал17033) : 0;
                double val2 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНалОперСт0) : 0;
                // Appendix sum, built from the year entries of rows that carry one of the listed
                // codes.
                double val3 = 0;
                foreach (ФайлДокументНДССумУпл164СумВосУпл row in Nds2120)
                {
                    string code = row.КодОпООС;
                    // Only these operation codes feed the appendix sum. Rows with other codes are
                    // skipped entirely.
                    if (code == "1011801" || code == "1011802" || code == "1011803" || code == "1011805" || code == "1011806" || code == "1011807" || code == "1011808")
                    {
                        if (row.СведНалГод != null)
                            foreach (ФайлДокументНДССумУпл164СумВосУплСведНалГод year in row.СведНалГод)
                            {
                                // The amount is parsed for every year entry, but only a matching
                                // year adds it to val3.
                                double sum = GetDoubleFromString(year.НалГод);
                                // Only year entries whose reporting year equals the declaration's
                                // ОтчетГод are summed. Years are compared as plain strings, so
                                // "2016" and " 2016" differ.
                                if (year.ГодОтч == god)
                                    val3 += sum;
                            }
                    }
                }
                // Example: with val0 = 500, val1 = 100, val2 = 50 and val3 = 300, the check passes
                // because 500 >= 450.
                if (val0 >= val1 + val2 + val3)
                    AddSuccessResult(errorList, "1.5", "р. 3 ст. 080 гр. 5 >= р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                else
                    AddErrorResult(errorList, "1.5", "р. 3 ст. 080 гр. 5 НЕ(>=) р. 3 (ст. 090 гр. 5 + ст. 100 гр. 5) + Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
            }
            else AddNotExecuteResult(errorList, "1.5");

            // This guards on Nds218 and Nds2118, since Nds2118.СумНалВосст is read below.
            if (Nds218 != null && Nds2118 != null && Nds2120 != null)          //1.6
            {
                // Rule 1.6 recomputes everything that 1.5 computes instead of sharing it. Any
                // change to the code list or to the year test has to be made in both blocks to
                // keep the two rules in step.
                double val0 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНалВс) : 0;
                double val1 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНал17033) : 0;
                double val2 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНалОперСт0) : 0;
                double val3 = 0;
                foreach (ФайлДокументНДССумУпл164СумВосУпл row in Nds2120)
                {
                    string code = row.КодОпООС;
                    // Same seven codes as in 1.5.
                    if (code == "1011801" || code == "1011802" || code == "1011803" || code == "1011805" || code == "1011806" || code == "1011807" || code == "1011808")
                    {
                        if (row.СведНалГод != null)
                            foreach (ФайлДокументНДССумУпл164СумВосУплСведНалГод year in row.СведНалГод)
                            {
                                double sum = GetDoubleFromString(year.НалГод);
                                if (year.ГодОтч == god)
                                    val3 += sum;
                            }
                    }
                }
                // This is the same inequality as 1.5 with the terms moved. Example: 500 - 100 - 50
                // = 350 >= 300, so it passes.
                if (val0 - val1 - val2 >= val3)
                    AddSuccessResult(errorList, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 >= Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
                else
                    AddErrorResult(errorList, "1.6", "р. 3 ст. (080 - 090 - 100) гр. 5 НЕ(>=) Прил. N 1 к р. 3 дНДС суммы ст. 070 гр. 4 ");
            }
            else AddNotExecuteResult(errorList, "1.6");
            #endregion

            #region Раздел 3 Стр. 118 графа 5
            // Every component that is absent counts as 0, so a return that fills in only some of
            // the lines is still summed.
            if (Nds2118 != null)                            //1.7
            {
                double val0 = GetDoubleFromString(Nds2118.НалВосстОбщ);
                double val1 = Nds2118.РеалТов20 != null ? GetDoubleFromString(Nds2118.РеалТов20.СумНал) : 0;
                double val2 = Nds2118.РеалТов10 != null ? GetDoubleFromString(Nds2118.РеалТов10.СумНал) : 0;
                double val3 = Nds2118.РеалТов120 != null ? GetDoubleFromString(Nds2118.РеалТов120.СумНал) : 0;
                double val4 = Nds2118.РеалТов110 != null ? GetDoubleFromString(Nds2118.РеалТов110.СумНал) : 0;
                double val5 = Nds2118.РеалТов18 != null ? GetDoubleFromString(Nds2118.РеалТов18.СумНал) : 0;
                double val6 = Nds2118.РеалТов118 != null ? GetDoubleFromString(Nds2118.РеалТов118.СумНал) : 0;
                double val7 = Nds2118.РеалСрок1511_20 != null ? GetDoubleFromString(Nds2118.РеалСрок1511_20.СумНал) : 0;
                double val8 = Nds2118.РеалСрок1511_10 != null ? GetDoubleFromString(Nds2118.РеалСрок1511_10.СумНал) : 0;
                double val9 = Nds2118.РеалПредИК != null ? GetDoubleFromString(Nds2118.РеалПредИК.СумНал) : 0;
                double val10 = Nds2118.ВыпСМРСоб != null ? GetDoubleFromString(Nds2118.ВыпСМРСоб.СумНал) : 0;
                double val11 = Nds2118.ОплПредПост != null ? GetDoubleFromString(Nds2118.ОплПредПост.СумНал) : 0;
                double val12 = Nds2118.СумНалВосст != null ? GetDoubleFromString(Nds2118.СумНалВосст.СумНалВс) : 0;
                double val13 = Nds2118.КорРеалТов != null ? GetDoubleFromString(Nds2118.КорРеалТов.СумНал) : 0;
                double val14 = Nds2118.КорРеалПредИК != null ? GetDoubleFromString(Nds2118.КорРеалПредИК.СумНал) : 0;
                // УплДеклар1511 is a string here, so the null test guards the text itself rather
                // than a nested block.
                double val15 = Nds2118.УплДеклар1511 != null ? GetDoubleFromString(Nds2118.УплДеклар1511) : 0;
                // val0 is left out of the sum, because it is the total being checked. Example:
                // lines of 600 and 400 give sum = 1000, which НалВосстОбщ must equal.
                double sum = val1 + val2 + val3 + val4 + val5 + val6 + val7 + val8 + val9 + val10 + val11 + val12 + val13 + val14 + val15;
                // Three-way outcome, used by most rules below: equality passes, one direction
                // fails, and the other direction is recorded as "not run" rather than as a
                // failure. Here a total above the sum of its lines is not treated as an error.
                if (val0 == sum)
                    AddSuccessResult(errorList, "1.7", "р. 3. ст. 118 гр. 5 = р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 109 + 110) гр. 5");
                // Example: a total of 900 against a sum of 1000 fails, while 1100 against 1000
                // records "not run".
                if (val0 < sum)
                    AddErrorResult(errorList, "1.7", "Ошибка! р. 3. ст. 118 гр. 5 > р. 3 ст. (010 + 020 + 030 + 040 + 041 + 042 + 050 + 060 + 070 + 080 + 105 + 109 + 110) гр. 5");
                if (val0 > sum)
                    AddNotExecuteResult(errorList, "1.7");
            }
            else AddNotExecuteResult(errorList, "1.7");
            #endregion

            #region Раздел 3 Стр. 190 графа 3
            if (Nds2119 != null)                            //1.8
            {
                // Every line parses to 0 when absent, so val0 == sum also holds when all lines are
                // missing.
                double val0 = GetDoubleFromString(Nds2119.НалВычОбщ);
                // Each deduction line goes through GetDoubleFromString, so a malformed amount
                // counts as 0 rather than stopping the rule.
                double val1 = GetDoubleFromString(Nds2119.НалПредНППриоб);
                double val2 = GetDoubleFromString(Nds2119.НалПредНППок);
                double val3 = GetDoubleFromString(Nds2119.НалИсчСМР);
                double val4 = GetDoubleFromString(Nds2119.НалУплТамож);
                double val5 = GetDoubleFromString(Nds2119.НалУплНОТовТС);
                double val6 = GetDoubleFromString(Nds2119.НалИсчПрод);
                double val7 = GetDoubleFromString(Nds2119.НалУплПокНА);
                double val8 = GetDoubleFromString(Nds2119.НалВыч17114);
                // Example: lines summing to 700 pass with НалВычОбщ = 700, fail with 750 and
                // record "not run" with 650.
                double sum = val1 + val2 + val3 + val4 + val5 + val6 + val7 + val8;
                if (val0 == sum)
                    AddSuccessResult(errorList, "1.8", "р. 3. ст. 190 гр. 3 = р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3");
                // The direction is the reverse of 1.7. A total of deductions above the sum of its
                // lines fails, and a total below it is "not run".
                if (val0 > sum)
                    AddErrorResult(errorList, "1.8", "Ошибка! р. 3. ст. 190 гр. 3 > р. 3. ст. (120 + 130 + 140 + 150 + 160 + 170 + 180 + 185) гр. 3 ");
                if (val0 < sum)
                    AddNotExecuteResult(errorList, "1.8");
            }
            else AddNotExecuteResult(errorList, "1.8");
            #endregion

            #region Раздел 3 Стр. 200 и 210 графа 3
            // Both guarded blocks come from Nds218, so when they are non-null Nds218 is too, and
            // the НалПУ164 read below never meets a null block.
            if (Nds2119 != null && Nds2118 != null)         //1.9
            {
                // A negative НалПУ164 is clamped to 0 here, while the difference on the right
                // keeps its sign. Example: 118 = 100 and 190 = 150 give -50 on the right; a
                // clamped 0 is greater, so the rule records "not run".
                double val0 = GetDoubleFromString(Nds218.НалПУ164) > 0 ? GetDoubleFromString(Nds218.НалПУ164) : 0;
                double val1 = GetDoubleFromString(Nds2118.НалВосстОбщ);
                double val2 = GetDoubleFromString(Nds2119.НалВычОбщ);
                // Example: 118 = 300 and 190 = 100 need НалПУ164 = 200. A value of 150 fails, and
                // 250 records "not run".
                if (val0 == val1 - val2)
                    AddSuccessResult(errorList, "1.9", "р. 3. ст. 200 гр. 3 = р. 3. ст. 118 гр. 5 - ст. 190 гр. 3");
                if (val0 < val1 - val2)
                    AddErrorResult(errorList, "1.9", "Ошибка! р. 3. ст. 200 гр. 3 < р. 3. ст. 118 гр. 5 - ст. 190 гр. 3 ");
                if (val0 > val1 - val2)
                    AddNotExecuteResult(errorList, "1.9");
            }
            else AddNotExecuteResult(errorList, "1.9");

            // Rule 1.10 covers the case that 1.9 cannot pass: deductions above the tax restored,
            // where the difference on the right is negative.
            if (Nds2119 != null && Nds2118 != null)         //1.10
            {
                // This value is not clamped, unlike in 1.9. Example: with 118 = 100 and 190 = 150,
                // НалПУ164 = -50 is compared with the needed 50 and fails.
                double val0 = GetDoubleFromString(Nds218.НалПУ164);
                double val1 = GetDoubleFromString(Nds2118.НалВосстОбщ);
                double val2 = GetDoubleFromString(Nds2119.НалВычОбщ);
                // This rule applies only when deductions exceed the tax restored. Otherwise it is
                // recorded as not run.
                if (val1 - val2 < 0)
                {
                    // НалПУ164 is expected to hold the positive difference here. Example: 118 =
                    // 100 and 190 = 150 need НалПУ164 = 50.
                    if (val0 == val2 - val1)
                        AddSuccessResult(errorList, "1.10", "Если( стр.118 – стр.190 ) < 0, р. 3.ст. 210 гр. 3 = р. 3.ст. 190 гр. 5 - ст. 118 гр. 3");
                    else
                        AddErrorResult(errorList, "1.10", "Если( стр.118 – стр.190 ) < 0, р. 3.ст. 210 гр. 3 = р. 3.ст. 190 гр. 5 - ст. 118 гр. 3");
                }
                else AddNotExecuteResult(errorList, "1.10");
            }
            else AddNotExecuteResult(errorList, "1.10");
            #endregion

            #region Раздел 3 Стр. 170 и 140 графа 3
            if (Nds2119 != null && Nds2118 != null)         //1.11
            {
                // The four sales-at-rate lines, each 0 when its block is absent. The same four
                // lines appear in the 1.7 sum.
                double val0 = Nds2118.РеалТов20 != null ? GetDoubleFromString(Nds2118.РеалТов20.СумНал) : 0;
                double val1 = Nds2118.РеалТов10 != null ? GetDoubleFromString(Nds2118.РеалТов10.СумНал) : 0;
                double val2 = Nds2118.РеалТов120 != null ? GetDoubleFromString(Nds2118.РеалТов120.СумНал) : 0;
                double val3 = Nds2118.РеалТов110 != null ? GetDoubleFromString(Nds2118.РеалТов110.СумНал) : 0;
                // Only the four sales-at-rate lines are compared. Absent lines count as 0, so an
                // absent group requires НалИсчПрод <= 0.
                if (GetDoubleFromString(Nds2119.НалИсчПрод) <= val0 + val1 + val2 + val3)
                    AddSuccessResult(errorList, "1.11", "р. 3 ст. 170 гр. 3 <= р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
                else
                    AddErrorResult(errorList, "1.11", "Ошибка! р. 3 ст. 170 гр. 3 НЕ (<=) р. 3 ст. (010 + 020 + 030 + 040) гр. 5");
            }
            else AddNotExecuteResult(errorList, "1.11");

            if (Nds2119 != null && Nds2118 != null)         //1.12
            {
                // An absent ВыпСМРСоб counts as 0, so any positive НалИсчСМР then fails. Example:
                // 060 = 80 with 140 = 80 passes, and 140 = 90 fails.
                double val0 = Nds2118.ВыпСМРСоб != null ? GetDoubleFromString(Nds2118.ВыпСМРСоб.СумНал) : 0;
                double val1 = GetDoubleFromString(Nds2119.НалИсчСМР);
                if (val0 >= val1)
                    AddSuccessResult(errorList, "1.12", "р. 3 ст. 060 гр. 5 онп >= р. 3 ст. 140 гр. 3 онп");
                else
                    AddErrorResult(errorList, "1.12", "Ошибка! р. 3 ст. 060 гр. 5 онп  НЕ (>=) р. 3 ст. 140 гр. 3 онп");
            }
            else AddNotExecuteResult(errorList, "1.12");
            #endregion

            #region Прил. 2 к Разделу 3
            // The appendix rows are summed without any null-row test. The sum must not exceed the
            // line 118 total.
            if (Nds2121 != null && Nds2118 != null)         //1.13
            {
                // Upper bound for the appendix sum. An absent НалВосстОбщ makes it 0, so any
                // positive appendix amount fails.
                double val0 = GetDoubleFromString(Nds2118.НалВосстОбщ);
                double val1 = 0;
                // Each row's СумНалИсч goes through GetDoubleFromString. Example: rows of 40 and
                // 60 give 100, which passes against a total of 100 or more.
                foreach (ФайлДокументНДССумУпл164СведНалГодИ row in Nds2121)
                    val1 += GetDoubleFromString(row.СумНалИсч);
                if (val1 <= val0)
                    AddSuccessResult(errorList, "1.13", "гр. 2 прил. N 2 к р. 3 дНДС онп <= р. 3 ст. 118 гр. 5");
                else
                    AddErrorResult(errorList, "1.13", "Ошибка! гр. 2 прил. N 2 к р. 3 дНДС онп  НЕ(<=) р. 3 ст. 118 гр. 5");
            }
            else AddNotExecuteResult(errorList, "1.13");

            if (Nds2121 != null && Nds2119 != null)         //1.14
            {
                double val0 = GetDoubleFromString(Nds2119.НалВычОбщ);
                double val1 = 0;
                foreach (ФайлДокументНДССумУпл164СведНалГодИ row in Nds2121)
                    val1 += GetDoubleFromString(row.СумНалВыч);
                if (val1 <= val0)
                    AddSuccessResult(errorList, "1.14", "гр. 3 прил. N 2 к р. 3 дНДС онп <= р. 3 стр. 190 гр. 3");
                else
                    AddErrorResult(errorList, "1.14", "Ошибка! гр. 3 прил. N 2 к р. 3 дНДС онп НЕ (<=) р. 3 стр. 190 гр. 3");
            }
            else AddNotExecuteResult(errorList, "1.14");
            #endregion

            #region Раздел 4 Стр. 120
            if (Nds215 != null)                             //1.15
            {
                // СумИсчислИтог is the total tested against its rows. val1 collects КорНБВозврТов,
                // and val2 to val4 hold the three СумОпер4 columns.
                double val0 = GetDoubleFromString(Nds215.СумИсчислИтог);
                double val1 = 0;
                double val2 = 0;
                double val3 = 0;
                double val4 = 0;
                // Each collection is summed only when present. An absent one contributes 0.
                if (Nds215.СумОпер4 != null)
                {
                    // One pass over СумОпер4 fills all three column sums at once.
                    foreach (ФайлДокументНДСНалПодтв0СумОпер4 row in Nds215.СумОпер4)
                    {
                        // Null rows inside the array contribute 0 rather than throwing.
                        val2 += row != null ? GetDoubleFromString(row.НалВычПод) : 0;
                        val3 += row != null ? GetDoubleFromString(row.НалНеПод) : 0;
                        val4 += row != null ? GetDoubleFromString(row.НалВосст) : 0;
                    }
                }
                // The correction rows give only their НалВосст, which is subtracted together with
                // val4.
                if (Nds215.КорНБВозврТов != null)
                    foreach (ФайлДокументНДСНалПодтв0КорНБВозврТов row in Nds215.КорНБВозврТов)
                        val1 += row != null ? GetDoubleFromString(row.НалВосст) : 0;
                // Example: 030 = 200, 040 = 50, 050 = 30 and 080 = 20 give 200 + 50 - (30 + 20) =
                // 200.
                if (val0 == val2 + val3 - (val4 + val1))
                    AddSuccessResult(errorList, "1.15", "р. 4 ст. 120 = сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                // A total above the computed balance fails. A total below it records "not run" on
                // the next test.
                if (val0 > val2 + val3 - (val4 + val1))
                    AddErrorResult(errorList, "1.15", "Ошибка! р. 4 ст. 120 > сумма величин ст. 030 и 040 р. 4 - сумма величин ст. 050 - ст. 080 р. 4");
                if (val0 < val2 + val3 - (val4 + val1))
                    AddNotExecuteResult(errorList, "1.15");
            }
            else AddNotExecuteResult(errorList, "1.15");
            #endregion

            #region Раздел 5 Стр. 080 и 090
            if (Nds216 != null)                             //1.16
            {
                double val0 = GetDoubleFromString(Nds216.СумВозмПдтв);
                // Accumulates across all periods, not just the first one.
                double val1 = 0;
                // Periods and their operation lists are both optional. Any missing level
                // contributes nothing to the sum.
                if (Nds216.СумПер != null)
                    foreach (ФайлДокументНДСНалВычПред0СумПер period in Nds216.СумПер)
                    {
                        if (period.СумОпер5 != null)
                            foreach (ФайлДокументНДСНалВычПред0СумПерСумОпер5 row in period.СумОпер5)
                                val1 += row != null ? GetDoubleFromString(row.НалВычПод) : 0;
                    }
                // Example: periods holding rows of 100 and 50 need СумВозмПдтв = 150. A value of
                // 160 fails, and 140 records "not run".
                if (val0 == val1)
                    AddSuccessResult(errorList, "1.16", "ст. 080 р. 5 = сумма величин ст. 050 р. 5");
                if (val0 > val1)
                    AddErrorResult(errorList, "1.16", "Ошибка! ст. 080 р. 5 > сумма величин ст. 050 р. 5");
                if (val0 < val1)
                    AddNotExecuteResult(errorList, "1.16");
            }
            else AddNotExecuteResult(errorList, "1.16");

            if (Nds216 != null)                             //1.17
            {
                double val0 = GetDoubleFromString(Nds216.СумВозмНеПдтв);
                double val1 = 0;
                if (Nds216.СумПер != null)
                    foreach (ФайлДокументНДСНалВычПред0СумПер period in Nds216.СумПер)
                    {
                        if (period.СумОпер5 != null)
                            foreach (ФайлДокументНДСНалВычПред0СумПерСумОпер5 row in period.СумОпер5)
                                val1 += row != null ? GetDoubleFromString(row.НалВычНеПод) : 0;
                    }
                if (val0 == val1)
                    AddSuccessResult(errorList, "1.17", "ст. 090 р. 5 = сумма величин ст. 070 р. 5");
                if (val0 > val1)
                    AddErrorResult(errorList, "1.17", "Ошибка! ст. 090 р. 5 > сумма величин ст. 070 р. 5");
                if (val0 < val1)
                    AddNotExecuteResult(errorList, "1.17");
            }
            else AddNotExecuteResult(errorList, "1.17");
            #endregion

            #region Раздел 6 Стр. 050 и 060
            if (Nds217 != null)                             //1.18
            {
                // The direction is reversed from 1.19: a total below the sum of its rows fails,
                // and a total above it is "not run".
                double val0 = GetDoubleFromString(Nds217.СумНал164Ит);
                // Sum of the СумНал164 column across all СумОпер6 rows. A null row adds 0.
                double val1 = 0;
                if (Nds217.СумОпер6 != null)
                    foreach (ФайлДокументНДСНалНеПодтв0СумОпер6 row in Nds217.СумОпер6)
                        val1 += row != null ? GetDoubleFromString(row.СумНал164) : 0;
                // Example: rows of 70 and 30 need a total of 100. A total of 90 fails, and 110
                // records "not run".
                if (val0 == val1)
                    AddSuccessResult(errorList, "1.18", "ст. 050 р. 6 = сумма строк ст. 030 р. 6");
                if (val0 < val1)
                    AddErrorResult(errorList, "1.18", "Ошибка! ст. 050 р. 6 < сумма строк ст. 030 р. 6");
                if (val0 > val1)
                    AddNotExecuteResult(errorList, "1.18");
            }
            else AddNotExecuteResult(errorList, "1.18");

            if (Nds217 != null)                             //1.19
            {
                double val0 = GetDoubleFromString(Nds217.НалВычНеПодИт);
                double val1 = 0;
                if (Nds217.СумОпер6 != null)
                    foreach (ФайлДокументНДСНалНеПодтв0СумОпер6 row in Nds217.СумОпер6)
                        val1 += row != null ? GetDoubleFromString(row.НалВычНеПод) : 0;
                if (val0 == val1)
                    AddSuccessResult(errorList, "1.19", "ст. 060 р. 6 = сумма строк ст. 040 р. 6");
                // Example: rows of 20 and 5 need a total of 25. A total of 30 fails, and 20
                // records "not run".
                if (val0 > val1)
                    AddErrorResult(errorList, "1.19", "Ошибка! ст. 060 р. 6 > сумма строк ст. 040 р. 6");
                if (val0 < val1)
                    AddNotExecuteResult(errorList, "1.19");
            }
            else AddNotExecuteResult(errorList, "1.19");
            #endregion

            #region Раздел 1 Стр. 040 и 050
            // All five blocks must exist. Amounts are split by sign so that a negative figure
            // moves to the opposite side of the balance as its absolute value.
            if (Nds212 != null && Nds218 != null && Nds215 != null && Nds216 != null && Nds217 != null)    //1.20
            {
                // Each signed amount is split into a positive part and a negative magnitude. val0,
                // val3 and val6 go on the left of the balance, and val1, val2, val5 and val7 on
                // the right, alongside val4.
                double val0 = GetDoubleFromString(Nds218.НалПУ164) > 0 ? GetDoubleFromString(Nds218.НалПУ164) : 0;
                // The negative part of НалПУ164 is taken as a positive magnitude. Example: -40
                // gives val0 = 0 and val1 = 40.
                double val1 = GetDoubleFromString(Nds218.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(Nds218.НалПУ164)) : 0;
                // A positive СумИсчислИтог goes to the right side (val2) and a negative one to the
                // left as val3. This is the opposite placement to НалПУ164 and НалИсчислИт.
                double val2 = GetDoubleFromString(Nds215.СумИсчислИтог) > 0 ? GetDoubleFromString(Nds215.СумИсчислИтог) : 0;
                double val3 = GetDoubleFromString(Nds215.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(Nds215.СумИсчислИтог)) : 0;
                // The two Nds216 amounts are used as read, with no sign split, so a negative
                // СумВозмПдтв lowers the right-hand side.
                double val4 = GetDoubleFromString(Nds216.СумВозмПдтв);
                double val5 = GetDoubleFromString(Nds216.СумВозмНеПдтв);
                double val6 = GetDoubleFromString(Nds217.НалИсчислИт) > 0 ? GetDoubleFromString(Nds217.НалИсчислИт) : 0;
                double val7 = GetDoubleFromString(Nds217.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(Nds217.НалИсчислИт)) : 0;
                // Rules 1.20 and 1.21 split on the sign of the balance. A non-negative total is
                // checked by 1.20 and a negative one by 1.21, and each rule records "not run" for
                // the other case.
                if (val0 + val3 + val6 >= val1 + val2 + val4 + val5 + val7)
                {
                    double val8 = GetDoubleFromString(Nds212.СумПУ_1731);
                    // Example: val0 = 100, val3 = 0, val6 = 10, val1 = 0, val2 = 30, val4 = 20,
                    // val5 = 0 and val7 = 0 give total = 60, which СумПУ_1731 must equal.
                    double total = val0 + val3 + val6 - val1 - val2 - val4 - val5 - val7;
                    if (val8 == total)
                        AddSuccessResult(errorList, "1.20", "Стр.040 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    // Example: with the total of 60 traced above, СумПУ_1731 = 50 fails and 70
                    // records "not run".
                    if (val8 < total)
                        AddErrorResult(errorList, "1.20", "Ошибка! Стр.040 < стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    if (val8 > total)
                        AddNotExecuteResult(errorList, "1.20");
                }
                else AddNotExecuteResult(errorList, "1.20");
            }
            else AddNotExecuteResult(errorList, "1.20");

            if (Nds212 != null && Nds218 != null && Nds215 != null && Nds216 != null && Nds217 != null)    //1.21
            {
                // The eight terms are rebuilt exactly as in 1.20. Only the branch condition and
                // the outcomes differ.
                double val0 = GetDoubleFromString(Nds218.НалПУ164) > 0 ? GetDoubleFromString(Nds218.НалПУ164) : 0;
                double val1 = GetDoubleFromString(Nds218.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(Nds218.НалПУ164)) : 0;
                double val2 = GetDoubleFromString(Nds215.СумИсчислИтог) > 0 ? GetDoubleFromString(Nds215.СумИсчислИтог) : 0;
                double val3 = GetDoubleFromString(Nds215.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(Nds215.СумИсчислИтог)) : 0;
                double val4 = GetDoubleFromString(Nds216.СумВозмПдтв);
                double val5 = GetDoubleFromString(Nds216.СумВозмНеПдтв);
                double val6 = GetDoubleFromString(Nds217.НалИсчислИт) > 0 ? GetDoubleFromString(Nds217.НалИсчислИт) : 0;
                double val7 = GetDoubleFromString(Nds217.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(Nds217.НалИсчислИт)) : 0;
                // A negative balance is compared with СумПУ_1731 as signed. Both directions of
                // mismatch are recorded as failures here.
                if (val0 + val3 + val6 < val1 + val2 + val4 + val5 + val7)
                {
                    // Same СумПУ_1731 read as in 1.20, now compared with a total that is always
                    // negative inside this branch.
                    double val8 = GetDoubleFromString(Nds212.СумПУ_1731);
                    double total = val0 + val3 + val6 - val1 - val2 - val4 - val5 - val7;
                    // Example: val2 = 100 with every other term 0 gives total = -100. Only a
                    // СумПУ_1731 of -100 passes, and a positive 100 fails.
                    if (val8 == total)
                        AddSuccessResult(errorList, "1.21", "Стр.050 = стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    if (val8 > total)
                        AddErrorResult(errorList, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                    if (val8 < total)
                        AddErrorResult(errorList, "1.21", "Ошибка! Стр.050 > стр.200 Р.3 + [стр.130 Р.4] + стр.160 Р.6 – [стр.210 Р.3] – стр.120 Р.4 – стр.080 Р.5 – стр.090 Р.5 – [стр.170 Р.6]");
                }
                else AddNotExecuteResult(errorList, "1.21");
            }
            else AddNotExecuteResult(errorList, "1.21");
            #endregion

            #region Прил. 1 к Разделу 8 Стр. 005
            if (BuyKnigDl != null && BuyKnig != null)       //1.22
            {
                // These are ledger totals that are already decimal, so no parsing is involved and
                // no precision is lost.
                decimal val0 = BuyKnigDl.СумНДСИтКПк;
                // Purchase ledger closing total, compared with the appendix opening figure in
                // val0.
                decimal val1 = BuyKnig.СумНДСВсКПк;
                if (val0 == val1)
                    AddSuccessResult(errorList, "1.22", "ст. 005 прил. 1 к р. 8 дНДС = ст. 190 р. 8");
                // Example: an appendix opening figure of 120 against a ledger total of 100 fails,
                // and 80 records "not run".
                if (val0 > val1)
                    AddErrorResult(errorList, "1.22", "Ошибка! ст. 005 прил. 1 к р. 8 дНДС > ст. 190 р. 8 ");
                if (val0 < val1)
                    AddNotExecuteResult(errorList, "1.22");
            }
            else AddNotExecuteResult(errorList, "1.22");
            #endregion

            #region Прил. 1 к Разделу 9 Итоги
            // Rule 1.23 has only pass or fail. All six pairs compare an appendix figure with the
            // matching sales-book figure of the same rate or kind.
            if (SaleKnigDl != null && SaleKnig != null) //1.23
            {
                // The rule passes only if every appendix figure is at least the matching
                // sales-book total. One smaller figure among the six is enough to fail.
                if (!(SaleKnigDl.ИтСтПродКПр18 < SaleKnig.СтПродБезНДС18 || 
                    SaleKnigDl.ИтСтПродКПр10 < SaleKnig.СтПродБезНДС10 || 
                    SaleKnigDl.ИтСтПродКПр0 < SaleKnig.СтПродБезНДС0 || 
                    SaleKnigDl.СумНДСИтКПр18 < SaleKnig.СумНДСВсКПр18 || 
                    SaleKnigDl.СумНДСИтКПр10 < SaleKnig.СумНДСВсКПр10 || 
                    SaleKnigDl.ИтСтПродОсвКПр < SaleKnig.СтПродОсвВсКПр))
                    AddSuccessResult(errorList, "1.23", "НК РФ ст. 173");
                else AddErrorResult(errorList, "1.23", "Ошибка! Возможно нарушение:НК РФ ст. 173 ");
            }
            else
                AddNotExecuteResult(errorList, "1.23");
            #endregion

            #region Раздел1 Стр. 030 графа 3
            // Both the СумУплНП block and the invoice journal must exist. Rule 2.13 compares the
            // same two figures without these gates.
            if (Nds212 != null && Schet1735 != null)        //1.24
            {
                decimal val1;
                // decimal.Parse uses the invariant culture and throws on text it cannot read, which
                // aborts every remaining check.
                if (Nds212.СумПУ_1735 != null)
                    val1 = decimal.Parse(Nds212.СумПУ_1735, CultureInfo.InvariantCulture);
                else val1 = 0;
                // Sum of СумНалПокуп across every invoice in the journal.
                decimal val2 = 0;
                // The journal sum covers every invoice. An empty journal sums to 0.
                foreach (ФайлДокументВыстСчФ_1735 y in Schet1735)
                    val2 += y.СумНалПокуп;
                // The rule is skipped when the amount is zero or negative, even if the journal has
                // invoices.
                if (val1 > 0)
                {
                    if (val1 == val2)
                        AddSuccessResult(errorList, "1.24", "НК РФ п. 5 ст. 173");
                    if (val1 < val2)
                        AddErrorResult(errorList, "1.24", "Ошибка! Возможно нарушение: НК РФ п. 5 ст. 173");
                    if (val1 > val2)
                        AddNotExecuteResult(errorList, "1.24");
                }
                else AddNotExecuteResult(errorList, "1.24");
            }
            else
                AddNotExecuteResult(errorList, "1.24");
            #endregion

            #region Раздел 1 Стр. 040
            // Needs all four ledgers plus СумУплНП. If any of them is absent, 1.25 records "not
            // run" before СумПУ_1731 is even read.
            if (Nds212 != null && BuyKnig != null && BuyKnigDl != null && SaleKnig != null && SaleKnigDl != null)
            {                                               //1.25
                // Only runs when line 040 is positive.
                if (GetDoubleFromString(Nds212.СумПУ_1731) > 0)
                {
                    // val1 starts as the purchase ledger total, and after the += it also includes
                    // the appendix movement.
                    var val1 = BuyKnig.СумНДСВсКПк;
                    var val2 = BuyKnigDl.СумНДСИтП1Р8 - BuyKnigDl.СумНДСИтКПк;
                    val1 += val2;
                    var val4 = SaleKnig.СумНДСВсКПр18;
                    var val5 = SaleKnig.СумНДСВсКПр10;

                    // ttl6 collects the 18 and 10 rate tax of sales-book rows tagged Item2, and
                    // val7 below leaves it out.
                    decimal ttl6 = 0;

                    if (SaleKnig.КнПродСтр != null)
                        foreach (ФайлДокументКнигаПродКнПродСтр rows in SaleKnig.КнПродСтр)
                        {
                            // A row counts once, even if the code appears several times among its
                            // operation codes.
                            bool finded = false;
                            if (rows.КодВидОпер != null)
                            {
                                foreach (ФайлДокументКнигаПродКнПродСтрКодВидОпер codeOper in rows.КодВидОпер)
                                {
                                    // Only rows tagged with the enum member Item2 contribute their
                                    // tax at both rates.
                                    if (codeOper == ФайлДокументКнигаПродКнПродСтрКодВидОпер.Item2)
                                    {
                                        finded = true;
                                        break;
                                    }
                                }
                            }
                            if (finded)
                            {
                                // A tagged row adds both rate columns, even when one of them is 0.
                                decimal a = rows.СумНДССФ18;
                                decimal b = rows.СумНДССФ10;

                                ttl6 += a + b;
                            }
                        }

                    // Sales-book tax excluding the tagged rows.
                    var val7 = val4 + val5 - ttl6;
                    // Purchase-side tax minus the adjusted sales tax.
                    var val8 = val1 - val7;

                    // Same tag test on the appendix rows, so that val14 leaves their tax out as
                    // well.
                    decimal ttl9 = 0;

                    if (SaleKnigDl.КнПродДЛСтр != null)
                        foreach (var rows in SaleKnigDl.КнПродДЛСтр)
                        {
                            bool finded = false;
                            if (rows.КодВидОпер != null)
                            {
                                foreach (var codeOper in rows.КодВидОпер)
                                {
                                    if (codeOper == ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Item2)
                                    {
                                        finded = true;
                                        break;
                                    }
                                }
                            }
                            if (finded)
                            {
                                decimal a = rows.СумНДССФ18;
                                decimal b = rows.СумНДССФ10;

                                ttl9 += a + b;
                            }                           
                        }                   

                    // Appendix closing totals at the two rates, paired with the opening figures
                    // read just below.
                    var val10 = SaleKnigDl.СумНДСВсП1Р9_18;
                    var val11 = SaleKnigDl.СумНДСВсП1Р9_10;

                    var val12 = SaleKnigDl.СумНДСИтКПр18;
                    var val13 = SaleKnigDl.СумНДСИтКПр10;

                    // Example: val10 = 100, val11 = 20, val12 = 50, val13 = 10 and ttl9 = 5 give
                    // 55.
                    var val14 = val10 + val11 - (val12 + val13 + ttl9);
                    // Example: purchases 300 plus an appendix movement of 50 give val1 = 350.
                    // Sales of 400 and 50 less tagged rows of 20 give val7 = 430, so val8 = -80.
                    // With the val14 of 55 shown above, val15 = -25 and the rule fails.
                    var val15 = val8 + val14;
                    // The rule passes on any strictly positive result. A result of exactly zero
                    // fails.
                    if (val15 > 0)
                        AddSuccessResult(errorList, "1.25", "НК РФ п. 5 ст. 173");
                    else AddErrorResult(errorList, "1.25", "Ошибка! Возможно нарушение: НК РФ п. 5 ст. 173");
                }
                else AddNotExecuteResult(errorList, "1.25");
            }
            else AddNotExecuteResult(errorList, "1.25");
            #endregion 1.25

            #region Раздел 1 Стр. 065 1.26
            // Needs the СумУплНА rows and both sales ledgers.
            if (Nds212x != null && SaleKnig != null && SaleKnigDl != null)
            {
                decimal val2;
                decimal val4 = 0;
                // Every row is summed whatever its КодОпер, unlike rule 1.3, which checks only two
                // codes.
                foreach (ФайлДокументНДССумУплНА row in Nds212x)
                {
                    // decimal.Parse throws on malformed text, which GetDoubleFromString would
                    // read as 0.
                    val2 = row.СумИсчисл != null ? decimal.Parse(row.СумИсчисл, CultureInfo.InvariantCulture) : 0;
                    val4 += val2;
                }
                // Same Item2 row selection as ttl6 in 1.25, applied to the sales book.
                decimal ttl3 = 0;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр rows in SaleKnig.КнПродСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (ФайлДокументКнигаПродКнПродСтрКодВидОпер codeOper in rows.КодВидОпер)
                            {
                                if (codeOper == ФайлДокументКнигаПродКнПродСтрКодВидОпер.Item2)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            decimal a = rows.СумНДССФ18;
                            decimal b = rows.СумНДССФ10;

                            ttl3 += a + b;
                        }
                    }

                // Same selection on the sales-book appendix rows, matching ttl9 in 1.25.
                decimal ttl5 = 0;
                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (var rows in SaleKnigDl.КнПродДЛСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (var codeOper in rows.КодВидОпер)
                            {
                                if (codeOper == ФайлДокументКнигаПродДЛКнПродДЛСтрКодВидОпер.Item2)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            decimal a = rows.СумНДССФ18;
                            decimal b = rows.СумНДССФ10;

                            ttl5 += a + b;
                        }
                    }
                // Tax computed by tax agents must equal the tax on Item2-tagged rows in both the
                // sales book and its appendix.
                if (val4 == ttl3 + ttl5)
                    AddSuccessResult(errorList, "1.26", "НК РФ ст. 161, п. 4 ст. 173");
                // A shortfall fails. Example: tagged rows of 200 and 100 need val4 = 300, so 250
                // fails and 350 records "not run".
                if (val4 < ttl3 + ttl5)
                    AddErrorResult(errorList, "1.26", "Ошибка! Возможно нарушение: НК РФ ст. 161, п. 4 ст. 173");
                if (val4 > ttl3 + ttl5)
                    AddNotExecuteResult(errorList, "1.26");
            }
            else AddNotExecuteResult(errorList, "1.26");
            #endregion

            #region Раздел 1 Стр. 070 Сумма
            // Six blocks must be present. Rule 2.3 checks the same balance when any one of them
            // exists.
            if (Nds2118 != null && Nds217 != null && Nds212x != null && Nds215 != null && SaleKnig != null && SaleKnigDl != null)
            {                                               //1.27
                // Absent amounts count as 0. Present ones go through decimal.Parse with the
                // invariant culture and throw on malformed text.
                var val2 = Nds2118.НалВосстОбщ != null ? decimal.Parse(Nds2118.НалВосстОбщ, CultureInfo.InvariantCulture) : 0;
                var val3 = Nds217.СумНал164Ит != null ? decimal.Parse(Nds217.СумНал164Ит, CultureInfo.InvariantCulture) : 0;
                // Sum of КорИсч16423Ув across the КорНалИзмЦен rows. An absent collection leaves
                // it at 0.
                decimal val4 = 0;
                if (Nds217.КорНалИзмЦен != null)
                    foreach (ФайлДокументНДСНалНеПодтв0КорНалИзмЦен b in Nds217.КорНалИзмЦен)
                    {
                        var val1 = b.КорИсч16423Ув != null ? decimal.Parse(b.КорИсч16423Ув, CultureInfo.InvariantCulture) : 0;
                        val4 += val1;
                    }
                // Sum of СумИсчисл across all СумУплНА rows, the same figure as val4 in 1.26.
                decimal val5 = 0;
                foreach (ФайлДокументНДССумУплНА y in Nds212x)
                {
                    decimal val0 = y.СумИсчисл != null ? decimal.Parse(y.СумИсчисл, CultureInfo.InvariantCulture) : 0;
                    val5 += val0;
                }

                // НалВосст of every СумОпер4 row, matching val4 of rule 1.15.
                var val6 = 0.0M;
                if (Nds215.СумОпер4 != null)
                    foreach (var y in Nds215.СумОпер4)
                    {
                        var val0 = y.НалВосст != null ? decimal.Parse(y.НалВосст, CultureInfo.InvariantCulture) : 0;
                        val6 += val0;
                    }
                
                // НалВосст of the КорНБВозврТов rows, matching val1 of rule 1.15.
                var val7 = 0.0M;
                if (Nds215.КорНБВозврТов != null)
                    foreach (var y in Nds215.КорНБВозврТов)
                    {
                        var val0 = y.НалВосст != null ? decimal.Parse(y.НалВосст, CultureInfo.InvariantCulture) : 0;
                        val7 += val0;
                    }
                // Only the 18 and 10 rate fields enter this ledger side. Rule 2.3 adds the 20 rate
                // fields to the same sum.
                var val8 = SaleKnig.СумНДСВсКПр18;
                var val9 = SaleKnig.СумНДСВсКПр10;
                var val10 = SaleKnigDl.СумНДСИтКПр18;
                var val11 = SaleKnigDl.СумНДСИтКПр10;
                var val12 = SaleKnigDl.СумНДСВсП1Р9_18;
                var val13 = SaleKnigDl.СумНДСВсП1Р9_10;
                // Sales-side tax: book totals plus appendix totals, minus the appendix's opening
                // figures.
                var val14 = val8 + val9 + val12 + val13 - (val10 + val11);
                // Example: a declaration side of 1000 against a ledger side of 1000 passes, and
                // 900 against 1000 fails.
                if (val2 + val3 + val4 + val5 + val6 + val7 == val14)
                    AddSuccessResult(errorList, "1.27", "НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                if (val2 + val3 + val4 + val5 + val6 + val7 < val14)
                    AddErrorResult(errorList, "1.27", "Ошибка! Возможно нарушение: НК РФ ст. 153, 161, 164, 165, 166, 167, 173");
                // A declaration side above the ledger side is not treated as an error.
                if (val2 + val3 + val4 + val5 + val6 + val7 > val14)
                    AddNotExecuteResult(errorList, "1.27");
            }
            else AddNotExecuteResult(errorList, "1.27");
            #endregion

            #region Раздел 1 190 Графа 3
            // The six guarded blocks are the ones this rule reads. Rule 2.4 computes the same
            // totals when any of them exists.
            if (Nds2119 != null && Nds215 != null && Nds216 != null && BuyKnigDl != null && BuyKnig != null && Nds217 != null)
            {                                              //1.28
                var val0 = Nds2119.НалВычОбщ != null ? decimal.Parse(Nds2119.НалВычОбщ, CultureInfo.InvariantCulture) : 0;
                // Collects both the НалВычПод and the НалНеПод columns of every СумОпер4 row.
                decimal val1 = 0;
                if (Nds215.СумОпер4 != null)
                    foreach (ФайлДокументНДСНалПодтв0СумОпер4 y in Nds215.СумОпер4)
                    {
                        var a = y.НалВычПод != null ? decimal.Parse(y.НалВычПод, CultureInfo.InvariantCulture) : 0;
                        var b = y.НалНеПод != null ? decimal.Parse(y.НалНеПод, CultureInfo.InvariantCulture) : 0;
                        val1 += a + b;
                    }
                var val2 = Nds216.СумВозмПдтв != null ? decimal.Parse(Nds216.СумВозмПдтв, CultureInfo.InvariantCulture) : 0;
                var val3 = Nds216.СумВозмНеПдтв != null ? decimal.Parse(Nds216.СумВозмНеПдтв, CultureInfo.InvariantCulture) : 0;
                var val4 = Nds217.НалВычНеПодИт != null ? decimal.Parse(Nds217.НалВычНеПодИт, CultureInfo.InvariantCulture) : 0;
                // Sum of КорИсч16423 across the КорНалВозврТов rows.
                decimal val5 = 0;
                if (Nds217.КорНалВозврТов != null)
                    foreach (ФайлДокументНДСНалНеПодтв0КорНалВозврТов y in Nds217.КорНалВозврТов)
                    {
                        var cor = y.КорИсч16423 != null ? decimal.Parse(y.КорИсч16423, CultureInfo.InvariantCulture) : 0;
                        val5 += cor;
                    }
                // Sum of КорИсч16423Ум across the КорНалИзмЦен rows, the counterpart of the Ув
                // column used in 1.27.
                decimal val6 = 0;
                if (Nds217.КорНалИзмЦен != null)
                    foreach (ФайлДокументНДСНалНеПодтв0КорНалИзмЦен y in Nds217.КорНалИзмЦен)
                    {
                        decimal val7 = y.КорИсч16423Ум != null ? decimal.Parse(y.КорИсч16423Ум, CultureInfo.InvariantCulture) : 0;
                        val6 += val7;
                    }
                var val10 = BuyKnig.СумНДСВсКПк;
                // Purchase appendix movement equals its closing total minus its opening figure.
                // The same value is used in 1.25.
                var val11 = BuyKnigDl.СумНДСИтП1Р8 - BuyKnigDl.СумНДСИтКПк;
                // Seven declaration amounts. Rule 2.4 builds the same total from the same fields
                // using GetDoubleFromString.
                var val12 = val0 + val1 + val2 + val3 + val4 + val5 + val6;
                var val13 = val10 + val11;
                // Declared deductions above what the purchase ledgers support fail the rule.
                // Declared deductions below it are recorded as "not run".
                if (val12 == val13)
                    AddSuccessResult(errorList, "1.28", "НК РФ ст. 171, 172");
                if (val12 > val13)
                    AddErrorResult(errorList, "1.28", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                // Example: declared 500 against ledgers of 500 passes, 520 fails, and 480 records
                // "not run".
                if (val12 < val13)
                    AddNotExecuteResult(errorList, "1.28");
            }
            else AddNotExecuteResult(errorList, "1.28");
            #endregion

            #region Раздел 1 210 Стр. Графа 3
            // Rule 1.29 matches one deduction line with the tax on Item09-tagged rows in both
            // purchase ledgers.
            if (Nds2119 != null && BuyKnig != null && BuyKnigDl != null)    //1.29
            {
                // An absent НалУплТамож counts as 0, so any tagged rows then leave the rule "not
                // run".
                var v0 = Nds2119.НалУплТамож != null ? decimal.Parse(Nds2119.НалУплТамож, CultureInfo.InvariantCulture) : 0;
                decimal v1 = 0;
                if (BuyKnig.КнПокСтр != null)
                    foreach (ФайлДокументКнигаПокупКнПокСтр rows in BuyKnig.КнПокСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (ФайлДокументКнигаПокупКнПокСтрКодВидОпер codeOper in rows.КодВидОпер)
                            {
                                // Customs VAT is matched to rows carrying the operation code
                                // Item09.
                                if (codeOper == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item09)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            // Book rows contribute СумНДСВыч, while the appendix rows below
                            // contribute their СумНДС.
                            var v2 = rows.СумНДСВыч;
                            v1 += v2;
                        }
                    }
                decimal v3 = 0;
                if (BuyKnigDl.КнПокДЛСтр != null)
                    foreach (var rows in BuyKnigDl.КнПокДЛСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (var codeOper in rows.КодВидОпер)
                            {
                                if (codeOper == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item09)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            decimal v4 = rows.СумНДС;
                            v3 += v4;
                        }
                    }
                if (v0 == v1 + v3)
                    AddSuccessResult(errorList, "1.29", "НК РФ ст. 171, 172");
                // Example: НалУплТамож = 90 against tagged rows of 60 and 20 fails, and 70 records
                // "not run".
                if (v0 > v1 + v3)
                    AddErrorResult(errorList, "1.29", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                if (v0 < v1 + v3)
                    AddNotExecuteResult(errorList, "1.29");
            }
            else AddNotExecuteResult(errorList, "1.29");
            #endregion

            #region Раздел 1 211 Стр.
            // Same structure as 1.29, comparing НалУплНОТовТС with the Item08-tagged rows.
            if (Nds2119 != null && BuyKnig != null && BuyKnigDl != null)    //1.30
            {
                var v0 = Nds2119.НалУплНОТовТС != null ? decimal.Parse(Nds2119.НалУплНОТовТС, CultureInfo.InvariantCulture) : 0;
                decimal v1 = 0;
                if (BuyKnig.КнПокСтр != null)
                    foreach (ФайлДокументКнигаПокупКнПокСтр rows in BuyKnig.КнПокСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (ФайлДокументКнигаПокупКнПокСтрКодВидОпер codeOper in rows.КодВидОпер)
                            {
                                // This rule uses operation code Item08 for tax paid on imports
                                // from member states.
                                if (codeOper == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item08)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            var v2 = rows.СумНДСВыч;
                            v1 += v2;
                        }
                    }
                decimal v3 = 0;
                if (BuyKnigDl.КнПокДЛСтр != null)
                    foreach (var rows in BuyKnigDl.КнПокДЛСтр)
                    {
                        bool finded = false;
                        if (rows.КодВидОпер != null)
                        {
                            foreach (var codeOper in rows.КодВидОпер)
                            {
                                if (codeOper == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item08)
                                {
                                    finded = true;
                                    break;
                                }
                            }
                        }
                        if (finded)
                        {
                            decimal v4 = rows.СумНДС;
                            v3 += v4;
                        }
                    }

                if (v0 == v1 + v3)
                    AddSuccessResult(errorList, "1.30", "НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                if (v0 > v1 + v3)
                    AddErrorResult(errorList, "1.30", "Ошибка! Возможно нарушение: НК РФ п. 1 ст. 153, ст. 171, 172, Протокол р. III");
                if (v0 < v1 + v3)
                    AddNotExecuteResult(errorList, "1.30");
            }
            else AddNotExecuteResult(errorList, "1.30");
            #endregion

            #region Раздел 1 195 Стр.
            // Same structure as 1.29, comparing НалУплПокНА with the Item2-tagged rows. Rule 1.2
            // reads the same НалУплПокНА.
            if (Nds2119 != null && BuyKnig != null && BuyKnigDl != null)    //1.31
            {
                var v0 = Nds2119.НалУплПокНА != null ? decimal.Parse(Nds2119.НалУплПокНА, CultureInfo.InvariantCulture) : 0;
                decimal v1 = 0;
                if (BuyKnig.КнПокСтр != null)
                    foreach (ФайлДокументКнигаПокупКнПокСтр rows in BuyKnig.КнПокСтр)
                    {
                        bool finded = false;
                        // Unlike the similar loops, this one does not test КодВидОпер for null
                        // before iterating.
                        foreach (ФайлДокументКнигаПокупКнПокСтрКодВидОпер codeOper in rows.КодВидОпер)
                        {
                            if (codeOper == ФайлДокументКнигаПокупКнПокСтрКодВидОпер.Item2)
                            {
                                finded = true;
                                break;
                            }
                        }

                        if (finded)
                        {
                            var v2 = rows.СумНДСВыч;
                            v1 += v2;
                        }
                    }
                decimal v3 = 0;
                if (BuyKnigDl.КнПокДЛСтр != null)
                    foreach (var rows in BuyKnigDl.КнПокДЛСтр)
                    {
                        bool finded = false;
                        foreach (var codeOper in rows.КодВидОпер)
                        {
                            if (codeOper == ФайлДокументКнигаПокупДЛКнПокДЛСтрКодВидОпер.Item2)
                            {
                                finded = true;
                                break;
                            }
                        }

                        if (finded)
                        {
                            decimal v4 = rows.СумНДС;
                            v3 += v4;
                        }
                    }
                // Example: НалУплПокНА = 100 against tagged rows of 70 and 30 passes, while rows
                // of 70 and 20 make it fail.
                if (v0 == v1 + v3)
                    AddSuccessResult(errorList, "1.31", "НК РФ ст. 161, 171, 172");
                if (v0 > v1 + v3)
                    AddErrorResult(errorList, "1.31", "Ошибка! Возможно нарушение: НК РФ ст. 161, 171, 172");
                if (v0 < v1 + v3)
                    AddNotExecuteResult(errorList, "1.31");
            }
            else AddNotExecuteResult(errorList, "1.31");
            #endregion            

            #region Раздел 8 Стр. 190
            // Rule 1.32 compares the row sum of the purchase book with its closing total. Rule 2.5
            // repeats this with a plain pass or fail.
            if (BuyKnig != null)//1.32
            {
                // Sum of СумНДСВыч across every row, with no tag filter.
                decimal stepN = 0;
                if (BuyKnig.КнПокСтр != null)
                    foreach (ФайлДокументКнигаПокупКнПокСтр y in BuyKnig.КнПокСтр)
                        stepN += y.СумНДСВыч;

                // A ledger total above the sum of its rows fails, and a total below it is "not
                // run".
                if (stepN == BuyKnig.СумНДСВсКПк)
                    AddSuccessResult(errorList, "1.32", "НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                if (stepN < BuyKnig.СумНДСВсКПк)
                    AddErrorResult(errorList, "1.32", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172, п. 7 Раздела II Приложения 4 к Постановлению N 1137");
                // Example: a closing total of 500 passes with rows summing to 500, fails with 450
                // and records "not run" with 550.
                if (stepN > BuyKnig.СумНДСВсКПк)
                    AddNotExecuteResult(errorList, "1.32");
            }
            else AddNotExecuteResult(errorList, "1.32");
            #endregion

            #region Раздел 1 215 Стр. val2 = (val0 + val1)
            // The appendix opening figure, its rows and its closing total must agree. Rule 2.6
            // repeats this with a plain pass or fail.
            if (BuyKnigDl != null)    //1.33
            {
                decimal val0 = BuyKnigDl.СумНДСИтКПк;
                decimal val1 = BuyKnigDl.СумНДСИтП1Р8;
                decimal val2 = 0;
                if (BuyKnigDl.КнПокДЛСтр != null)
                    foreach (ФайлДокументКнигаПокупДЛКнПокДЛСтр row in BuyKnigDl.КнПокДЛСтр)
                        val2 += row.СумНДС;
                // Opening figure plus row sum must equal the appendix closing total.
                if (val0 + val2 == val1)
                    AddSuccessResult(errorList, "1.33", "НК РФ ст. 171, 172");
                // Example: an opening of 100 plus rows of 50 fails against a closing of 170 and
                // records "not run" against 140.
                if (val0 + val2 < val1)
                    AddErrorResult(errorList, "1.33", "Ошибка! Возможно нарушение: НК РФ ст. 171, 172");
                if (val0 + val2 > val1)
                    AddNotExecuteResult(errorList, "1.33");
            }
            else AddNotExecuteResult(errorList, "1.33");
            #endregion

            #region Раздел 1 231а Стр. 02 + 23 + 27
            // Rules 1.34 to 1.38 each compare one column sum of the sales-book rows with its
            // closing total. A row sum above the total fails, and one below it records "not run".
            if (SaleKnig != null)             //1.34
            {
                decimal v0 = SaleKnig.СтПродБезНДС18;
                decimal val1 = 0;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр v2 in SaleKnig.КнПродСтр)
                        val1 += v2.СтоимПродСФ18;

                if (val1 == v0)
                    AddSuccessResult(errorList, "1.34", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                // Example: СтоимПродСФ18 rows summing to 1100 against СтПродБезНДС18 = 1000 fail,
                // and rows summing to 900 record "not run".
                if (val1 > v0)
                    AddErrorResult(errorList, "1.34", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (val1 < v0)
                    AddNotExecuteResult(errorList, "1.34");
            }
            else AddNotExecuteResult(errorList, "1.34");

            // Same pattern for the СтоимПродСФ10 column against СтПродБезНДС10.
            if (SaleKnig != null)             //1.35
            {
                decimal val0 = SaleKnig.СтПродБезНДС10;
                decimal val1 = 0;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр v2 in SaleKnig.КнПродСтр)
                        val1 += v2.СтоимПродСФ10;

                if (val1 == val0)
                    AddSuccessResult(errorList, "1.35", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (val1 > val0)
                    AddErrorResult(errorList, "1.35", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (val1 < val0)
                    AddNotExecuteResult(errorList, "1.35");
            }
            else AddNotExecuteResult(errorList, "1.35");
            #endregion

            #region Раздел 1 231б Стр. 02 + 26 + 31
            // Same pattern for the СтоимПродСФ0 column against СтПродБезНДС0.
            if (SaleKnig != null)             //1.36
            {
                decimal v0 = SaleKnig.СтПродБезНДС0;
                decimal v1 = 0;

                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр v2 in SaleKnig.КнПродСтр)
                        v1 += v2.СтоимПродСФ0;

                if (v1 == v0)
                    AddSuccessResult(errorList, "1.36", "НК РФ ст. 164, 165, 167, 173");
                if (v1 > v0)
                    AddErrorResult(errorList, "1.36", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                if (v1 < v0)
                    AddNotExecuteResult(errorList, "1.36");
            }
            else AddNotExecuteResult(errorList, "1.36");
            #endregion

            #region Раздел 1 243 Стр. 020
            // Same pattern for the СумНДССФ18 column. Rule 2.9 repeats this comparison with a
            // plain pass or fail.
            if (SaleKnig != null)             //1.37
            {
                decimal v0 = SaleKnig.СумНДСВсКПр18;
                decimal v1 = 0;

                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр v2 in SaleKnig.КнПродСтр)
                        v1 += v2.СумНДССФ18;

                if (v1 == v0)
                    AddSuccessResult(errorList, "1.37", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (v1 > v0)
                    AddErrorResult(errorList, "1.37", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (v1 < v0)
                    AddNotExecuteResult(errorList, "1.37");
            }
            else AddNotExecuteResult(errorList, "1.37");

            // Same pattern for the СумНДССФ10 column. Rule 2.8 repeats this comparison with a
            // plain pass or fail.
            if (SaleKnig != null)             //1.38
            {
                decimal v0 = SaleKnig.СумНДСВсКПр10;
                decimal v1 = 0;

                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр v2 in SaleKnig.КнПродСтр)
                        v1 += v2.СумНДССФ10;

                if (v1 == v0)
                    AddSuccessResult(errorList, "1.38", "НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (v1 > v0)
                    AddErrorResult(errorList, "1.38", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 8 Раздела II Приложения 5 к Постановлению N 1137");
                if (v1 < v0)
                    AddNotExecuteResult(errorList, "1.38");
            }
            else AddNotExecuteResult(errorList, "1.38");
            #endregion

            #region Раздел 1 256 Стр. 020
            // Rules 1.39 to 1.43 check that the opening figure plus the appendix rows equals the
            // closing total. For 1.39, 1.40 and 1.43 an excess fails, and for 1.41 and 1.42 a
            // shortfall fails.
            if (SaleKnigDl != null)    //1.39
            {
                decimal v0 = SaleKnigDl.ИтСтПродКПр18;
                decimal v1 = SaleKnigDl.СтПродВсП1Р9_18;
                decimal v2 = 0;

                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр v3 in SaleKnigDl.КнПродДЛСтр)
                        v2 += v3.СтоимПродСФ18;

                if (v0 + v2 == v1)
                    AddSuccessResult(errorList, "1.39", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                // Example: an opening of 200 plus rows of 100 against a closing of 250 fails, and
                // against 350 it records "not run".
                if (v0 + v2 > v1)
                    AddErrorResult(errorList, "1.39", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 < v1)
                    AddNotExecuteResult(errorList, "1.39");
            }
            else AddNotExecuteResult(errorList, "1.39");

            // Same pattern for the 10 rate value column, with СтПродВсП1Р9_10 as the closing
            // total.
            if (SaleKnigDl != null)    //1.40
            {
                decimal v0 = SaleKnigDl.ИтСтПродКПр10;
                decimal v1 = SaleKnigDl.СтПродВсП1Р9_10;
                decimal v2 = 0;

                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр v3 in SaleKnigDl.КнПродДЛСтр)
                        v2 += v3.СтоимПродСФ10;

                if (v0 + v2 == v1)
                    AddSuccessResult(errorList, "1.40", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 > v1)
                    AddErrorResult(errorList, "1.40", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 < v1)
                    AddNotExecuteResult(errorList, "1.40");
            }
            else AddNotExecuteResult(errorList, "1.40");
            #endregion

            #region Раздел 1 261 Стр. 020
            // Same sum for the 0 rate values, but here a result below the closing total fails and
            // one above it records "not run".
            if (SaleKnigDl != null)    //1.41
            {
                decimal v0 = SaleKnigDl.ИтСтПродКПр0;
                decimal v1 = SaleKnigDl.СтПродВсП1Р9_0;
                decimal v2 = 0;

                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр v3 in SaleKnigDl.КнПродДЛСтр)
                        v2 += v3.СтоимПродСФ0;

                if (v0 + v2 == v1)
                    AddSuccessResult(errorList, "1.41", "НК РФ ст. 164, 165, 167, 173");
                if (v0 + v2 < v1)
                    AddErrorResult(errorList, "1.41", "Ошибка! Возможно нарушение: НК РФ ст. 164, 165, 167, 173");
                if (v0 + v2 > v1)
                    AddNotExecuteResult(errorList, "1.41");
            }
            else AddNotExecuteResult(errorList, "1.41");
            #endregion

            #region Раздел 1 264 Стр. 020
            // Tax at the 18 rate. Rule 2.12 repeats this comparison with a plain pass or fail.
            // Here a shortfall fails, as in 1.41.
            if (SaleKnigDl != null)    //1.42
            {
                decimal v0 = SaleKnigDl.СумНДСИтКПр18;
                decimal v1 = SaleKnigDl.СумНДСВсП1Р9_18;
                decimal v2 = 0;

                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр rows in SaleKnigDl.КнПродДЛСтр)
                        v2 += rows.СумНДССФ18;

                if (v0 + v2 == v1)
                    AddSuccessResult(errorList, "1.42", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 < v1)
                    AddErrorResult(errorList, "1.42", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 > v1)
                    AddNotExecuteResult(errorList, "1.42");
            }
            else AddNotExecuteResult(errorList, "1.42");

            // Tax at the 10 rate. Rule 2.11 repeats this comparison, and here an excess fails, as
            // in 1.39.
            if (SaleKnigDl != null)    //1.43
            {
                decimal v0 = SaleKnigDl.СумНДСИтКПр10;
                decimal v1 = SaleKnigDl.СумНДСВсП1Р9_10;
                decimal v2 = 0;

                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр rows in SaleKnigDl.КнПродДЛСтр)
                        v2 += rows.СумНДССФ10;

                if (v0 + v2 == v1)
                    AddSuccessResult(errorList, "1.43", "НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 > v1)
                    AddErrorResult(errorList, "1.43", "Ошибка! Возможно нарушение: НК РФ ст. 153, 173, п. 3 Раздела IV Приложения 5 к Постановлению N 1137");
                if (v0 + v2 < v1)
                    AddNotExecuteResult(errorList, "1.43");
            }
            else AddNotExecuteResult(errorList, "1.43");
            #endregion

            #region Раздел 1 305 Стр. 02 + 23 + 26{1} + 31{2}
            // Journal-only rule: it needs no declaration block and runs whenever the Knd 0000120
            // document was found.
            if (Schet1735 != null)   //1.44
            {
                decimal v0 = 0;
                decimal val1 = 0;
                decimal val2 = 0;
                // These are three separate passes over the same journal. An empty journal passes
                // with 0 == 0 - 0.
                foreach (ФайлДокументВыстСчФ_1735 v3 in Schet1735)                
                    v0 += v3.СтоимТовБНалВс;                
                foreach (ФайлДокументВыстСчФ_1735 v3 in Schet1735)                
                    val1 += v3.СумНалПокуп;
                foreach (ФайлДокументВыстСчФ_1735 v3 in Schet1735)                
                    val2 += v3.СтоимТовСНалВс;

                // Tax charged equals the price with tax minus the price without it. Example: 1200
                // - 1000 = 200.
                if (val1 == val2 - v0)
                    AddSuccessResult(errorList, "1.44", "НК РФ ст. 173");
                // Example: with 1200 - 1000 = 200, a charged tax of 150 fails and 250 records "not
                // run".
                if (val1 < val2 - v0)
                    AddErrorResult(errorList, "1.44", "Ошибка! Возможно нарушение: НК РФ ст. 173");
                if (val1 > val2 - v0)
                    AddNotExecuteResult(errorList, "1.44");
            }
            else AddNotExecuteResult(errorList, "1.44");
            #endregion
            #endregion

            #region Раздел 2            
            #region  Раздел 3 Стр. 080 + Прил. 1 к Разделу 3 Сумма ст. 200

            // Section 2 rules run when any of their inputs exists. A missing block reads as null,
            // which GetDoubleFromString turns into 0.
            if (Nds2118 != null || Nds2119 != null) //2.1
            {
                // All three amounts fall back to 0 through the null-conditional reads, so an
                // absent block takes part as zero.
                var val0 = GetDoubleFromString(Nds2118?.НалВосстОбщ);
                var val1 = GetDoubleFromString(Nds2119?.НалВычОбщ);
                // This reads Nds218, which is null whenever Nds2118 and Nds2119 both come from an
                // absent СумУпл164.
                var val2 = GetDoubleFromString(Nds218?.НалПУ164);
                if (val0 >= val1)
                {
                    // Example: 118 = 300, 190 = 100 and НалПУ164 = 200 pass. Unlike in 1.9, a
                    // value of 250 fails here.
                    if (val2 == val0 - val1)
                        AddSuccessResult(errorList, "2.1", "Если Раздел 3. строка 118 графа 5 >= Раздел 3. строка 190 графа 3 то Раздел 3. строка 200 графа 3 = Раздел 3. строка 118 графа 5 - Раздел 3. строка 190 графа 3");
                    else
                        AddErrorResult(errorList, "2.1", "Если Раздел 3. строка 118 графа 5 >= Раздел 3. строка 190 графа 3 то Раздел 3. строка 200 графа 3 = Раздел 3. строка 118 графа 5 - Раздел 3. строка 190 графа 3");
                }
                else AddNotExecuteResult(errorList, "2.1");
            }
            else AddNotExecuteResult(errorList, "2.1");

            // Rule 2.2 regroups the same eight signed terms as 1.20 under other names, with sum1
            // matching 1.20's left side and sum2 its right side. It runs when any one of the five
            // blocks exists.
            if (Nds212 != null || Nds218 != null || Nds215 != null || Nds216 != null || Nds217 != null) //2.2
            {
                var val0 = GetDoubleFromString(Nds218?.НалПУ164) > 0 ? GetDoubleFromString(Nds218?.НалПУ164) : 0;
                // As in 1.20, a negative part is made positive with Math.Abs. Example:
                // СумИсчислИтог = -30 gives val1 = 30.
                var val1 = GetDoubleFromString(Nds215?.СумИсчислИтог) < 0 ? Math.Abs(GetDoubleFromString(Nds215?.СумИсчислИтог)) : 0;
                var val2 = GetDoubleFromString(Nds217?.НалИсчислИт) > 0 ? GetDoubleFromString(Nds217?.НалИсчислИт) : 0;
                var val3 = GetDoubleFromString(Nds218?.НалПУ164) < 0 ? Math.Abs(GetDoubleFromString(Nds218?.НалПУ164)) : 0;
                var val4 = GetDoubleFromString(Nds215?.СумИсчислИтог) > 0 ? GetDoubleFromString(Nds215?.СумИсчислИтог) : 0;
                var val5 = GetDoubleFromString(Nds216?.СумВозмПдтв);
                var val6 = GetDoubleFromString(Nds216?.СумВозмНеПдтв);
                var val7 = GetDoubleFromString(Nds217?.НалИсчислИт) < 0 ? Math.Abs(GetDoubleFromString(Nds217?.НалИсчислИт)) : 0;
                // A non-positive line 040 counts as 0. With sum1 >= sum2 that is still a pass when
                // the difference is 0.
                var val8 = GetDoubleFromString(Nds212?.СумПУ_1731) > 0 ? GetDoubleFromString(Nds212?.СумПУ_1731) : 0;
                var sum1 = val0 + val1 + val2;
                var sum2 = val3 + val4 + val5 + val6 + val7;
                // A negative balance records "not run". Rule 2.2 has no counterpart to 1.21.
                if (sum1 >= sum2)
                {
                    if (val8 == sum1 - sum2)
                        AddSuccessResult(errorList, "2.2", "Если Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 + Разд. 6. строка 160 графа 3 >= Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 + Разд. 5. строка 080 графа 3 + Разд. 5. строка 090 графа 3 + Разд. 6. строка 170 графа 3 то: Разд. 1. строка 040 графа 3 = (Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 160 графа 3 (на первой странице Раздела 6.)) - (Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 (на первой странице Раздела 4.) + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 170 графа 3 (на первой странице Раздела 6.))");
                    else
                        AddErrorResult(errorList, "2.2", "Если Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 + Разд. 6. строка 160 графа 3 >= Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 + Разд. 5. строка 080 графа 3 + Разд. 5. строка 090 графа 3 + Разд. 6. строка 170 графа 3 то: Разд. 1. строка 040 графа 3 = (Разд. 3. строка 200 графа 3 + Разд. 4. строка 130 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 160 графа 3 (на первой странице Раздела 6.)) - (Разд. 3. строка 210 графа 3 + Разд. 4. строка 120 графа 3 (на первой странице Раздела 4.) + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 170 графа 3 (на первой странице Раздела 6.))");
                }
                else AddNotExecuteResult(errorList, "2.2");
            }
            else AddNotExecuteResult(errorList, "2.2");
            #endregion

            #region Раздел 3 Стр. 080 + Прил. 1 к Разд. 3 ИноСумм
            // Runs when any input exists. Each absent part reads as 0 through the null-conditional
            // reads and the ternaries below.
            if (Nds212x != null || Nds2118 != null || Nds215 != null || Nds217 != null || SaleKnig != null || SaleKnigDl != null) //2.3 
            {
                var val0 = GetDoubleFromString(Nds2118?.НалВосстОбщ);
                // Sum of СумИсчисл across every СумУплНА row, as in 1.27.
                var val1 = 0.0;
                if (Nds212x != null)
                    foreach (var y in Nds212x)
                        val1 += GetDoubleFromString(y.СумИсчисл);
                var val2 = 0.0;
                if (Nds215?.СумОпер4 != null)
                    foreach (var y in Nds215.СумОпер4)
                    {
                        // Rows with a null НалВосст are skipped, which gives the same 0 that
                        // GetDoubleFromString would return.
                        if (y.НалВосст != null)
                            val2 += GetDoubleFromString(y.НалВосст);
                    }
                var val3 = 0.0;
                if (Nds215?.КорНБВозврТов != null)
                    foreach (var y in Nds215.КорНБВозврТов)
                        if (y.НалВосст != null)
                            val3 += GetDoubleFromString(y.НалВосст);
                var val4 = GetDoubleFromString(Nds217?.СумНал164Ит);
                var val5 = 0.0;
                // Sum of the КорИсч16423Ув column, matching val4 of 1.27.
                if (Nds217 != null && Nds217.КорНалИзмЦен != null)
                    foreach (var y in Nds217.КорНалИзмЦен)
                    {
                        if (y.КорИсч16423Ув != null)
                            val5 += GetDoubleFromString(y.КорИсч16423Ув);
                    }
                // Ledger totals are decimal, so sum2 is decimal while sum1 is double.
                var val6 = SaleKnig != null ? SaleKnig.СумНДСВсКПр20 : 0;
                // Each ternary yields the decimal field or 0, so all nine ledger values are
                // decimal and sum2 stays exact until it is rounded.
                var val7 = SaleKnig != null ? SaleKnig.СумНДСВсКПр18 : 0;
                var val8 = SaleKnig != null ? SaleKnig.СумНДСВсКПр10 : 0;
                var val9 = SaleKnigDl != null ? SaleKnigDl.СумНДСВсП1Р9_20 : 0;
                var val10 = SaleKnigDl != null ? SaleKnigDl.СумНДСВсП1Р9_18 : 0;
                var val11 = SaleKnigDl != null ? SaleKnigDl.СумНДСВсП1Р9_10 : 0;
                var val12 = SaleKnigDl != null ? SaleKnigDl.СумНДСИтКПр20 : 0;
                var val13 = SaleKnigDl != null ? SaleKnigDl.СумНДСИтКПр18 : 0;
                var val14 = SaleKnigDl != null ? SaleKnigDl.СумНДСИтКПр10 : 0;
                var sum1 = val1 + val0 + val2 + val3 + val4 + val5;
                // Closing totals at three rates from the sales book and its appendix, less the
                // appendix opening figures at the same rates.
                var sum2 = val6 + val7 + val8 + val9 + val10 + val11 - val12 - val13 - val14;
                // Only the ledger side is rounded. Math.Round uses round-half-to-even by default,
                // so 2.5 becomes 2 and 3.5 becomes 4. Fractional declaration amounts cannot match.
                if (sum1 == Math.Round((double)sum2))
                {
                    AddSuccessResult(errorList, "2.3", "Сумма Разд. 2. строка 060 графа 3 по всем листам Раздела 2. + Разд. 3. строка 118 графа 5 + Сумма Разд. 4. строка 050 графа 3 + Разд. 4. строка 080 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 050 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 130 графа 3 (на первой странице Раздела 6.) = (Разд. 9. (строка 260 графа 3 (на последней странице Раздела 9.) + строка 265 графа 3 (на последней странице Раздела 9.) + строка 270 графа 3 (на последней странице Раздела 9.)) + (Приложение 1 к Разделу 9. (строка 340 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 345 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 350 графа 3 (на последней странице Приложения 1 к Разделу 9.) - строка 050 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 055 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 060 графа 3 (на первой странице Приложения 1 к Разделу 9.))");
                }
                else
                    AddErrorResult(errorList, "2.3", "Сумма Разд. 2. строка 060 графа 3 по всем листам Раздела 2. + Разд. 3. строка 118 графа 5 + Сумма Разд. 4. строка 050 графа 3 + Разд. 4. строка 080 графа 3 (на первой странице Раздела 4.) + Разд. 6. строка 050 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 130 графа 3 (на первой странице Раздела 6.) = (Разд. 9. (строка 260 графа 3 (на последней странице Раздела 9.) + строка 265 графа 3 (на последней странице Раздела 9.) + строка 270 графа 3 (на последней странице Раздела 9.)) + (Приложение 1 к Разделу 9. (строка 340 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 345 графа 3 (на последней странице Приложения 1 к Разделу 9.) + строка 350 графа 3 (на последней странице Приложения 1 к Разделу 9.) - строка 050 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 055 графа 3 (на первой странице Приложения 1 к Разделу 9.) - строка 060 графа 3 (на первой странице Приложения 1 к Разделу 9.))");
            }
            else AddNotExecuteResult(errorList, "2.3");
            #endregion

            #region Раздел 3 Стр. 190 + Разд. 4 030 + Разд. 4 040 + Разд. 6 060 + Разд. 6 090 + Разд. 6 150 + Прил. N  1 Стр. 005
            // Same totals as 1.28. Here any mismatch fails, and the rule runs when any one input
            // exists.
            if (Nds2119 != null || Nds215 != null || Nds216 != null || Nds217 != null || BuyKnig != null || BuyKnigDl != null) //2.4
            {
                var val0 = GetDoubleFromString(Nds2119?.НалВычОбщ);
                var val1 = 0.0;
                var val2 = 0.0;
                if (Nds215?.СумОпер4 != null)
                    foreach (var x in Nds215.СумОпер4)
                    {
                        val1 += GetDoubleFromString(x.НалВычПод);
                        val2 += GetDoubleFromString(x.НалНеПод);
                    }
                var val3 = GetDoubleFromString(Nds216?.СумВозмПдтв);
                var val4 = GetDoubleFromString(Nds216?.СумВозмНеПдтв);
                var val5 = GetDoubleFromString(Nds217?.НалВычНеПодИт);
                var val6 = 0.0;
                if (Nds217?.КорНалВозврТов != null)
                    foreach (var x in Nds217.КорНалВозврТов)
                        val6 += GetDoubleFromString(x.КорИсч16423);
                var val7 = 0.0;
                if (Nds217?.КорНалИзмЦен != null)
                    foreach (var x in Nds217.КорНалИзмЦен)
                        val7 += GetDoubleFromString(x.КорИсч16423Ум);
                // When a purchase ledger is absent, its part is 0.
                var val10 = BuyKnig != null ? BuyKnig.СумНДСВсКПк : 0;
                // Appendix movement, closing total minus opening figure, as in val11 of 1.28.
                var val11 = BuyKnigDl != null ? BuyKnigDl.СумНДСИтП1Р8 - BuyKnigDl.СумНДСИтКПк : 0;
                // Example: a ledger side of 1000.4 rounds to 1000, so a declaration side of 1000
                // passes and 1000.4 fails.
                var sum1 = val0 + val1 + val2 + val3 + val4 + val5 + val6 + val7;
                var sum2 = val10 + val11;
                // The rounding is the same as in 2.3. sum1 stays unrounded.
                if (sum1 == Math.Round((double)sum2))
                {
                    AddSuccessResult(errorList, "2.4", "Разд. 3. строка 190 графа 3 + Сумма Разд. 4. строка 030 графа 3 + Сумма Разд. 4. строка 040 графа 3 + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 060 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 090 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 150 графа 3 (на первой странице Раздела 6.) = Разд. 8. строка 190 графа 3 (на последней странице Раздела 8.) + Приложение 1 к Разделу 8. (строка 190 графа 3 (на последней странице Приложения 1 к Разделу 8.) - строка 005 графа 3 (на первой странице Приложения 1 к Разделу 8.))");
                }
                else
                    AddErrorResult(errorList, "2.4", "Разд. 3. строка 190 графа 3 + Сумма Разд. 4. строка 030 графа 3 + Сумма Разд. 4. строка 040 графа 3 + Разд. 5. строка 080 графа 3 (на первой странице Раздела 5.) + Разд. 5. строка 090 графа 3 (на первой странице Раздела 5.) + Разд. 6. строка 060 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 090 графа 3 (на первой странице Раздела 6.) + Разд. 6. строка 150 графа 3 (на первой странице Раздела 6.) = Разд. 8. строка 190 графа 3 (на последней странице Раздела 8.) + Приложение 1 к Разделу 8. (строка 190 графа 3 (на последней странице Приложения 1 к Разделу 8.) - строка 005 графа 3 (на первой странице Приложения 1 к Разделу 8.))");
            }
            else AddNotExecuteResult(errorList, "2.4");
            #endregion

            #region Сумма Раздел 8 180 графа 3
            // Runs whenever the purchase book exists. An absent КнПокСтр gives a row sum of 0, so
            // only a closing total of 0 passes.
            if (BuyKnig != null) //2.5
            {
                decimal val1 = 0;
                if (BuyKnig.КнПокСтр != null)
                    foreach (ФайлДокументКнигаПокупКнПокСтр x in BuyKnig.КнПокСтр)
                        val1 += Convert.ToDecimal(x.СумНДСВыч);

                // This is the same comparison as 1.32, but any mismatch fails instead of being
                // split by direction.
                if (val1 == BuyKnig.СумНДСВсКПк)
                    AddSuccessResult(errorList, "2.5", "Сумма Раздел 8 строка 180 графа 3 = Раздел 8 строка 190 графа 3 (на последней странице Раздела 8)");
                else
                    AddErrorResult(errorList, "2.5", "Сумма Раздел 8 строка 180 графа 3 = Раздел 8 строка 190 графа 3 (на последней странице Раздела 8)");
            }
            else AddNotExecuteResult(errorList, "2.5");
            #endregion

            #region Прил. N 1 к Разделу 8 графа 3 без строки 005
            if (BuyKnigDl != null)        //2.6
            {
                decimal val1 = 0;
                if (BuyKnigDl.КнПокДЛСтр != null)
                    foreach (ФайлДокументКнигаПокупДЛКнПокДЛСтр x in BuyKnigDl.КнПокДЛСтр)
                        val1 += Convert.ToDecimal(x.СумНДС);

                // Same equation as 1.33, but any mismatch fails. Example: an opening of 100 plus
                // rows of 50 needs a closing total of exactly 150.
                if (BuyKnigDl.СумНДСИтКПк + val1 == BuyKnigDl.СумНДСИтП1Р8)
                    AddSuccessResult(errorList, "2.6", "Приложение 1 к Разд. 8. строка 005 графа 3 (на первой странице Приложения 1 к Разд. 8.) + Сумма Приложение 1 к Разд. 8. строка 180 графа 3 = Приложение 1 к Разд. 8. строка 190 графа 3 (на последней странице Приложения 1 к Разд. 8.)");
                else
                    AddErrorResult(errorList, "2.6", "Приложение 1 к Разд. 8. строка 005 графа 3 (на первой странице Приложения 1 к Разд. 8.) + Сумма Приложение 1 к Разд. 8. строка 180 графа 3 = Приложение 1 к Разд. 8. строка 190 графа 3 (на последней странице Приложения 1 к Разд. 8.)");
            }
            else AddNotExecuteResult(errorList, "2.6");
            #endregion

            #region Раздел 9 Стр. 020 = Стр. 260
            // The 20 rate column has no counterpart among the 1.x rules. A row sum differing from
            // the closing total in either direction fails.
            if (SaleKnig != null)    //2.7
            {
                decimal val0 = 0.0M;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр x in SaleKnig.КнПродСтр)
                    {
                        // Convert.ToDecimal on a value that is already decimal returns it
                        // unchanged.
                        val0 += Convert.ToDecimal(x.СумНДССФ20);
                    }
                if (val0 == SaleKnig.СумНДСВсКПр20)
                    AddSuccessResult(errorList, "2.7", "Сумма Раздел 9 строка 200 графа 3 = Раздел 9 строка 260 графа 3 (на последней странице Раздела 9)");
                else AddErrorResult(errorList, "2.7", "Сумма Раздел 9 строка 200 графа 3 = Раздел 9 строка 260 графа 3 (на последней странице Раздела 9)");
            }
            else AddNotExecuteResult(errorList, "2.7");
            #endregion

            #region Раздел 9 Стр. 021 = Стр. 270
            // Same comparison as 1.38, with any mismatch failing.
            if (SaleKnig != null)    //2.8
            {
                decimal ttl7 = 0;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр rows in SaleKnig.КнПродСтр)
                        ttl7 += Convert.ToDecimal(rows.СумНДССФ10);
                if (ttl7 == SaleKnig.СумНДСВсКПр10)
                    AddSuccessResult(errorList, "2.8", "Сумма Раздел 9. строка 210 графа 3 = Раздел 9. строка 270 графа 3 (на последней странице Раздела 9.)");
                else AddErrorResult(errorList, "2.8", "Сумма Раздел 9. строка 210 графа 3 = Раздел 9. строка 270 графа 3 (на последней странице Раздела 9.)");
            }
            else AddNotExecuteResult(errorList, "2.8");
            #endregion

            #region Раздел 9 Стр. 022 = Стр. 265
            // Same comparison as 1.37, with any mismatch failing.
            if (SaleKnig != null)    //2.9
            {
                decimal ttl8 = 0;
                if (SaleKnig.КнПродСтр != null)
                    foreach (ФайлДокументКнигаПродКнПродСтр rows in SaleKnig.КнПродСтр)
                        ttl8 += Convert.ToDecimal(rows.СумНДССФ18);
                if (ttl8 == SaleKnig.СумНДСВсКПр18)
                    AddSuccessResult(errorList, "2.9", "Сумма Раздел 9. строка 205 графа 3 = Раздел 9. строка 265 графа 3 (на последней странице Раздела 9.)");
                else AddErrorResult(errorList, "2.9", "Сумма Раздел 9. строка 205 графа 3 = Раздел 9. строка 265 графа 3 (на последней странице Раздела 9.)");
            }
            else AddNotExecuteResult(errorList, "2.9");
            #endregion

            #region  Приложения №2.2 к Разд. 9 Стр. 340 = Прил. к Разд. 9 стр. 050 + Сумма Стр. 280
            // Rule 2.10 covers the 20 rate, which 1.42 and 1.43 do not cover for this appendix.
            if (SaleKnigDl != null)        //2.10
            {
                decimal val0 = 0;
                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр x in SaleKnigDl.КнПродДЛСтр)
                        val0 += Convert.ToDecimal(x.СумНДССФ20);

                // Opening figure plus row sum must equal the closing total at the 20 % rate.
                if (SaleKnigDl.СумНДСИтКПр20 + val0 == SaleKnigDl.СумНДСВсП1Р9_20)
                    AddSuccessResult(errorList, "2.10", "Приложение 1 к Разд. 9. (строка 050 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 280 графа 3) = Приложение 1 к Разд. 9. строка 340 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(errorList, "2.10", "Приложение 1 к Разд. 9. (строка 050 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 280 графа 3) = Приложение 1 к Разд. 9. строка 340 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
            }
            else AddNotExecuteResult(errorList, "2.10");
            #endregion

            #region  Приложения №2.2 к Разд. 9 Стр. 350 = Прил. к Разд. 9 стр. 060 + Сумма Стр. 290
            // Same equation as 1.43 for the 10 rate, with any mismatch failing.
            if (SaleKnigDl != null)        //2.11
            {
                decimal val0 = 0;
                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр x in SaleKnigDl.КнПродДЛСтр)
                        val0 += Convert.ToDecimal(x.СумНДССФ10);

                if (SaleKnigDl.СумНДСИтКПр10 + val0 == SaleKnigDl.СумНДСВсП1Р9_10)
                    AddSuccessResult(errorList, "2.11", "Приложение 1 к Разд. 9. (строка 060 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 290 графа 3) = Приложение 1 к Разд. 9. строка 350 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(errorList, "2.11", "Приложение 1 к Разд. 9. (строка 060 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 290 графа 3) = Приложение 1 к Разд. 9. строка 350 графа 3 (на последней странице Приложения 1 к Разд. 9.)");
            }
            else AddNotExecuteResult(errorList, "2.11");
            #endregion

            #region  Приложения №2.2 к Разд. 9 Стр. 345 = Прил. к Разд. 9 стр. 055 + Сумма Стр. 285
            // Same equation as 1.42 for the 18 rate, with any mismatch failing.
            if (SaleKnigDl != null)        //2.12
            {
                decimal val0 = 0;
                if (SaleKnigDl.КнПродДЛСтр != null)
                    foreach (ФайлДокументКнигаПродДЛКнПродДЛСтр rows in SaleKnigDl.КнПродДЛСтр)
                        val0 += Convert.ToDecimal(rows.СумНДССФ18);
                if (SaleKnigDl.СумНДСИтКПр18 + val0 == SaleKnigDl.СумНДСВсП1Р9_18)
                    AddSuccessResult(errorList, "2.12", "Приложение 1 к Разд. 9. (строка 055 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 285 графа 3) = Приложение 1 к Разд. 9. строка 345 графа 3 (на первой странице Приложения 1 к Разд. 9.)");
                else
                    AddErrorResult(errorList, "2.12", "Приложение 1 к Разд. 9. (строка 055 графа 3 (на первой странице Приложения 1 к Разд. 9.) + Сумма строк 285 графа 3) = Приложение 1 к Разд. 9. строка 345 графа 3 (на первой странице Приложения 1 к Разд. 9.)");
            }
            else AddNotExecuteResult(errorList, "2.12");
            #endregion

            #region Раздел 1 Стр. 030 = Разд. 12 Стр. 070
            // This rule runs when either the declaration block or the journal exists. A missing
            // journal contributes 0.
            if (Nds212 != null || Schet1735 != null)    //2.13
            {
                // Unlike 1.24, there is no positive-amount gate. A missing journal gives 0, so a
                // missing СумУплНП block with an empty journal passes as 0 == 0.
                decimal val1 = 0;
                // Journal sum of СумНалПокуп. Without the journal it stays 0.
                if (Schet1735 != null)
                    foreach (ФайлДокументВыстСчФ_1735 row in Schet1735)
                        val1 += Convert.ToDecimal(row.СумНалПокуп);

                // Convert.ToDecimal returns 0 for a null string and parses other text with the
                // invariant culture. Malformed text throws.
                if (Convert.ToDecimal(Nds212?.СумПУ_1735, CultureInfo.InvariantCulture) == val1)
                    AddSuccessResult(errorList, "2.13", "Раздел 1. строка 030 графа 3 = Сумма Раздел 12. строка 070 графа 3");
                else
                    AddErrorResult(errorList, "2.13", "Раздел 1. строка 030 графа 3 = Сумма Раздел 12. строка 070 графа 3");
            }
            else AddNotExecuteResult(errorList, "2.13");
            #endregion
            #endregion
            #endregion
            // Results are returned in the order they were added. One rule id can appear more than
            // once, as it does for 1.3.
            return errorList;
        }

        /// <summary>
        /// Parses a declaration amount with the invariant culture. NumberStyles.Number allows a
        /// leading or trailing sign, thousands commas and a point as the decimal separator, so
        /// "1,234.50" gives 1234.5. A null string or any text that fails to parse, such as "1
        /// 234,50", yields 0. A malformed amount therefore takes part in every sum as zero instead
        /// of stopping the check.
        /// </summary>
        private double GetDoubleFromString(string value)
        {
            // Null means the element was absent from the XML. It counts as zero so that optional
            // lines can be added without a separate check.
            if (value == null) return 0;
            // NumberStyles.Number allows no exponent and no parentheses, so text such as "1E3" or
            // "(5)" fails to parse and reaches the final return.
            if (double.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out double ret))
                return ret;
            // Failed parses end here. For example, a comma used as the decimal separator, as in
            // "12,5", is taken as a thousands separator and gives 125, so only fully unreadable
            // text returns 0.
            return 0;
        }
    }
}
