/*
 * Turns a deserialized demand document into a reply document of another schema, using flags from
 * answer data passed to the constructor. CoreTransform builds the reply header from the demand
 * header. It then calls one Fill method for each demand section that is present, and each Fill
 * method writes its own property of the reply's СведТреб. The book and journal Fill methods walk
 * the flagged answer rows for their section, look up the demand rows by number, and turn each into
 * a matching entry or a discrepancy entry through a row-copy helper. The row-copy helpers convert
 * counterparty details by testing for the legal-entity type, and they map enumerations either with
 * a switch or by XmlEnum name. FillNoneProd checks invoice numbers against the answer sales book
 * instead, and FillKC copies ratio numbers without any lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_05_01;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using ON_OTTRNDS_1_887_00_05_02_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01;
using ON_TRNDS_1_888_00_05_05_01 = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_05_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Builds the reply file from a demand file. Header fields are copied as they are. Each section
    /// present in the demand is split into matching and discrepancy parts, following the Primary
    /// and Specify flags in the stored answer data.
    /// </summary>
    public class Trnds505ToOttrnds502Conversion : BaseXmlConversion<Файл, ON_OTTRNDS_1_887_00_05_02_01.Файл>
    {
        /// <summary>
        /// Held per instance, so conversions on different instances do not share it.
        /// </summary>
        private readonly IDataAnswerForInventory _dataAnswer;

        /// <summary>
        /// The answer data is stored without a null check. A null argument only shows up later,
        /// when a Fill method first reads one of its collections, such as Section8 or SalesBook.
        /// </summary>
        public Trnds505ToOttrnds502Conversion(IDataAnswerForInventory dataAnswer)
        {
            _dataAnswer = dataAnswer;
        }

        /// <summary>
        /// Requires trNds.Документ and its ПрилТребНДС to be non-null, because both are read before
        /// any section check. The method only reads trNds and builds a separate reply object from
        /// it.
        /// </summary>
        protected override ON_OTTRNDS_1_887_00_05_02_01.Файл CoreTransform(Файл trNds)
        {
            // Only ВерсПрог, ИдФайл and ДатаДок are carried over from the demand header. СведТреб
            // is created empty here so each Fill method can assign its own property on it
            // directly. A demand with no sections at all still yields a reply with an empty
            // СведТреб.
            var demandAnswer = new ON_OTTRNDS_1_887_00_05_02_01.Файл
            {
                ВерсПрог = trNds.ВерсПрог,
                ИдФайл = trNds.ИдФайл,
                Документ = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокумент
                {
                    ДатаДок = trNds.Документ.ДатаДок,
                    СведТреб = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТреб()
                }
            };

            // A section is added to the reply only when the demand contains it. The Fill methods
            // assume the section is not null.
            if (trNds.Документ.ПрилТребНДС.СведРазд8 != null)
            {
                // Each Fill call writes a different property of СведТреб: КнигаПокуп here, then
                // КнигаПокупДЛ, КнигаПрод, КнигаПродДЛ, ЖУчВыстСчФ, ЖУчПолучСчФ, ВыстСчФ_1735,
                // НетКнигаПрод and СведКС below. The calls therefore do not depend on one another,
                // and their order does not change the result.
                FillPart8(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд81 != null)
            {
                // FillPart81 reads Section8_1 of the answer data and matches it against
                // СведРазд81.КнПокДЛСтр of the demand.
                FillPart81(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд9 != null)
            {
                // FillPart9 reads Section9 of the answer data and matches it against
                // СведРазд9.КнПродСтр of the demand.
                FillPart9(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд91 != null)
            {
                FillPart91(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд10 != null)
            {
                FillPart10(trNds, demandAnswer);
            }
            
            if (trNds.Документ.ПрилТребНДС.СведРазд11 != null)
            {
                FillPart11(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд12 != null)
            {
                FillPart12(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.НетКнигаПрод != null)
            {
                // Unlike the numbered sections, this part is checked against _dataAnswer.SalesBook
                // rather than a collection for the section. Its rows are gathered into lists
                // because the number of output rows is not known in advance.
                FillNoneProd(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведКС != null)
            {
                // FillKC reads nothing from the answer data, so the reply's СведКС depends only on
                // the demand.
                FillKC(trNds, demandAnswer);
            }

            // The answer data is held per instance and stays set, so the instance can be reused.
            return demandAnswer;
        }

        /// <summary>
        /// The output has exactly as many entries as СведКСОдин, in the same order. For example,
        /// three demand ratios give a three-element array whose entries carry their НомерКС values
        /// in turn.
        /// </summary>
        private void FillKC(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // Only the ratio number is returned for each control ratio. СведКСОдин must not be
            // null once СведКС is present.
            demandAnswer.Документ.СведТреб.СведКС = trNds.Документ.ПрилТребНДС.СведКС.СведКСОдин.Select(t =>
                new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребСведКС
                {
                    НомКС = t.НомерКС
                }).ToArray();
        }

        /// <summary>
        /// One unconfirmed record can carry several invoices in СведСчФ, and each invoice can add
        /// zero, one or two rows depending on the sales-book flags. That is why rows are appended
        /// to lists here instead of being written into arrays sized in advance.
        /// </summary>
        private void FillNoneProd(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The non-book part is always created when the demand has it, even if there are no
            // unconfirmed records.
            demandAnswer.Документ.СведТреб.НетКнигаПрод = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПрод();
            if (trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи != null)
            {
                // bookSales collects the matching rows and bookChange collects the discrepancy
                // rows. Both keep the order in which invoices appear in the demand, record by
                // record and invoice by invoice.
                ICollection<ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродНеподтвЗаписи> bookSales = new List<ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродНеподтвЗаписи>();
                ICollection<ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродСведРасх> bookChange = new List<ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродСведРасх>();

                // All invoices of one record share that record's СвКонтрагент, so every row built
                // from the same record carries the same counterparty details.
                foreach (var nonprod in trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи)
                {
                    // Records whose СведСчФ is null are skipped and add nothing to either list.
                    if (nonprod.СведСчФ != null)
                    {
                        foreach (var svSF in nonprod.СведСчФ)
                        {
                            // Non-book entries are matched against the sales book by invoice
                            // number alone. One entry can produce both a matching row and a
                            // discrepancy row when several sales-book rows with that number carry
                            // different flags.
                            if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsPrimaryFlag))
                            {
                                // Example: SalesBook holds {NumberSFact 7, Primary} and
                                // {NumberSFact 7, Specify}, and the demand lists invoice 7. The
                                // check above finds the first row, so a matching row is added
                                // here. The Specify check below finds the second row, so a
                                // discrepancy row for 7 is added too. An invoice number absent
                                // from SalesBook adds nothing. The counterparty is copied only
                                // when СвКонтрагент and its Item are both set, otherwise it is
                                // null. The legal-entity branch copies КПП as well as ИННЮЛ.
                                bookSales.Add(new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродНеподтвЗаписи
                                {
                                    ДатаСчФПрод = svSF.ДатаСчФПрод,
                                    НомСчФПрод = svSF.НомСчФПрод,
                                    СвКонтрагент = (nonprod.СвКонтрагент != null && nonprod.СвКонтрагент.Item != null) ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                                    {
                                        Item = !(nonprod.СвКонтрагент.Item is ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) ?
                                        (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                                        {
                                             // Here Item must be the individual type. Otherwise
                                             // `as` yields null and reading ИННФЛ throws.
                                             ИННФЛ = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг).ИННФЛ
                                        } : 
                                        new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                                        {
                                            ИННЮЛ = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг).ИННЮЛ,
                                            КПП   = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг).КПП
                                        }
                                    } : null
                                });
                            }

                            // This is checked separately from the Primary check above, so it is
                            // not an else branch. A number with both flags appears in both lists.
                            if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsSpecifyFlag))
                            {
                                // The discrepancy row repeats the invoice number and date inside
                                // НеКнПрСтр and puts the same counterparty under СвПокуп,
                                // following the same null and type rules as the matching row.
                                // Пояснен is left null here, whereas the numbered sections fill it
                                // with an empty row.
                                bookChange.Add(new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродСведРасх
                                {
                                    Расхожд  = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродСведРасхРасхожд
                                    {
                                        НеКнПрСтр = new ON_OTTRNDS_1_887_00_05_02_01.НеКнПрСтрТип
                                        {
                                            НомСчФПрод = svSF.НомСчФПрод,
                                            ДатаСчФПрод = svSF.ДатаСчФПрод,
                                            СвПокуп = (nonprod.СвКонтрагент != null && nonprod.СвКонтрагент.Item != null) ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                                            {
                                                Item = !(nonprod.СвКонтрагент.Item is ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) ?
                                                    (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                                                    {
                                                        // The type test and casts mirror those in the
                                                        // matching row, so both rows built from one invoice
                                                        // describe the counterparty in the same way.
                                                        ИННФЛ = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг).ИННФЛ
                                                    } :
                                                    new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                                                    {
                                                        ИННЮЛ = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг).ИННЮЛ,
                                                        КПП = (nonprod.СвКонтрагент.Item as ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг).КПП
                                                    }
                                            } : null
                                        },
                                        ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребНетКнигаПродСведРасхРасхождТипИнф.Item11
                                    },
                                    Пояснен  = null
                                });
                            }
                        }
                    }
                }

                // Both arrays are always set once НеподтвЗаписи exists, even when they are empty.
                // When НеподтвЗаписи is null, the part stays an empty object.
                demandAnswer.Документ.СведТреб.НетКнигаПрод.НеподтвЗаписи = bookSales.ToArray();
                demandAnswer.Документ.СведТреб.НетКнигаПрод.СведРасх      = bookChange.ToArray();
            }
        }

        #region Полный FillPart12

        /// <summary>
        /// Section 12 differs from the other numbered sections in three ways. Answer rows are
        /// looked up by invoice number only, no НомерПор is involved, and СведСоотв holds the
        /// invoice type itself rather than a wrapper that carries a row number.
        /// </summary>
        private void FillPart12(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The array length comes from the same filter as the loop below, so position never
            // runs past the end. For example, 3 flagged answer rows give 3 slots, filled at 0, 1
            // and 2 in answer-data order.
            var countAdd = _dataAnswer.Section12.Where(a => a.IsPrimaryFlag).Count();
            // ВыстСчФ_1735 is created before either count is checked, so a present СведРазд12
            // always produces this part. When no rows are flagged, it has neither СведСоотв nor
            // СведРасх set.
            demandAnswer.Документ.СведТреб.ВыстСчФ_1735 = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735();
            if (countAdd > 0)
            {
                // Demand rows that no flagged answer row points to are left out of the reply
                // entirely. The array follows the answer data, not the demand.
                demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ВСчФ_1735Тип[countAdd];
                // position is the next free slot in СведСоотв. The discrepancy loop below declares
                // its own counter in a separate block, so the two never interfere.
                var position = 0;
                foreach (var item in _dataAnswer.Section12.Where(a => a.IsPrimaryFlag))
                {
                    // Section 12 rows are matched only by invoice number. When no demand row
                    // matches, FirstOrDefault leaves this slot null. When several rows match, only
                    // the first is used.
                    demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Where(x => x.НомСчФ == item.NumberSFact).Select(ВыстСчФ_1735 => FillInnerTypeSection12(ВыстСчФ_1735)).FirstOrDefault();
                    // position moves on even when FirstOrDefault returned null. This keeps slot i
                    // tied to the i-th flagged answer row.
                    position++;
                }
            }
            // Counted independently of countAdd. A row with both flags lands in both СведСоотв and
            // СведРасх.
            var countChange = _dataAnswer.Section12.Where(x => x.IsSpecifyFlag).Count();
            // Example: answer rows A (Primary), B (Primary and Specify) and C (Specify) give
            // countAdd 2 and countChange 2. СведСоотв then holds A and B, and СведРасх holds B and
            // C. A row with neither flag is dropped.
            if (countChange > 0)
            {
                // Each discrepancy slot is filled with a newly built wrapper. When no demand row
                // matches, the whole slot is null, not an entry with empty parts.
                demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ[countChange];
                var position = 0;
                // The demand list is searched again for every flagged answer row, so the work
                // grows with the product of the two list sizes.
                foreach (var item in _dataAnswer.Section12.Where(a => a.IsSpecifyFlag))
                {
                    // A discrepancy carries the demand row under Расхожд. Пояснен gets an empty
                    // row of the same type, and both are typed Item11.
                    demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Where(x => x.НомСчФ == item.NumberSFact).Select(ВыстСчФ_1735 => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ
                                                                                                    {
                                                                                                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПояснен
                                                                                                        {
                                                                                                            ВСчФ_1735 = new ON_OTTRNDS_1_887_00_05_02_01.ВСчФ_1735Тип(),
                                                                                                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПоясненТипИнф.Item11
                                                                                                        },
                                                                                                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхожд
                                                                                                        {
                                                                                                            ВСчФ_1735 = FillInnerTypeSection12(ВыстСчФ_1735),
                                                                                                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхождТипИнф.Item11
                                                                                                        }
                                                                                                    }).FirstOrDefault();

                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one section 12 invoice into the reply row type.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.ВСчФ_1735Тип FillInnerTypeSection12(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735 ВыстСчФ_1735)
        {
            // Both cost Specified flags are set to true on every row, so XmlSerializer writes both
            // costs even when the source left them at zero. For a legal-entity buyer only ИННЮЛ is
            // copied here, with no КПП. A null СвПокуп gives a null buyer.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.ВСчФ_1735Тип
            {
                ОКВ             = ВыстСчФ_1735.ОКВ,
                ДатаСчФ         = ВыстСчФ_1735.ДатаСчФ,
                НомСчФ          = ВыстСчФ_1735.НомСчФ,
                СтоимТовБНалВс  = ВыстСчФ_1735.СтоимТовБНалВс,
                СтоимТовБНалВсSpecified = true,               
                СтоимТовСНалВс  = ВыстСчФ_1735.СтоимТовСНалВс,
                СтоимТовСНалВсSpecified = true,
                СвПокуп = ВыстСчФ_1735.СвПокуп != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(ВыстСчФ_1735.СвПокуп.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // Anything that is not the legal-entity type is cast to the
                                // individual type. If the cast fails, reading ИННФЛ throws.
                                ИННФЛ = (ВыстСчФ_1735.СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (ВыстСчФ_1735.СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }
        #endregion

        #region Полный FillPart11

        /// <summary>
        /// Both loops use the same lookup key, НомерПор together with НомСчФПрод. An answer row
        /// flagged both ways therefore points at the same demand row in СведСоотв and in СведРасх.
        /// </summary>
        private void FillPart11(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The same pattern is used in every book section. Array size equals the flagged count,
            // and slots are filled in answer-data order.
            var countAdd = _dataAnswer.Section11.Where(x => x.IsPrimaryFlag).Count();
            // ЖУчПолучСчФ is created up front, so the reply contains it whenever the demand
            // contains СведРазд11, even when no rows are flagged.
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФ();
            if (countAdd > 0)
            {
                // Slots are filled strictly in answer-data order. The order of ЖУчПолучСчФСтр in
                // the demand has no effect on where a row lands.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФСоотвСтр[countAdd];
                var position = 0;
                // ЖУчПолучСчФСтр must be non-null whenever СведРазд11 is present, because it is
                // queried without a check for every flagged row.
                foreach (var item in _dataAnswer.Section11.Where(x => x.IsPrimaryFlag))
                {
                    // Journal rows must match on both the order number НомерПор and the invoice
                    // number. A slot stays null when nothing in the demand matches.
                    demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(ЖУчПолучСчФСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФСоотвСтр 
                    { 
                        НомерПор = ЖУчПолучСчФСтр.НомерПор, 
                        ЖУчПСтр = FillBookSalesFromPart11(ЖУчПолучСчФСтр)
                    }).FirstOrDefault();

                    position++;
                }
            }

            // Counted separately from countAdd, so a row flagged both ways appears in both parts.
            var countChange = _dataAnswer.Section11.Where(x => x.IsSpecifyFlag).Count();
            if (countChange > 0)
            {
                // This array is sized on its own. For example, 1 Primary row and 4 Specify rows
                // give a one-slot СведСоотв and a four-slot СведРасх.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтр[countChange];
                var position = 0;
                // НомерПор on the discrepancy wrapper is taken from the matched demand row, so it
                // equals the answer row's Number whenever a match is found.
                foreach (var item in _dataAnswer.Section11.Where(x => x.IsSpecifyFlag))
                {
                    // The discrepancy keeps the demand row under Расхожд and an empty row under
                    // Пояснен, both typed Item11.
                    demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(ЖУчПолучСчФСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтр
                    {
                        НомерПор = ЖУчПолучСчФСтр.НомерПор,
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен
                        {
                            ЖУчПСтр = new ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТип(),
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтрПоясненТипИнф.Item11
                        },
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд
                        {
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхождТипИнф.Item11,
                            ЖУчПСтр = FillBookSalesFromPart11(ЖУчПолучСчФСтр)
                        }
                    }).FirstOrDefault();

                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one received-invoice journal row into the reply row type.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТип FillBookSalesFromPart11(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр ЖУчПолучСчФСтр)
        {
            // Number and date fields, including the corrected and adjustment invoice fields, are
            // copied one to one whatever their values. Both Specified flags are set to true on
            // every row, so КодВидСд and СтоимТовСчФВс are always written out.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТип
            {
                НомСчФПрод      = ЖУчПолучСчФСтр.НомСчФПрод,
                ДатаСчФПрод     = ЖУчПолучСчФСтр.ДатаСчФПрод,
                НомИспрСчФ      = ЖУчПолучСчФСтр.НомИспрСчФ,
                ДатаИспрСчФ     = ЖУчПолучСчФСтр.ДатаИспрСчФ,
                НомКСчФПрод     = ЖУчПолучСчФСтр.НомКСчФПрод,
                ДатаКСчФПрод    = ЖУчПолучСчФСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = ЖУчПолучСчФСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = ЖУчПолучСчФСтр.ДатаИспрКСчФ,
                ОКВ             = ЖУчПолучСчФСтр.ОКВ,
                КодВидСд         = ((Func<ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд, ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд>)(inputEn =>
                {
                    // The demand and reply enumerations are separate types, so each member is
                    // translated by hand. Each of the four listed members maps to the reply member
                    // of the same name.
                    switch(inputEn)
                    {
                        case ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item1:
                            {
                                return ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд.Item1;
                            }

                        case ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item1009:
                            {
                                return ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд.Item1009;
                            }

                        case ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item1010:
                            {
                                return ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд.Item1010;
                            }

                        case ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item1011:
                            {
                                return ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд.Item1011;
                            }

                        // Any demand value not listed above becomes the zero value of the reply
                        // enumeration. КодВидСдSpecified is still set to true, so that value is
                        // written out.
                        default:
                            {
                                return default(ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидСд);
                            }
                    }
                }))(ЖУчПолучСчФСтр.КодВидСд),
                КодВидСдSpecified = true,
                КодВидОпер       = ЖУчПолучСчФСтр.КодВидОпер.Select(e =>
                {
                    // Each operation code is turned into the target enum by matching its XmlEnum
                    // name exactly, using the invariant culture.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.ЖУчПСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    // The result holds one code per source code, in source order. КодВидОпер is
                    // read without a null check, so every row must carry it, because Select on a
                    // null sequence throws ArgumentNullException.
                    return operCode;
                }).ToArray(),
                СтоимТовСчФВс   = ЖУчПолучСчФСтр.СтоимТовСчФВс,
                СтоимТовСчФВсSpecified = true,
                СвПрод           = ЖУчПолучСчФСтр.СвПрод != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(ЖУчПолучСчФСтр.СвПрод.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // СвПрод and СвКомис follow the same rule. An Item of the
                                // legal-entity type yields СвУчСдТипСведЮЛ with ИННЮЛ only,
                                // anything else is treated as the individual type, and a null
                                // source gives null.
                                ИННФЛ = (ЖУчПолучСчФСтр.СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (ЖУчПолучСчФСтр.СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null,
                СвКомис          = ЖУчПолучСчФСтр.СвКомис != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(ЖУчПолучСчФСтр.СвКомис.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) 
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // СвКомис is converted independently of СвПрод, so a row can carry
                                // one, both or neither.
                                ИННФЛ = (ЖУчПолучСчФСтр.СвКомис.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            } : 
                            new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (ЖУчПолучСчФСтр.СвКомис.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }
        #endregion

        #region Полный FillPart10

        /// <summary>
        /// The key and slot rules match FillPart11. The differences lie in the row helper, which
        /// copies СвПосрДеят entries and sets no КодВидСд.
        /// </summary>
        private void FillPart10(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The same counting and slot pattern as the other sections, here for the
            // issued-invoice journal.
            var countAdd = _dataAnswer.Section10.Where(x => x.IsPrimaryFlag).Count();
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФ();
            if (countAdd > 0)
            {
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФСоотвСтр[countAdd];
                var position = 0;
                // СведРазд10.ЖУчВыстСчФСтр must be non-null whenever СведРазд10 is present,
                // because it is queried without a check.
                foreach (var item in _dataAnswer.Section10.Where(x => x.IsPrimaryFlag))
                {
                    // Matches on both НомерПор and invoice number. An unmatched slot stays null.
                    demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(ЖУчВыстСчФСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФСоотвСтр 
                        { 
                            НомерПор = ЖУчВыстСчФСтр.НомерПор, 
                            ЖУчВСтр = FillBookSalesFromPart10(ЖУчВыстСчФСтр)
                    }).FirstOrDefault();
                    position++;
                }
            }

            // Counted independently, so a row with both flags is placed in both parts.
            var countChange = _dataAnswer.Section10.Where(x => x.IsSpecifyFlag).Count();
            // When no rows carry the Specify flag, СведРасх stays null rather than becoming an
            // empty array. The same holds for СведСоотв when no rows are Primary, in this and the
            // other numbered sections.
            if (countChange > 0)
            {
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтр[countChange];               
                var position = 0;
                // The Пояснен part receives a freshly constructed ЖУчВСтрТип with nothing copied
                // into it. Расхожд gets the full copy of the demand row.
                foreach (var item in _dataAnswer.Section10.Where(x => x.IsSpecifyFlag))
                {
                    // Расхожд holds the demand row, Пояснен holds an empty row, and both are typed
                    // Item11.
                    demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(ЖУчВыстСчФСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтр
                    { 
                        НомерПор = ЖУчВыстСчФСтр.НомерПор,
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен
                        { 
                            ЖУчВСтр = new ON_OTTRNDS_1_887_00_05_02_01.ЖУчВСтрТип(), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтрПоясненТипИнф.Item11 
                        },
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд
                        { 
                            ЖУчВСтр = FillBookSalesFromPart10(ЖУчВыстСчФСтр), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхождТипИнф.Item11
                        }
                    }).FirstOrDefault();
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one issued-invoice journal row into the reply row type.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.ЖУчВСтрТип FillBookSalesFromPart10(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр ЖУчВыстСчФСтр)
        {
            // Unlike the section 11 row, this row gets no ОКВ, КодВидСд or cost of its own. ОКВ
            // and СтоимТовСчФВс are copied only inside each СвПосрДеят entry, whose Specified flag
            // is set to true.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.ЖУчВСтрТип
            {
                НомСчФПрод      = ЖУчВыстСчФСтр.НомСчФПрод,
                ДатаСчФПрод     = ЖУчВыстСчФСтр.ДатаСчФПрод,
                НомИспрСчФ      = ЖУчВыстСчФСтр.НомИспрСчФ,
                ДатаИспрСчФ     = ЖУчВыстСчФСтр.ДатаИспрСчФ,
                НомКСчФПрод     = ЖУчВыстСчФСтр.НомКСчФПрод,
                ДатаКСчФПрод    = ЖУчВыстСчФСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = ЖУчВыстСчФСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = ЖУчВыстСчФСтр.ДатаИспрКСчФ,
                КодВидОпер      = ЖУчВыстСчФСтр.КодВидОпер.Select(e =>
                {
                    // Each code is resolved into ЖУчВСтрТипКодВидОпер by the same name match the
                    // other helpers use. КодВидОпер must be non-null on every row.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.ЖУчВСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    return operCode;

                }).ToArray(),
                СвПокуп         = ЖУчВыстСчФСтр.СвПокуп != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(ЖУчВыстСчФСтр.СвПокуп.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // СвПокуп follows the usual rule. The legal-entity type gives
                                // ИННЮЛ only, any other Item is treated as the individual type,
                                // and a null СвПокуп gives null.
                                ИННФЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null,
                СвПосрДеят      = ЖУчВыстСчФСтр.СвПосрДеят != null ? ЖУчВыстСчФСтр.СвПосрДеят.Select(СвПосрДеят => new ON_OTTRNDS_1_887_00_05_02_01.ЖУчВСтрТипСвПосрДеят
                {
                    СвПрод = new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                    {
                        Item = СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ ? 
                            (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                // The seller inside СвПосрДеят is handled differently. СвПрод is
                                // checked for null and for each type explicitly, so a null СвПрод
                                // or an Item of neither type leaves Item null. The СвУчСдТип
                                // wrapper itself is created in every case, and a null СвПосрДеят
                                // list gives a null array.
                                ИННЮЛ = (СвПосрДеят.СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            } : 
                            СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП ? 
                            new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                ИННФЛ = (СвПосрДеят.СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            } : null
                    },
                    ДатаСчФОтПрод   = СвПосрДеят.ДатаСчФОтПрод,
                    НомСчФОтПрод    = СвПосрДеят.НомСчФОтПрод,
                    ОКВ             = СвПосрДеят.ОКВ,
                    СтоимТовСчФВс   = СвПосрДеят.СтоимТовСчФВс,
                    СтоимТовСчФВсSpecified = true
                }).ToArray() : null
            };

            return result;
        }

        #endregion

        #region Полный FillPart91

        /// <summary>
        /// Uses Section9_1 of the answer data and СведРазд91.КнПродДЛСтр of the demand. The demand
        /// list must be non-null whenever СведРазд91 is present.
        /// </summary>
        private void FillPart91(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The same pattern, here for the sales-book additional sheets, section 9.1.
            var countAdd = _dataAnswer.Section9_1.Where(x => x.IsPrimaryFlag).Count();
            // КнигаПродДЛ is created unconditionally, so it exists in the reply for every demand
            // that has СведРазд91.
            demandAnswer.Документ.СведТреб.КнигаПродДЛ = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛ();
            if (countAdd > 0)
            {
                // Each СведСоотв entry wraps the copied row under КнПродДЛСтр, together with the
                // demand's НомерПор.
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛСоотвСтр[countAdd];
                var position = 0;
                foreach(var item in _dataAnswer.Section9_1.Where(x => x.IsPrimaryFlag))
                {
                    // Matches on both НомерПор and invoice number. An unmatched slot stays null.
                    demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПродДЛСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛСоотвСтр 
                    { 
                        НомерПор = КнПродДЛСтр.НомерПор,
                        КнПродДЛСтр  = FillBookSalesFromPart9_1(КнПродДЛСтр)
                    }).FirstOrDefault();
                    position++;
                }
            }

            // Counted independently of the primary rows.
            var countChange = _dataAnswer.Section9_1.Where(x => x.IsSpecifyFlag).Count();
            if(countChange > 0)
            {
                // As in the other sections, the discrepancy array is sized from the Specify count
                // alone, no matter how many demand rows exist.
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтр[countChange];
                var position = 0;
                foreach(var item in _dataAnswer.Section9_1.Where(x => x.IsSpecifyFlag))
                {
                    // The discrepancy holds the demand row in Расхожд and an empty sales row in
                    // Пояснен, both Item11.
                    demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПродДЛСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтр
                    { 
                        НомерПор = КнПродДЛСтр.НомерПор,
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд 
                        { 
                            КнПродДЛСтр= FillBookSalesFromPart9_1(КнПродДЛСтр), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтрРасхождТипИнф.Item11
                        },
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен
                        { 
                            КнПродДЛСтр = new ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип(), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродДЛРасхСтрПоясненТипИнф.Item11
                        }
                    }).FirstOrDefault();
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one row of section 9.1 into the shared sales-book row type, which section 9 also
        /// uses.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип FillBookSalesFromPart9_1(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр КнПродДЛСтр)
        {
            // СтоимПродСФВSpecified is set to true on every row, so the cost is written even when
            // it is zero. ДокПдтвОпл and СвПокуп are arrays here. Each payment document and each
            // buyer is copied in order, and a null source array gives null.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип
            {
                НомСчФПрод      = КнПродДЛСтр.НомСчФПрод,
                ДатаСчФПрод     = КнПродДЛСтр.ДатаСчФПрод,
                НомИспрСчФ      = КнПродДЛСтр.НомИспрСчФ,
                ДатаИспрСчФ     = КнПродДЛСтр.ДатаИспрСчФ,
                НомКСчФПрод     = КнПродДЛСтр.НомКСчФПрод,
                ДатаКСчФПрод    = КнПродДЛСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = КнПродДЛСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = КнПродДЛСтр.ДатаИспрКСчФ,
                ОКВ             = КнПродДЛСтр.ОКВ,
                СтоимПродСФВ    = КнПродДЛСтр.СтоимПродСФВ,
                СтоимПродСФВSpecified = true,
                КодВидОпер      = КнПродДЛСтр.КодВидОпер.Select(e =>
                {
                    // Codes are matched into КнПродСтрТипКодВидОпер, the same target enumeration
                    // that section 9 uses. КодВидОпер must be non-null on every row.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    return operCode;
                }).ToArray(),
                ДокПдтвОпл      = КнПродДЛСтр.ДокПдтвОпл != null ? КнПродДЛСтр.ДокПдтвОпл.Select(ДокПдтвОпл => new ON_OTTRNDS_1_887_00_05_02_01.ДокПдтвОплТип
                {
                    ДатаДокПдтвОпл  = ДокПдтвОпл.ДатаДокПдтвОпл,
                    НомДокПдтвОпл   = ДокПдтвОпл.НомДокПдтвОпл
                }).ToArray() : null,
                СвПокуп         = КнПродДЛСтр.СвПокуп != null ? КнПродДЛСтр.СвПокуп.Select(СвПокуп => new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(СвПокуп.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) ? (object)
                            new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // Each buyer entry uses the usual rule: the legal-entity type
                                // gives ИННЮЛ only, and any other Item is treated as the
                                // individual type. The entries in СвПокуп must themselves be
                                // non-null, because each is read directly.
                                ИННФЛ = (СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            } : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                }).ToArray() : null,
                СвПос           = КнПродДЛСтр.СвПос != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(КнПродДЛСтр.СвПос.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // СвПос is a single element, not an array. A null СвПос gives
                                // null, otherwise the same type rule applies.
                                ИННФЛ = (КнПродДЛСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (КнПродДЛСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }

        #endregion

        #region Полный FillPart9

        /// <summary>
        /// Section 9 mirrors section 9.1 step for step. It uses Section9, СведРазд9.КнПродСтр and
        /// the КнигаПрод part in place of their 9.1 counterparts.
        /// </summary>
        private void FillPart9(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The same pattern, here for the sales book, section 9.
            var countAdd = _dataAnswer.Section9.Where(x => x.IsPrimaryFlag).Count();
            // КнигаПрод is created before any count is checked, so it is present whenever
            // СведРазд9 is.
            demandAnswer.Документ.СведТреб.КнигаПрод = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПрод();
            if (countAdd > 0)
            {
                demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродСоотвСтр[countAdd];
                var position = 0;
                // The demand's КнПродСтр must be non-null once СведРазд9 is present. If two demand
                // rows share both НомерПор and invoice number, only the first in demand order is
                // copied.
                foreach(var item in _dataAnswer.Section9.Where(x => x.IsPrimaryFlag))
                {
                    // Matches on both НомерПор and invoice number. An unmatched slot stays null.
                    demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПродСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродСоотвСтр
                    { 
                        НомерПор = КнПродСтр.НомерПор,
                        КнПродСтр  = FillBookSalesFromPart9(КнПродСтр)
                    }).FirstOrDefault();
                    position++;
                }
            }

            // Counted independently, so a row with both flags appears in both parts.
            var countChange = _dataAnswer.Section9.Where(x => x.IsSpecifyFlag).Count();
            if (countChange > 0)
            {
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтр[countChange];
                var position = 0;
                // A discrepancy slot is null when no demand row matches. Otherwise Пояснен holds a
                // freshly constructed КнПродСтрТип with nothing copied in.
                foreach(var item in _dataAnswer.Section9.Where(x => x.IsSpecifyFlag))
                {
                    // Расхожд holds the demand row and Пояснен holds an empty row, both Item11.
                    demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПродСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтр
                    { 
                        НомерПор = КнПродСтр.НомерПор,
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтрРасхожд 
                        { 
                            КнПродСтр = FillBookSalesFromPart9(КнПродСтр), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтрРасхождТипИнф.Item11
                        },
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтрПояснен
                        { 
                            КнПродСтр = new ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип(), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПродРасхСтрПоясненТипИнф.Item11
                        }
                    }).FirstOrDefault();
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one section 9 row. The mapping is field for field the same as for section 9.1.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип FillBookSalesFromPart9(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд9КнПродСтр КнПродСтр)
        {
            // Both this helper and the 9.1 helper return КнПродСтрТип, so the reply rows of
            // sections 9 and 9.1 share one shape and one set of Specified flags.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТип
            {
                НомСчФПрод      = КнПродСтр.НомСчФПрод,
                ДатаСчФПрод     = КнПродСтр.ДатаСчФПрод,
                НомИспрСчФ      = КнПродСтр.НомИспрСчФ,
                ДатаИспрСчФ     = КнПродСтр.ДатаИспрСчФ,
                НомКСчФПрод     = КнПродСтр.НомКСчФПрод,
                ДатаКСчФПрод    = КнПродСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = КнПродСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = КнПродСтр.ДатаИспрКСчФ,
                ОКВ             = КнПродСтр.ОКВ,
                СтоимПродСФВ    = КнПродСтр.СтоимПродСФВ,
                СтоимПродСФВSpecified = true,
                КодВидОпер      = КнПродСтр.КодВидОпер.Select(e =>
                {
                    // КодВидОпер must be set on every section 9 row. Each code is resolved by its
                    // XmlEnum name, giving one output code per input code.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.КнПродСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    return operCode;
                }).ToArray(),
                ДокПдтвОпл      = КнПродСтр.ДокПдтвОпл != null ? КнПродСтр.ДокПдтвОпл.Select(ДокПдтвОпл => new ON_OTTRNDS_1_887_00_05_02_01.ДокПдтвОплТип
                {
                    ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
                    НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
                }).ToArray() : null,
                СвПокуп         = КнПродСтр.СвПокуп != null ? КнПродСтр.СвПокуп.Select(СвПокуп => new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(СвПокуп.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) ? (object)
                            new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                ИННФЛ = (СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            } : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (СвПокуп.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                }).ToArray() : null,
                СвПос           = КнПродСтр.СвПос != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(КнПродСтр.СвПос.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                ИННФЛ = (КнПродСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (КнПродСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }

        #endregion

        #region Полный FillPart81

        /// <summary>
        /// Uses Section8_1 of the answer data and СведРазд81.КнПокДЛСтр of the demand. The demand
        /// list must be non-null when СведРазд81 is present.
        /// </summary>
        private void FillPart81(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // The same pattern, here for the purchase-book additional sheets, section 8.1.
            var countAdd = _dataAnswer.Section8_1.Where(x => x.IsPrimaryFlag).Count();
            // КнигаПокупДЛ is created unconditionally once this method runs.
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛ();
            if (countAdd > 0)
            {
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛСоотвСтр[countAdd];
                var position = 0;
                // Slot order follows Section8_1. If several flagged answer rows point at the same
                // demand row, that row is copied into each of their slots.
                foreach (var item in _dataAnswer.Section8_1.Where(x => x.IsPrimaryFlag))
                {
                    // Matches on both НомерПор and invoice number. An unmatched slot stays null.
                    demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПокДлСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛСоотвСтр
                    { 
                        НомерПор = КнПокДлСтр.НомерПор, 
                            КнПокДЛСтр = FillBookSalesFromPart8_1(КнПокДлСтр)
                    }).FirstOrDefault();
                    position++;
                }
            }

            // Counted independently of the primary rows.
            var countChange = _dataAnswer.Section8_1.Where(x => x.IsSpecifyFlag).Count();
            if (countChange > 0)
            {
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтр[countChange];
                var position = 0;
                // The discrepancy wrapper takes НомерПор from the matched demand row. The empty
                // КнПокСтрТип under Пояснен has nothing copied into it.
                foreach (var item in _dataAnswer.Section8_1.Where(x => x.IsSpecifyFlag))
                {
                    // Расхожд holds the demand row and Пояснен holds an empty purchase row, both
                    // Item11.
                    demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПокДлСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтр
                    { 
                        НомерПор = КнПокДлСтр.НомерПор, 
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен
                        { 
                            КнПокДЛСтр = new ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип(), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтрПоясненТипИнф.Item11 
                        },
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд
                        { 
                            КнПокДЛСтр = FillBookSalesFromPart8_1(КнПокДлСтр), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхождТипИнф.Item11
                        }
                    }).FirstOrDefault();
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one section 8.1 row into the purchase row type that section 8 also uses.
        /// </summary>
        private ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип FillBookSalesFromPart8_1(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр КнПокДлСтр)
        {
            // The demand's payment documents are named ДокПдтвУпл, with fields ДатаДокПдтвУпл and
            // НомДокПдтвУпл. They are copied into the reply's ДокПдтвОпл as ДатаДокПдтвОпл and
            // НомДокПдтвОпл, one entry per source entry, or null when the source is null. НомТД
            // and ДатаУчТов are copied as they are, and СтоимПокупВSpecified is set to true on
            // every row.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип
            {
                НомСчФПрод      = КнПокДлСтр.НомСчФПрод,
                ДатаСчФПрод     = КнПокДлСтр.ДатаСчФПрод,
                НомИспрСчФ      = КнПокДлСтр.НомИспрСчФ,
                ДатаИспрСчФ     = КнПокДлСтр.ДатаИспрСчФ,
                НомКСчФПрод     = КнПокДлСтр.НомКСчФПрод,
                ДатаКСчФПрод    = КнПокДлСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = КнПокДлСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = КнПокДлСтр.ДатаИспрКСчФ,
                НомТД           = КнПокДлСтр.НомТД,
                ОКВ             = КнПокДлСтр.ОКВ,
                СтоимПокупВ     = КнПокДлСтр.СтоимПокупВ,
                СтоимПокупВSpecified = true,
                ДатаУчТов       = КнПокДлСтр.ДатаУчТов,
                КодВидОпер      = КнПокДлСтр.КодВидОпер.Select(e =>
                {
                    // КодВидОпер must be non-null on every row. Each code is matched into
                    // КнПокСтрТипКодВидОпер, the enumeration that section 8 also uses.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    return operCode;
                }).ToArray(),
                ДокПдтвОпл      = КнПокДлСтр.ДокПдтвУпл != null ? КнПокДлСтр.ДокПдтвУпл.Select(ДокПдтвУпл => new ON_OTTRNDS_1_887_00_05_02_01.ДокПдтвОплТип
                {
                    ДатаДокПдтвОпл  = ДокПдтвУпл.ДатаДокПдтвУпл,
                    НомДокПдтвОпл   = ДокПдтвУпл.НомДокПдтвУпл
                }).ToArray() : null,
                СвПрод          = КнПокДлСтр.СвПрод != null ? КнПокДлСтр.СвПрод.Select(СвПрод => new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(СвПрод.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) ? (object) 
                        new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                        {
                            // СвПрод is an array here, and each seller is converted on its own:
                            // the legal-entity type becomes ИННЮЛ, anything else becomes the
                            // individual type. A null СвПрод gives a null array.
                            ИННФЛ = (СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                        } : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                        {
                            ИННЮЛ = (СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                        }
                }).ToArray() : null,
                СвПос           = КнПокДлСтр.СвПос != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(КнПокДлСтр.СвПос.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ)
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                // СвПос is a single element handled with the same type rule, and a
                                // null СвПос stays null.
                                ИННФЛ = (КнПокДлСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            }
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (КнПокДлСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }
        #endregion

        #region Полный FillPart8

        /// <summary>
        /// Reads the answer data held by this instance, like the other Fill methods.
        /// </summary>
        private void FillPart8(Файл trNds, ON_OTTRNDS_1_887_00_05_02_01.Файл demandAnswer)
        {
            // Uses Section8 of the answer data and СведРазд8.КнПокСтр of the demand. The demand
            // list must be non-null once СведРазд8 is present, because it is queried for every
            // flagged row.
            var countAdd = _dataAnswer.Section8.Where(x => x.IsPrimaryFlag).Count();
            // КнигаПокуп is created before the counts are checked, so it is present for every
            // demand with СведРазд8.
            demandAnswer.Документ.СведТреб.КнигаПокуп = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокуп();
            if (countAdd > 0)
            {
                // Example: Section8 rows {Number 1, NumberSFact 10, Primary} and {Number 2,
                // NumberSFact 20, Primary} give two slots. If the demand holds only НомерПор 1
                // with invoice 10, slot 0 is filled and slot 1 stays null.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупСоотвСтр[countAdd];
                var position = 0;
                foreach (var item in _dataAnswer.Section8.Where(x => x.IsPrimaryFlag))
                {
                    // Matches on both НомерПор and invoice number. An unmatched slot stays null.
                    demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв[position] = trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПокСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупСоотвСтр
                    { 
                        НомерПор = КнПокСтр.НомерПор, 
                        КнПокСтр = FillBookSalesFromPart8(КнПокСтр)
                    }).FirstOrDefault();
                    position++;
                }
            }

            // Counted independently, so a row with both flags appears in both parts.
            var countChange = _dataAnswer.Section8.Where(x => x.IsSpecifyFlag).Count();
            if (countChange > 0)
            {
                // countChange counts Specify rows across the whole of Section8, not only those
                // with a demand match, so unmatched Specify rows also leave null slots here.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтр[countChange];
                var position = 0;
                // Both parts of a discrepancy hold КнПокСтрТип. Расхожд holds the copy of the
                // demand row, and Пояснен holds a freshly constructed one with nothing copied in.
                foreach (var item in _dataAnswer.Section8.Where(x => x.IsSpecifyFlag))
                {
                    // Расхожд holds the demand row and Пояснен holds an empty purchase row, both
                    // Item11.
                    demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[position] = trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact).Select(КнПокСтр => new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтр
                    { 
                        НомерПор = КнПокСтр.НомерПор, 
                        Пояснен = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтрПояснен
                        { 
                            КнПокСтр = new ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип(), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтрПоясненТипИнф.Item11 
                        },
                        Расхожд = new ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтрРасхожд
                        { 
                            КнПокСтр = FillBookSalesFromPart8(КнПокСтр), 
                            ТипИнф = ON_OTTRNDS_1_887_00_05_02_01.ФайлДокументСведТребКнигаПокупРасхСтрРасхождТипИнф.Item11
                        }
                    }).FirstOrDefault();
                    position++;
                }
            }
        }

        /// <summary>
        /// Copies one section 8 row. The mapping is field for field the same as for section 8.1.
        /// </summary>
        private static ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип FillBookSalesFromPart8(ON_TRNDS_1_888_00_05_05_01.ФайлДокументПрилТребНДССведРазд8КнПокСтр КнПокСтр)
        {
            // This is the only row helper declared static, and it reads nothing from the instance.
            // Its output type and fields match those of the section 8.1 helper, including the
            // renaming of ДокПдтвУпл to ДокПдтвОпл and the forced СтоимПокупВSpecified.
            var result = new ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТип
            {
                НомСчФПрод      = КнПокСтр.НомСчФПрод,
                ДатаСчФПрод     = КнПокСтр.ДатаСчФПрод,
                НомИспрСчФ      = КнПокСтр.НомИспрСчФ,
                ДатаИспрСчФ     = КнПокСтр.ДатаИспрСчФ,
                НомКСчФПрод     = КнПокСтр.НомКСчФПрод,
                ДатаКСчФПрод    = КнПокСтр.ДатаКСчФПрод,
                НомИспрКСчФ     = КнПокСтр.НомИспрКСчФ,
                ДатаИспрКСчФ    = КнПокСтр.ДатаИспрКСчФ,
                НомТД           = КнПокСтр.НомТД,
                ОКВ             = КнПокСтр.ОКВ,
                СтоимПокупВ     = КнПокСтр.СтоимПокупВ,
                СтоимПокупВSpecified = true,
                ДатаУчТов       = КнПокСтр.ДатаУчТов,
                КодВидОпер      = КнПокСтр.КодВидОпер.Select(e =>
                {
                    // КодВидОпер must be present on every section 8 row. Each code becomes one
                    // КнПокСтрТипКодВидОпер entry, in the same order.
                    var operCode = e.FromAttributeBase<ON_OTTRNDS_1_887_00_05_02_01.КнПокСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a,
                            (a, s) => a.Name == s);

                    return operCode;
                }).ToArray(),
                ДокПдтвОпл         = КнПокСтр.ДокПдтвУпл != null ? КнПокСтр.ДокПдтвУпл.Select(ДокПдтвУпл => new ON_OTTRNDS_1_887_00_05_02_01.ДокПдтвОплТип
                {
                    ДатаДокПдтвОпл  = ДокПдтвУпл.ДатаДокПдтвУпл,
                    НомДокПдтвОпл   = ДокПдтвУпл.НомДокПдтвУпл
                }).ToArray() : null,
                СвПрод             = КнПокСтр.СвПрод != null ? КнПокСтр.СвПрод.Select(СвПрод => new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                    Item = !(СвПрод.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) ? (object)
                        new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                        {
                            // Each seller in СвПрод must itself be non-null. Its Item is tested
                            // only for the legal-entity type, and anything else is cast to the
                            // individual type.
                            ИННФЛ = (СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                        } : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                        {
                            ИННЮЛ = (СвПрод.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                        }
                }).ToArray() : null,
                СвПос = КнПокСтр.СвПос != null ? new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип
                {
                     Item = !(КнПокСтр.СвПос.Item is ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ) 
                            ? (object)new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП
                            {
                                 // СвПос in section 8 follows the same rule as in section 8.1:
                                 // null stays null, and the legal-entity type gives ИННЮЛ only.
                                 ИННФЛ = (КнПокСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведИП).ИННФЛ
                            } 
                            : new ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ
                            {
                                ИННЮЛ = (КнПокСтр.СвПос.Item as ON_TRNDS_1_888_00_05_05_01.СвУчСдТипСведЮЛ).ИННЮЛ
                            }
                } : null
            };

            return result;
        }
        #endregion
    }
}
