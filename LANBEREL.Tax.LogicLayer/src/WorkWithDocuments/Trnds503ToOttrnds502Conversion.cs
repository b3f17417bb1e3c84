/*
 * Builds a VAT reply document (Файл502) from a request document (Файл503) by joining the request's
 * register lines with review data from an IDataAnswerForInventory. CoreTransform copies the header
 * and then calls one Fill method for each section the request carries. For sections 8 to 12, a
 * Fill method splits that section's review rows by IsPrimaryFlag and IsSpecifyFlag, looks up the
 * request line each row names, and passes it to a mapper that rebuilds it as the reply's row type.
 * Control ratios are echoed back, and the block for records missing from the sales book is driven
 * by the SalesBook rows. The Fill methods share state only through the review-data field and the
 * reply object passed to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл503 =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01.Файл;
using Файл502 =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01.Файл;
using ФайлДокумент =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01.ФайлДокумент;
using СвУчСдТип =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТип;
using СвУчСдТипСведЮЛ =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведЮЛ;
using 
    БСвУчСдТип =  
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01.СвУчСдТипСведИП;
using ВхСвУчСдТипСведЮЛ =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01.СвУчСдТипСведЮЛ;
using ВхСвУчСдТипСведИП =
    LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_03_01.СвУчСдТипСведИП;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    /// <summary>
    /// Builds the reply document (Файл502) from a request document (Файл503). Each register section
    /// present in the request gets its own block. Lines the company review marked primary go into
    /// СведСоотв, and lines it marked for clarification go into СведРасх.
    /// </summary>
    public class Trnds503ToOttrnds502Conversion : BaseXmlConversion<Файл503, 
        Файл502>
    {
        /// <summary>
        /// Held per instance, so each converter reads only the data it was constructed with.
        /// CoreTransform resets it to null when it finishes.
        /// </summary>
        private IDataAnswerForInventory _dataAnswer;

        /// <summary>
        /// Stores the review data without checking it. Nothing reads the field until CoreTransform
        /// runs, and only the Fill methods for sections 8 to 12 and for the missing-from-sales-book
        /// block use it. FillKC and the header copy do not.
        /// </summary>
        public Trnds503ToOttrnds502Conversion(
            IDataAnswerForInventory dataAnswer)
        {
            _dataAnswer = dataAnswer;
        }

        /// <summary>
        /// Header fields are copied unchanged so the reply carries the same file id and program
        /// version as the request. A section is filled only when the request contains it; the order
        /// of the calls below does not matter, because each writes its own property.
        /// </summary>
        protected override Файл502 CoreTransform(
            Файл503 trNds)
        {
            // Only ВерсПрог and ИдФайл are set on the reply root; no other root value of the
            // request is carried over here.
            var res = new 
                Файл502()
                {
                    ВерсПрог = trNds.ВерсПрог,
                    ИдФайл = trNds.ИдФайл
                };

            // Документ and an empty СведТреб must exist before any Fill call. Every Fill method
            // writes straight into demandAnswer.Документ.СведТреб and does not create the parents
            // itself. Only the document date is taken from the request.
            res.Документ = new 
                ФайлДокумент()
                {
                    ДатаДок = trNds.Документ.ДатаДок,
                    СведТреб = new ФайлДокументСведТреб()
                };

            // A null section in the request leaves the matching reply block null, so it is omitted
            // on serialization, rather than emitting an empty block.
            if (trNds.Документ.ПрилТребНДС.СведРазд8 != null)
            {
                // Section 8, the purchase book, is read from СведРазд8 and written to КнигаПокуп.
                FillPart8(trNds, res);
            }

            // Section 8.1 maps from СведРазд81 to КнигаПокупДЛ.
            if (trNds.Документ.ПрилТребНДС.СведРазд81 != null)
            {
                FillPart81(trNds, res);
            }

            // Section 9, the sales book, maps from СведРазд9 to КнигаПрод.
            if (trNds.Документ.ПрилТребНДС.СведРазд9 != null)
            {
                FillPart9(trNds, res);
            }

            // Section 9.1 maps from СведРазд91 to КнигаПродДЛ.
            if (trNds.Документ.ПрилТребНДС.СведРазд91 != null)
            {
                FillPart91(trNds, res);
            }

            // Section 10, the issued invoices journal, maps from СведРазд10 to ЖУчВыстСчФ.
            if (trNds.Документ.ПрилТребНДС.СведРазд10 != null)
            {
                FillPart10(trNds, res);
            }

            // Section 11, the received invoices journal, maps from СведРазд11 to ЖУчПолучСчФ.
            if (trNds.Документ.ПрилТребНДС.СведРазд11 != null)
            {
                FillPart11(trNds, res);
            }

            // Section 12 maps from СведРазд12 to ВыстСчФ_1735.
            if (trNds.Документ.ПрилТребНДС.СведРазд12 != null)
            {
                FillPart12(trNds, res);
            }

            // This block is keyed by invoice number against SalesBook, not against a Section
            // collection like the numbered sections.
            if (trNds.Документ.ПрилТребНДС.НетКнигаПрод != null)
            {
                FillNoneProd(trNds, res);
            }

            // Control ratios need no review data, so this block depends only on the request.
            if (trNds.Документ.ПрилТребНДС.СведКС != null)
            {
                FillKC(trNds, res);
            }

            // The dependency is cleared here after one transform, so a second CoreTransform on the
            // same instance sees null. Construct a fresh converter for each call.
            _dataAnswer = null;

            // The result is returned as built. Null slots in the СведСоотв or СведРасх arrays and
            // blocks whose arrays are both null are left in place, with no cleanup pass.
            return res;
        }

        /// <summary>
        /// Echoes each control ratio number from the request. Only the number is carried; nothing
        /// from the review data is used here.
        /// </summary>
        private void FillKC(Файл503 trNds, Файл502 demandAnswer)
        {
            // One reply item is produced per СведКСОдин entry, in request order, duplicates
            // included. СведКСОдин must be non-null whenever СведКС is present, because Select is
            // called on it directly.
            demandAnswer.Документ.СведТреб.СведКС = trNds.Документ.ПрилТребНДС.СведКС.СведКСОдин.Select(t =>
                new ФайлДокументСведТребСведКС()
                {
                    НомКС = t.НомерКС
                }).ToArray();
        }

        /// <summary>
        /// Builds the block for sales records the counterparty reported but the sales book lacks.
        /// Each invoice under each request record is checked against SalesBook by invoice number
        /// alone. The same invoice can land in both lists when SalesBook holds a primary row and a
        /// clarify row for that number.
        /// </summary>
        private void FillNoneProd(Файл503 trNds, Файл502 demandAnswer)
        {
            // This method is the only writer of this block. It is created before the НеподтвЗаписи
            // check, so it exists whenever the request has НетКнигаПрод.
            demandAnswer.Документ.СведТреб.НетКнигаПрод = new 
                ФайлДокументСведТребНетКнигаПрод();

            //Неподтвержденные записи
            if (trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи != null)
            {
                // These lists grow per matching invoice, so their length depends on SalesBook
                // matches and not on the request size. If nothing matches, both end up as empty
                // arrays, not null.
                ICollection<ФайлДокументСведТребНетКнигаПродНеподтвЗаписи> неподтвЗаписи 
                    = new List<ФайлДокументСведТребНетКнигаПродНеподтвЗаписи>();

                // Both lists are filled in the same pass over records and invoices, so each keeps
                // the request's record order and, within a record, its invoice order.
                ICollection<ФайлДокументСведТребНетКнигаПродСведРасх> сведРасх
                    = new List<ФайлДокументСведТребНетКнигаПродСведРасх>();

                // Each request record can hold several invoices and one counterparty, and every
                // invoice of the record reuses that counterparty. Example: a record holds invoices
                // N1 and N2. SalesBook has N1 marked primary, and N2 marked both primary and
                // clarify. неподтвЗаписи then gets N1 and N2 in that order, and сведРасх gets only
                // N2.
                foreach (var item in 
                    trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи)
                {
                    // A record without СведСчФ adds nothing to either list, whatever SalesBook
                    // holds, and its counterparty is not used.
                    if (item.СведСчФ != null)
                    {
                        // An invoice with no SalesBook row for its number passes both checks below
                        // unmatched and is left out of the reply entirely.
                        foreach (var svSF in 
                            item.СведСчФ)
                        {
                            // Any() means that several SalesBook rows with this invoice number
                            // still add only one entry.
                            if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsPrimaryFlag))
                            {
                                // Date and number come from the request invoice, not from
                                // SalesBook. A new СвУчСдТип is built for every invoice, so
                                // invoices of one record get separate counterparty objects with
                                // equal contents.
                                неподтвЗаписи.Add(
                                    new ФайлДокументСведТребНетКнигаПродНеподтвЗаписи()
                                    {
                                        ДатаСчФПрод = svSF.ДатаСчФПрод,
                                        НомСчФПрод = svSF.НомСчФПрод,
                                        СвКонтрагент = item.СвКонтрагент == null || item.СвКонтрагент.Item == null ? null :
                                            new СвУчСдТип()
                                            {
                                                Item = item.СвКонтрагент.Item is ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг ?
                                                    (object)
                                                    new 
                                                        СвУчСдТипСведЮЛ()
                                                        {
                                                            // Anything that is not the legal-entity variant is
                                                            // cast to the individual variant. A third Item type
                                                            // would throw InvalidCastException here.
                                                            ИННЮЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) item.СвКонтрагент.Item).ИННЮЛ,
                                                            КПП = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) item.СвКонтрагент.Item).КПП
                                                        } 
                                                    : 
                                                    new 
                                                        БСвУчСдТип()
                                                        {
                                                            ИННФЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг) item.СвКонтрагент.Item).ИННФЛ
                                                        }
                                            },
                                    });
                            }

                            // This test is separate from the primary test above and makes a second
                            // scan of SalesBook. Each invoice therefore costs two passes over
                            // SalesBook, and either, both or neither list may grow.
                            if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsSpecifyFlag))
                            {
                                // The clarify entry puts the request data under Расхожд.НеКнПрСтр
                                // and names the counterparty СвПокуп. Unlike the numbered
                                // sections, no Пояснен part and no ТипИнф are set here.
                                сведРасх.Add(
                                    new ФайлДокументСведТребНетКнигаПродСведРасх()
                                    {
                                        Расхожд = new 
                                            ФайлДокументСведТребНетКнигаПродСведРасхРасхожд()
                                            {
                                                НеКнПрСтр = new 
                                                    НеКнПрСтрТип()
                                                    {
                                                        ДатаСчФПрод = svSF.ДатаСчФПрод,
                                                        НомСчФПрод = svSF.НомСчФПрод,
                                                        СвПокуп = item.СвКонтрагент == null || item.СвКонтрагент.Item == null ? null :
                                                            new СвУчСдТип()
                                                            {
                                                                Item = item.СвКонтрагент.Item is ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг ?
                                                                    (object)
                                                                    new 
                                                                        СвУчСдТипСведЮЛ()
                                                                        {
                                                                            // This uses the same branch as the entry above. A
                                                                            // non-legal-entity Item is assumed to be the
                                                                            // individual variant.
                                                                            ИННЮЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) item.СвКонтрагент.Item).ИННЮЛ,
                                                                            КПП = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг) item.СвКонтрагент.Item).КПП
                                                                        } 
                                                                    : 
                                                                    new 
                                                                        БСвУчСдТип()
                                                                        {
                                                                            ИННФЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг) item.СвКонтрагент.Item).ИННФЛ
                                                                        }
                                                            }
                                                    }
                                            }
                                    });
                            }
                        }
                    }
                }
                // This is assigned only inside the НеподтвЗаписи check. If the request has no
                // unconfirmed records, the reply block exists but both arrays stay null.
                demandAnswer.Документ.СведТреб.НетКнигаПрод.НеподтвЗаписи =
                    неподтвЗаписи.ToArray();
                // СведРасх is assigned together with НеподтвЗаписи, so the two arrays are either
                // both set or both left unset.
                demandAnswer.Документ.СведТреб.НетКнигаПрод.СведРасх = сведРасх.ToArray();
            }
        }

        /// <summary>
        /// Fills section 12, the invoices issued under the cited article. Unlike the other
        /// sections, lines are matched by invoice number only, because this part of the request has
        /// no sequence number.
        /// </summary>
        private void FillPart12(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 12
            var a = _dataAnswer.Section12.Where(x => x.IsPrimaryFlag);
            // a is a deferred query over Section12, so Count() and the foreach below each
            // enumerate it. Index i stays within countA only while both passes see the same rows.
            var countA = a.Count();
            // The block is created even when the review has no section 12 rows, so an empty
            // element is still emitted whenever the request carried section 12.
            demandAnswer.Документ.СведТреб.ВыстСчФ_1735 = new 
                ФайлДокументСведТребВыстСчФ_1735();
            // With no primary rows, СведСоотв is left null rather than a zero-length array.
            if (countA > 0)
            {
                // The array is sized from the review rows, not the request. If a review row finds
                // no request line, FirstOrDefault leaves a null slot, so the array can contain
                // nulls.
                demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв
                    = new ВСчФ_1735Тип[countA];
                // i advances for every review row, matched or not, so each slot lines up with one
                // primary review row in review order.
                int i = 0;
                // Example: primary review rows carry NumberSFact "A" and "B", and the request
                // holds only invoice "A". СведСоотв then becomes [mapped A, null].
                foreach (var item in a)
                {
                    // If two request lines share an invoice number, only the first is used.
                    demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Where(
                                x => x.НомСчФ == item.NumberSFact)
                            .Select(ВыстСчФ_1735 => FillInnerTypeSection12(ВыстСчФ_1735))
                            .FirstOrDefault();

                    ++i;
                }
            }

            // The primary and clarify filters are independent. A row with both flags set appears
            // in both arrays.
            var b = _dataAnswer.Section12.Where(x => x.IsSpecifyFlag);
            // Counted on its own, so the length of СведРасх equals the number of clarify rows
            // regardless of countA.
            var countB = b.Count();
            // With no clarify rows, СведРасх stays null, and the block may end up with both arrays
            // null.
            if (countB > 0)
            {
                demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх
                    = new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ[countB];
                // The index starts again at 0 for the second array; it shares nothing with the
                // loop above.
                int i = 0;
                // Each clarify row rescans the whole ВыстСчФ_1735 list of the request, so the cost
                // grows with review rows times request lines.
                foreach (var item in b)
                {
                    // The explanation part always carries an empty invoice with type 0, while the
                    // request line goes into the discrepancy part. Other sections follow the same
                    // pattern.
                    demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Where(
                                x => x.НомСчФ == item.NumberSFact)
                            .Select(ВыстСчФ_1735 =>
                                new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ()
                                {

                                    Пояснен =
                                        new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПояснен()
                                        {
                                            ТипИнф = 0,
                                            ВСчФ_1735 = new ВСчФ_1735Тип()
                                        },
                                    Расхожд =
                                        new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхожд()
                                        {
                                            ТипИнф = 0,
                                            ВСчФ_1735 = FillInnerTypeSection12(ВыстСчФ_1735)
                                        }
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one request line of section 12 to the reply type. Amounts are always marked
        /// Specified, so they serialize even when zero.
        /// </summary>
        private ВСчФ_1735Тип FillInnerTypeSection12(ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735 ВыстСчФ_1735)
        {
            // Reads only its argument and no instance state. A missing СвПокуп stays null, and a
            // present one always gets a new СвУчСдТип whose Item variant follows the source Item's
            // type.
            var part12Item = new ВСчФ_1735Тип()
            {
                ОКВ = ВыстСчФ_1735.ОКВ,
                ДатаСчФ = ВыстСчФ_1735.ДатаСчФ,
                НомСчФ = ВыстСчФ_1735.НомСчФ,
                СтоимТовБНалВс = ВыстСчФ_1735.СтоимТовБНалВс,
                СтоимТовБНалВсSpecified = true,
                СтоимТовСНалВс = ВыстСчФ_1735.СтоимТовСНалВс,
                СтоимТовСНалВсSpecified = true,
                СвПокуп = ВыстСчФ_1735.СвПокуп == null ? null : new СвУчСдТип()
                {
                    Item =
                        ВыстСчФ_1735.СвПокуп.Item is ВхСвУчСдТипСведЮЛ ? (object)
                            new СвУчСдТипСведЮЛ()
                            {
                                // For the buyer, only the legal-entity INN is copied; the KPP is
                                // dropped. A non-legal-entity Item that is not the individual type
                                // makes `as` return null, and this member access then throws
                                // NullReferenceException.
                                ИННЮЛ = (ВыстСчФ_1735.СвПокуп.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                            }
                            :
                            new
                                БСвУчСдТип()
                                {
                                    ИННФЛ = (ВыстСчФ_1735.СвПокуп.Item as
                                        ВхСвУчСдТипСведИП).ИННФЛ
                                }
                }
            };
            // A new object is returned on each call, so a line mapped into both СведСоотв and
            // СведРасх yields two independent objects.
            return part12Item;
        }

        /// <summary>
        /// Fills section 11, the received invoices journal. Here and in sections 8 through 10, a
        /// review row matches a request line only when both the sequence number and the invoice
        /// number are equal.
        /// </summary>
        private void FillPart11(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 11
            var a = _dataAnswer.Section11.Where(x => x.IsPrimaryFlag);
            // Section11 holds the review rows for this journal. a is deferred, as in section 12,
            // and is enumerated once by Count() and once by the loop.
            var countA = a.Count();
            // Created before the count check, so a request with section 11 always gets a
            // ЖУчПолучСчФ element, possibly with both arrays null.
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ = new ФайлДокументСведТребЖУчПолучСчФ();
            // No primary rows means СведСоотв stays null.
            if (countA > 0)
            {
                // Each slot is filled from the review side. A review row with no matching request
                // line leaves null at index i.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв
                    = new ФайлДокументСведТребЖУчПолучСчФСоотвСтр[countA];
                // Slot i belongs to the i-th primary review row, whether or not its request line
                // exists.
                int i = 0;
                foreach (var item in a)
                {
                    // The reply's НомерПор is copied from the request line, which equals
                    // item.Number by the Where condition. If two request lines share both keys,
                    // only the first in request order is used.
                    demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                ЖУчПолучСчФСтр => new ФайлДокументСведТребЖУчПолучСчФСоотвСтр()
                                {
                                    НомерПор = ЖУчПолучСчФСтр.НомерПор,
                                    ЖУчПСтр = FillBookSalesFromPart11(ЖУчПолучСчФСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // A row with both flags counts toward countA and countB, and its request line is
            // mapped once for each array.
            var b = _dataAnswer.Section11.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // No clarify rows leaves СведРасх null.
            if (countB > 0)
            {
                // One slot per clarify review row; unmatched rows leave null.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх
                    = new ФайлДокументСведТребЖУчПолучСчФРасхСтр[countB];
                // A separate index for the discrepancy array, starting from 0.
                int i = 0;
                foreach (var item in b)
                {
                    // The discrepancy part gets a fresh mapping of the request line, while Пояснен
                    // carries an empty ЖУчПСтрТип. Both parts set ТипИнф to 0.
                    demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                ЖУчПолучСчФСтр =>
                                    new ФайлДокументСведТребЖУчПолучСчФРасхСтр()
                                    {
                                        НомерПор = ЖУчПолучСчФСтр.НомерПор,
                                        Пояснен =
                                            new ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен()
                                            {
                                                ТипИнф = 0,
                                                ЖУчПСтр = new ЖУчПСтрТип()
                                            },
                                        Расхожд =
                                            new ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд()
                                            {
                                                ТипИнф = 0,
                                                ЖУчПСтр =
                                                    FillBookSalesFromPart11(
                                                        ЖУчПолучСчФСтр)
                                            }
                                    })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 11 request line to the reply journal row. The deal kind goes through a
        /// local switch, and operation codes are matched by their XmlEnum names.
        /// </summary>
        private ЖУчПСтрТип FillBookSalesFromPart11(
            ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр ЖУчПолучСчФСтр)
        {
            // Both enums are generated from different schemas, so values are mapped by name
            // instead of cast. Any value outside the four listed falls back to Реал_ТМЦ, so a new
            // code in the request is silently reported as that kind.
            ЖУчПСтрТипКодВидСд ToEnumConvert(ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд inputEn)
            {
                // Example: a request value of СМР returns СМР. A value not listed returns
                // Реал_ТМЦ, the same as a real Реал_ТМЦ, so the two cannot be told apart in the
                // reply.
                switch (inputEn)
                {
                    case ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.
                        Реал_ТМЦ:
                        return ЖУчПСтрТипКодВидСд.Реал_ТМЦ;
                    case
                        ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.
                        СМР:
                        return ЖУчПСтрТипКодВидСд.СМР;
                    case
                        ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.
                        Усл_Произв:
                        return ЖУчПСтрТипКодВидСд.Усл_Произв;
                    case
                        ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.
                        Усл_РАД:
                        return ЖУчПСтрТипКодВидСд.Усл_РАД;
                    default:
                        return ЖУчПСтрТипКодВидСд.Реал_ТМЦ;
                }
            }

            // КодВидСдSpecified is always true, so a deal kind is always written even when it is
            // only the fallback.
            return new ЖУчПСтрТип()
            {
                НомСчФПрод = ЖУчПолучСчФСтр.НомСчФПрод,
                ДатаСчФПрод = ЖУчПолучСчФСтр.ДатаСчФПрод,
                НомИспрСчФ = ЖУчПолучСчФСтр.НомИспрСчФ,
                ДатаИспрСчФ = ЖУчПолучСчФСтр.ДатаИспрСчФ,
                НомКСчФПрод = ЖУчПолучСчФСтр.НомКСчФПрод,
                ДатаКСчФПрод = ЖУчПолучСчФСтр.ДатаКСчФПрод,
                НомИспрКСчФ = ЖУчПолучСчФСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = ЖУчПолучСчФСтр.ДатаИспрКСчФ,
                ОКВ = ЖУчПолучСчФСтр.ОКВ,
                КодВидСд = ToEnumConvert(ЖУчПолучСчФСтр.КодВидСд),
                КодВидСдSpecified = true,
                КодВидОпер = ЖУчПолучСчФСтр.КодВидОпер
                    .Select(e => e.FromAttributeBase<ЖУчПСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture,
                        atttributes => atttributes, 
                        (a, s) => a.Name == s)).ToArray(),
                СтоимТовСчФВс = ЖУчПолучСчФСтр.СтоимТовСчФВс,
                СтоимТовСчФВсSpecified = true,
                СвПрод = ЖУчПолучСчФСтр.СвПрод == null ? null : new СвУчСдТип()
                {
                    Item = ЖУчПолучСчФСтр.СвПрод.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // Seller and commission agent are both written with the INN only; the
                            // KPP is not carried over.
                            ИННЮЛ = (ЖУчПолучСчФСтр.СвПрод.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (ЖУчПолучСчФСтр.СвПрод.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                },
                СвКомис = ЖУчПолучСчФСтр.СвКомис == null ? null : new СвУчСдТип()
                {
                    Item = ЖУчПолучСчФСтр.СвКомис.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // The commission agent follows the seller's rule: a null СвКомис stays
                            // null, and otherwise the Item type picks which variant is created.
                            ИННЮЛ = (ЖУчПолучСчФСтр.СвКомис.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (ЖУчПолучСчФСтр.СвКомис.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                }
            };
        }

        /// <summary>
        /// Fills section 10, the issued invoices journal, using the same pairing rules as section
        /// 11.
        /// </summary>
        private void FillPart10(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 10
            var a = _dataAnswer.Section10.Where(x=>x.IsPrimaryFlag);
            // Filtering happens on the review side. A section 10 request line that no flagged
            // review row names never appears in the reply.
            var countA = a.Count();
            // The block is created even when no review rows match, so the element exists with both
            // arrays null.
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ = new ФайлДокументСведТребЖУчВыстСчФ();
            // With no primary rows, СведСоотв remains null.
            if (countA > 0)
            {
                // The array length equals the number of primary review rows, not the number of
                // request lines.
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв
                    = new ФайлДокументСведТребЖУчВыстСчФСоотвСтр[countA];
                int i = 0;
                // Rows are visited in the order Section10 yields them, and that order becomes the
                // slot order.
                foreach (var item in a)
                {
                    // When several request lines share НомерПор and НомСчФПрод, FirstOrDefault
                    // takes the first in request order and ignores the rest. With no match the
                    // slot stays null.
                    demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                ЖУчВыстСчФСтр => new ФайлДокументСведТребЖУчВыстСчФСоотвСтр()
                                {
                                    НомерПор = ЖУчВыстСчФСтр.НомерПор,
                                    ЖУчВСтр = FillBookSalesFromPart10(ЖУчВыстСчФСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // The clarify filter reads Section10 again and does not exclude rows already placed in
            // СведСоотв.
            var b = _dataAnswer.Section10.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // No clarify rows leaves СведРасх null.
            if (countB > 0)
            {
                // One slot per clarify review row.
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх
                    = new ФайлДокументСведТребЖУчВыстСчФРасхСтр[countB];
                // A fresh index for СведРасх.
                int i = 0;
                foreach (var item in b)
                {
                    // Пояснен gets a new empty ЖУчВСтрТип and Расхожд gets the mapped request
                    // line, each with ТипИнф 0.
                    demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                ЖУчВыстСчФСтр => new ФайлДокументСведТребЖУчВыстСчФРасхСтр()
                                {
                                    НомерПор = ЖУчВыстСчФСтр.НомерПор,
                                    Пояснен =
                                        new ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен()
                                        {
                                            ТипИнф = 0,
                                            ЖУчВСтр =
                                                new ЖУчВСтрТип()
                                        },
                                    Расхожд =
                                        new ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд()
                                        {
                                            ТипИнф = 0,
                                            ЖУчВСтр =
                                                FillBookSalesFromPart10(
                                                    ЖУчВыстСчФСтр)
                                        }
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 10 request line to the reply row. The intermediary entries are copied
        /// one for one, and a null list stays null.
        /// </summary>
        private ЖУчВСтрТип FillBookSalesFromPart10(
            ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр ЖУчВыстСчФСтр)
        {
            // The row itself gets no ОКВ or total. Only the invoice and correction fields,
            // operation codes, buyer and intermediary entries are copied, and currency and amount
            // appear only inside each intermediary entry.
            return new ЖУчВСтрТип()
            {
                НомСчФПрод = ЖУчВыстСчФСтр.НомСчФПрод,
                ДатаСчФПрод = ЖУчВыстСчФСтр.ДатаСчФПрод,
                НомИспрСчФ = ЖУчВыстСчФСтр.НомИспрСчФ,
                ДатаИспрСчФ = ЖУчВыстСчФСтр.ДатаИспрСчФ,
                НомКСчФПрод = ЖУчВыстСчФСтр.НомКСчФПрод,
                ДатаКСчФПрод = ЖУчВыстСчФСтр.ДатаКСчФПрод,
                НомИспрКСчФ = ЖУчВыстСчФСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = ЖУчВыстСчФСтр.ДатаИспрКСчФ,

                КодВидОпер = ЖУчВыстСчФСтр.КодВидОпер
                    .Select(e => e.FromAttributeBase<ЖУчВСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(
                        StringComparison.InvariantCulture,
                        atttributes => atttributes,
                        (a, s) => a.Name == s)).ToArray(),
                СвПокуп = ЖУчВыстСчФСтр.СвПокуп == null ? null : new СвУчСдТип()
                {
                    Item = ЖУчВыстСчФСтр.СвПокуп.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // The Item test picks the variant. A ВхСвУчСдТипСведЮЛ becomes
                            // СвУчСдТипСведЮЛ, and any other Item goes to the individual branch.
                            ИННЮЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                },
                СвПосрДеят = ЖУчВыстСчФСтр.СвПосрДеят == null ? null : ЖУчВыстСчФСтр.СвПосрДеят.Select(
                    СвПосрДеят =>
                        new ЖУчВСтрТипСвПосрДеят()
                        {
                            ДатаСчФОтПрод = СвПосрДеят.ДатаСчФОтПрод,
                            НомСчФОтПрод = СвПосрДеят.НомСчФОтПрод,
                            ОКВ = СвПосрДеят.ОКВ,
                            СтоимТовСчФВс = СвПосрДеят.СтоимТовСчФВс,
                            СтоимТовСчФВсSpecified = true,
                            СвПрод = new СвУчСдТип()
                            {
                               Item = СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is ВхСвУчСдТипСведЮЛ ? (object)
                                    new СвУчСдТипСведЮЛ()
                                    {
                                        // For intermediary sellers, a СвУчСдТип wrapper is created
                                        // in every case. A missing СвПрод, or an Item of neither
                                        // known type, leaves its Item null.
                                        ИННЮЛ = (СвПосрДеят.СвПрод.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                                    }
                                    :
                                    СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is ВхСвУчСдТипСведИП ? 
                                    (object)
                                    new
                                        БСвУчСдТип()
                                        {
                                            // Reached only when Item is ВхСвУчСдТипСведИП, so the
                                            // as-cast here always yields an object.
                                            ИННФЛ = (СвПосрДеят.СвПрод.Item as
                                                ВхСвУчСдТипСведИП).ИННФЛ
                                        } : null
                            }
                        }).ToArray()
            };
        }

        /// <summary>
        /// Fills section 9.1, the additional sales book sheets, with the same pairing as the other
        /// sections. Here the discrepancy part is built before the explanation, which has no effect
        /// on the output.
        /// </summary>
        private void FillPart91(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 9.1
            var a = _dataAnswer.Section9_1.Where(x => x.IsPrimaryFlag);
            // Section9_1 holds the review rows for 9.1. They are paired with КнПродДЛСтр lines by
            // sequence number and invoice number together.
            var countA = a.Count();
            // The КнигаПродДЛ element is created whenever the request has section 9.1, even when
            // no review rows are flagged.
            demandAnswer.Документ.СведТреб.КнигаПродДЛ = new ФайлДокументСведТребКнигаПродДЛ();
            // With no primary rows, СведСоотв stays null.
            if (countA > 0)
            {
                // One slot per primary review row; rows without a request line leave null.
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв
                    = new ФайлДокументСведТребКнигаПродДЛСоотвСтр[countA];
                // i tracks the slot and advances even when no request line matches.
                int i = 0;
                // Example: three primary rows, of which only the second matches a request line,
                // give [null, mapped line, null].
                foreach (var item in a)
                {
                    // Only the first request line carrying both keys is taken.
                    demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПродДЛСтр => new ФайлДокументСведТребКнигаПродДЛСоотвСтр()
                                {
                                    НомерПор = КнПродДЛСтр.НомерПор,
                                    КнПродДЛСтр = FillBookSalesFromPart9_1(КнПродДЛСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // Rows with both flags also appear here, so the same request line can be mapped into
            // both arrays.
            var b = _dataAnswer.Section9_1.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // Without clarify rows, СведРасх remains null.
            if (countB > 0)
            {
                // The array length equals the clarify row count.
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх
                    = new ФайлДокументСведТребКнигаПродДЛРасхСтр[countB];
                // Index for СведРасх, independent of the loop above.
                int i = 0;
                foreach (var item in b)
                {
                    // The mapped request line goes into Расхожд and an empty КнПродСтрТип into
                    // Пояснен. Both carry ТипИнф 0.
                    demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПродДЛСтр => new ФайлДокументСведТребКнигаПродДЛРасхСтр()
                                {
                                    НомерПор = КнПродДЛСтр.НомерПор,
                                    Расхожд =
                                        new ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд()
                                        {
                                            ТипИнф = 0,
                                            КнПродДЛСтр =
                                                FillBookSalesFromPart9_1(
                                                    КнПродДЛСтр)
                                        },
                                    Пояснен =
                                        new ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен()
                                        {
                                            ТипИнф = 0,
                                            КнПродДЛСтр =
                                                new КнПродСтрТип()
                                        },
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 9.1 request line to the sales book row. The field set matches section
        /// 9, and only the source type differs.
        /// </summary>
        private КнПродСтрТип FillBookSalesFromPart9_1(
            ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр КнПродДЛСтр)
        {
            // ДокПдтвОпл and СвПокуп are arrays copied element by element in request order. A null
            // source list gives null, and an empty one gives a zero-length array.
            return new КнПродСтрТип()
            {
                НомСчФПрод = КнПродДЛСтр.НомСчФПрод,
                ДатаСчФПрод = КнПродДЛСтр.ДатаСчФПрод,
                НомИспрСчФ = КнПродДЛСтр.НомИспрСчФ,
                ДатаИспрСчФ = КнПродДЛСтр.ДатаИспрСчФ,
                НомКСчФПрод = КнПродДЛСтр.НомКСчФПрод,
                ДатаКСчФПрод = КнПродДЛСтр.ДатаКСчФПрод,
                НомИспрКСчФ = КнПродДЛСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = КнПродДЛСтр.ДатаИспрКСчФ,

                КодВидОпер = КнПродДЛСтр.КодВидОпер
                    .Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(
                        StringComparison.InvariantCulture,
                        atttributes => atttributes,
                        (a, s) => a.Name == s)).ToArray(),
                ОКВ = КнПродДЛСтр.ОКВ,

                ДокПдтвОпл = КнПродДЛСтр.ДокПдтвОпл == null ? null : КнПродДЛСтр.ДокПдтвОпл.Select(
                    ДокПдтвОпл => new ДокПдтвОплТип()
                    {
                        ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
                        НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
                    }).ToArray(),
                СтоимПродСФВ = КнПродДЛСтр.СтоимПродСФВ,
                СтоимПродСФВSpecified = true,

                СвПокуп = КнПродДЛСтр.СвПокуп == null ? null : КнПродДЛСтр.СвПокуп.Select(
                    СвПокуп => new СвУчСдТип()
                    {
                        Item =
                            СвПокуп.Item is ВхСвУчСдТипСведЮЛ ? (object)
                                new СвУчСдТипСведЮЛ()
                                {
                                    // Each buyer in the list is mapped on its own, so one row can
                                    // mix legal-entity and individual buyers.
                                    ИННЮЛ = (СвПокуп.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                                }
                                :
                                new
                                    БСвУчСдТип()
                                    {
                                        ИННФЛ = (СвПокуп.Item as
                                            ВхСвУчСдТипСведИП).ИННФЛ
                                    }
                    }).ToArray(),
                СвПос = КнПродДЛСтр.СвПос == null ? null : new СвУчСдТип()
                {
                    Item = КнПродДЛСтр.СвПос.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // СвПос is a single optional party, unlike the buyer list: null stays
                            // null, otherwise one wrapper is built.
                            ИННЮЛ = (КнПродДЛСтр.СвПос.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (КнПродДЛСтр.СвПос.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                }
            };
        }

        /// <summary>
        /// Fills section 9, the sales book.
        /// </summary>
        private void FillPart9(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 9
            var a = _dataAnswer.Section9.Where(x => x.IsPrimaryFlag);
            // Section9 holds the review rows for the sales book. The deferred query is enumerated
            // by Count() and again by the loop.
            var countA = a.Count();
            // The КнигаПрод element is created for every request that carries section 9.
            demandAnswer.Документ.СведТреб.КнигаПрод = new ФайлДокументСведТребКнигаПрод();
            // No primary rows leaves СведСоотв null.
            if (countA > 0)
            {
                // The array is sized by review rows; request lines without a review row are not
                // included.
                demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв
                    = new ФайлДокументСведТребКнигаПродСоотвСтр[countA];
                // i is the slot index and follows the review rows' order.
                int i = 0;
                // Each primary row triggers a scan of all КнПродСтр lines of the request.
                foreach (var item in a)
                {
                    // A match needs both НомерПор and НомСчФПрод to be equal. Only the first match
                    // is used, and no match leaves the slot null.
                    demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПродСтр => new ФайлДокументСведТребКнигаПродСоотвСтр()
                                {
                                    НомерПор = КнПродСтр.НомерПор,
                                    КнПродСтр = FillBookSalesFromPart9(КнПродСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // The clarify filter runs on its own, so rows flagged both ways are reported twice.
            var b = _dataAnswer.Section9.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // No clarify rows leaves СведРасх null.
            if (countB > 0)
            {
                // One slot per clarify row.
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх
                    = new ФайлДокументСведТребКнигаПродРасхСтр[countB];
                // Fresh index for the discrepancy array.
                int i = 0;
                foreach (var item in b)
                {
                    // Пояснен carries an empty КнПродСтрТип, while Расхожд holds a new mapping of
                    // the request line. Both set ТипИнф to 0.
                    demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПродСтр => new ФайлДокументСведТребКнигаПродРасхСтр()
                                {
                                    НомерПор = КнПродСтр.НомерПор,
                                    Пояснен =
                                        new ФайлДокументСведТребКнигаПродРасхСтрПояснен()
                                        {
                                            ТипИнф = 0,
                                            КнПродСтр =
                                                new КнПродСтрТип()
                                        },
                                    Расхожд =
                                        new ФайлДокументСведТребКнигаПродРасхСтрРасхожд()
                                        {
                                            ТипИнф = 0,
                                            КнПродСтр = FillBookSalesFromPart9(КнПродСтр)
                                        }
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 9 request line to the sales book row. Payment documents and buyers are
        /// copied element by element, and a null list stays null.
        /// </summary>
        private КнПродСтрТип FillBookSalesFromPart9(
            ФайлДокументПрилТребНДССведРазд9КнПродСтр КнПродСтр)
        {
            // Reads only its argument. The payment documents keep their request order, and
            // СтоимПродСФВ is written from the request value with its Specified flag set.
            return new КнПродСтрТип()
            {
                НомСчФПрод = КнПродСтр.НомСчФПрод,
                ДатаСчФПрод = КнПродСтр.ДатаСчФПрод,
                НомИспрСчФ = КнПродСтр.НомИспрСчФ,
                ДатаИспрСчФ = КнПродСтр.ДатаИспрСчФ,
                НомКСчФПрод = КнПродСтр.НомКСчФПрод,
                ДатаКСчФПрод = КнПродСтр.ДатаКСчФПрод,
                НомИспрКСчФ = КнПродСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = КнПродСтр.ДатаИспрКСчФ,

                КодВидОпер = КнПродСтр.КодВидОпер
                    .Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(
                        StringComparison.InvariantCulture,
                        atttributes => atttributes,
                        (a, s) => a.Name == s)).ToArray(),
                ОКВ = КнПродСтр.ОКВ,

                ДокПдтвОпл = КнПродСтр.ДокПдтвОпл == null ? null : КнПродСтр.ДокПдтвОпл.Select(
                    ДокПдтвОпл => new ДокПдтвОплТип()
                    {
                        ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
                        НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
                    }).ToArray(),
                СтоимПродСФВ = КнПродСтр.СтоимПродСФВ,
                СтоимПродСФВSpecified = true,

                СвПокуп = КнПродСтр.СвПокуп == null ? null : КнПродСтр.СвПокуп.Select(
                    СвПокуп => new СвУчСдТип()
                    {
                        Item =
                            СвПокуп.Item is ВхСвУчСдТипСведЮЛ ? (object)
                                new СвУчСдТипСведЮЛ()
                                {
                                    // Each element of the buyer list gets its own wrapper, and the
                                    // Item type decides between the legal-entity and individual
                                    // variants.
                                    ИННЮЛ = (СвПокуп.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                                }
                                :
                                new
                                    БСвУчСдТип()
                                    {
                                        ИННФЛ = (СвПокуп.Item as
                                            ВхСвУчСдТипСведИП).ИННФЛ
                                    }
                    }).ToArray(),
                СвПос = КнПродСтр.СвПос == null ? null : new СвУчСдТип()
                {
                    Item = КнПродСтр.СвПос.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // The agent is optional: a null СвПос stays null, and a present one
                            // always yields a wrapper.
                            ИННЮЛ = (КнПродСтр.СвПос.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (КнПродСтр.СвПос.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                }
            };
        }

        /// <summary>
        /// Fills section 8.1, the additional purchase book sheets.
        /// </summary>
        private void FillPart81(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 8.1
            var a = _dataAnswer.Section8_1.Where(x => x.IsPrimaryFlag);
            // Section8_1 holds the review rows for 8.1, paired with КнПокДЛСтр lines by sequence
            // and invoice number.
            var countA = a.Count();
            // КнигаПокупДЛ is created for every request that carries section 8.1, even with no
            // flagged review rows.
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ = new ФайлДокументСведТребКнигаПокупДЛ();

            // No primary rows leaves СведСоотв null.
            if (countA > 0)
            {
                // The length follows the primary review rows; unmatched rows leave null slots.
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв
                    = new ФайлДокументСведТребКнигаПокупДЛСоотвСтр[countA];
                // i increments for every primary row so that slots align with review rows.
                int i = 0;
                foreach (var item in a)
                {
                    // The first request line matching both keys is used, and the others are
                    // ignored.
                    demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПокДлСтр => new ФайлДокументСведТребКнигаПокупДЛСоотвСтр()
                                {
                                    НомерПор = КнПокДлСтр.НомерПор,
                                    КнПокДЛСтр = FillBookSalesFromPart8_1(КнПокДлСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // Rows flagged both ways are counted again here.
            var b = _dataAnswer.Section8_1.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // No clarify rows leaves СведРасх null.
            if (countB > 0)
            {
                // One slot per clarify review row.
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх
                    = new ФайлДокументСведТребКнигаПокупДЛРасхСтр[countB];
                // Separate index for СведРасх.
                int i = 0;
                foreach (var item in b)
                {
                    // Расхожд holds the mapped request line and Пояснен an empty КнПокСтрТип, both
                    // with ТипИнф 0.
                    demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПокДлСтр => new ФайлДокументСведТребКнигаПокупДЛРасхСтр()
                                {
                                    НомерПор = КнПокДлСтр.НомерПор,
                                    Расхожд =
                                        new ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд()
                                        {
                                            ТипИнф = 0,
                                            КнПокДЛСтр =
                                                FillBookSalesFromPart8_1(
                                                    КнПокДлСтр)
                                        },
                                    Пояснен =
                                        new ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен()
                                        {
                                            ТипИнф = 0,
                                            КнПокДЛСтр =
                                                new КнПокСтрТип()
                                        },
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 8.1 request line to the purchase book row. The request's payment
        /// document fields (ДокПдтвУпл) go into the reply's ДокПдтвОпл, because the two schemas
        /// name the element differently.
        /// </summary>
        private КнПокСтрТип FillBookSalesFromPart8_1(
            ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр КнПокДлСтр)
        {
            // НомТД and ДатаУчТов appear only in the two purchase book mappers, for sections 8 and
            // 8.1. ДокПдтвОпл and СвПрод keep request order, and null lists stay null.
            return new КнПокСтрТип()
            {
                НомСчФПрод = КнПокДлСтр.НомСчФПрод,
                ДатаСчФПрод = КнПокДлСтр.ДатаСчФПрод,
                НомИспрСчФ = КнПокДлСтр.НомИспрСчФ,
                ДатаИспрСчФ = КнПокДлСтр.ДатаИспрСчФ,
                НомКСчФПрод = КнПокДлСтр.НомКСчФПрод,
                ДатаКСчФПрод = КнПокДлСтр.ДатаКСчФПрод,
                НомИспрКСчФ = КнПокДлСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = КнПокДлСтр.ДатаИспрКСчФ,
                НомТД = КнПокДлСтр.НомТД,

                КодВидОпер = КнПокДлСтр.КодВидОпер
                    .Select(e => e.FromAttributeBase<КнПокСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(
                        StringComparison.InvariantCulture,
                        atttributes => atttributes,
                        (a, s) => a.Name == s)).ToArray(),
                ОКВ = КнПокДлСтр.ОКВ,

                ДокПдтвОпл = КнПокДлСтр.ДокПдтвУпл == null ? null : КнПокДлСтр.ДокПдтвУпл.Select(
                    ДокПдтвУпл => new ДокПдтвОплТип()
                    {
                        ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
                        НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
                    }).ToArray(),
                СтоимПокупВ = КнПокДлСтр.СтоимПокупВ,
                СтоимПокупВSpecified = true,

                ДатаУчТов = КнПокДлСтр.ДатаУчТов,

                СвПрод = КнПокДлСтр.СвПрод == null ? null : КнПокДлСтр.СвПрод.Select(
                    СвПрод => new СвУчСдТип()
                    {
                        Item = СвПрод.Item is ВхСвУчСдТипСведЮЛ ? (object)
                            new СвУчСдТипСведЮЛ()
                            {
                                // Each seller is wrapped separately, so the list keeps its length
                                // and order, and the Item type picks the variant.
                                ИННЮЛ = (СвПрод.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                            }
                            :
                            new
                                БСвУчСдТип()
                                {
                                    ИННФЛ = (СвПрод.Item as
                                        ВхСвУчСдТипСведИП).ИННФЛ
                                }
                    }).ToArray(),
                СвПос = КнПокДлСтр.СвПос == null ? null : new СвУчСдТип()
                {
                    Item = КнПокДлСтр.СвПос.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // The agent gets one wrapper or stays null, following the source
                            // СвПос.
                            ИННЮЛ = (КнПокДлСтр.СвПос.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (КнПокДлСтр.СвПос.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                }
            };
        }

        /// <summary>
        /// Reads the answer data held by this instance, like its siblings.
        /// </summary>
        private void FillPart8(Файл503 trNds, Файл502 demandAnswer)
        {
            // Заполняем раздел 8
            var a = _dataAnswer.Section8.Where(x => x.IsPrimaryFlag);
            // Section8 holds the purchase book review rows. The deferred query is enumerated by
            // Count() and again by the loop, so both passes must see the same rows.
            var countA = a.Count();
            // КнигаПокуп is created whenever the request has section 8, even if no review row is
            // flagged.
            demandAnswer.Документ.СведТреб.КнигаПокуп = new ФайлДокументСведТребКнигаПокуп();


            // No primary rows leaves СведСоотв null.
            if (countA > 0)
            {
                // One slot per primary review row, in review order.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв
                    = new ФайлДокументСведТребКнигаПокупСоотвСтр[countA];
                // i advances for matched and unmatched rows alike.
                int i = 0;
                // Each primary row scans the whole КнПокСтр list of the request.
                foreach (var item in a)
                {
                    // Example: a primary row (Number 5, "X") with no request line of sequence 5
                    // and invoice "X" leaves a null slot. With several such lines, the first wins.
                    demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПокСтр => new ФайлДокументСведТребКнигаПокупСоотвСтр()
                                {
                                    НомерПор = КнПокСтр.НомерПор,
                                    КнПокСтр = FillBookSalesFromPart8(КнПокСтр)
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }

            // A row with both flags lands here too, and its request line is mapped a second time.
            var b = _dataAnswer.Section8.Where(x => x.IsSpecifyFlag);
            var countB = b.Count();
            // No clarify rows leaves СведРасх null.
            if (countB > 0)
            {
                // The array length equals the clarify row count.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх
                    = new ФайлДокументСведТребКнигаПокупРасхСтр[countB];
                // Fresh index for the discrepancy array.
                int i = 0;
                foreach (var item in b)
                {
                    // Пояснен gets an empty КнПокСтрТип, Расхожд gets the mapped request line, and
                    // both set ТипИнф 0.
                    demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i] =
                        trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Where(
                                x => x.НомерПор == item.Number
                                     && x.НомСчФПрод == item.NumberSFact)
                            .Select(
                                КнПокСтр => new ФайлДокументСведТребКнигаПокупРасхСтр()
                                {
                                    НомерПор = КнПокСтр.НомерПор,
                                    Пояснен =
                                        new ФайлДокументСведТребКнигаПокупРасхСтрПояснен()
                                        {
                                            ТипИнф = 0,
                                            КнПокСтр =
                                                new КнПокСтрТип()
                                        },
                                    Расхожд =
                                        new ФайлДокументСведТребКнигаПокупРасхСтрРасхожд()
                                        {
                                            ТипИнф = 0,
                                            КнПокСтр = FillBookSalesFromPart8(КнПокСтр)
                                        }
                                })
                            .FirstOrDefault();

                    ++i;
                }
            }
        }

        /// <summary>
        /// Maps one section 8 request line to the purchase book row. It uses the same field set and
        /// element renaming as section 8.1.
        /// </summary>
        private static КнПокСтрТип FillBookSalesFromPart8(
            ФайлДокументПрилТребНДССведРазд8КнПокСтр КнПокСтр)
        {
            // Static, because it reads only its argument; the other mappers read no instance state
            // either but are instance methods. Payment documents and sellers are copied element by
            // element in request order.
            return new КнПокСтрТип()
            {
                НомСчФПрод = КнПокСтр.НомСчФПрод,
                ДатаСчФПрод = КнПокСтр.ДатаСчФПрод,
                НомИспрСчФ = КнПокСтр.НомИспрСчФ,
                ДатаИспрСчФ = КнПокСтр.ДатаИспрСчФ,
                НомКСчФПрод = КнПокСтр.НомКСчФПрод,
                ДатаКСчФПрод = КнПокСтр.ДатаКСчФПрод,
                НомИспрКСчФ = КнПокСтр.НомИспрКСчФ,
                ДатаИспрКСчФ = КнПокСтр.ДатаИспрКСчФ,
                НомТД = КнПокСтр.НомТД,

                КодВидОпер = КнПокСтр.КодВидОпер.Select(e => 
                        e.FromAttributeBase<КнПокСтрТипКодВидОпер, System.Xml.Serialization.XmlEnumAttribute>(
                            StringComparison.InvariantCulture, 
                            atttributes => atttributes, 
                            (a, s) => a.Name == s))
                        .ToArray(),
                ОКВ = КнПокСтр.ОКВ,

                ДокПдтвОпл = КнПокСтр.ДокПдтвУпл == null ? null : КнПокСтр.ДокПдтвУпл.Select(
                    ДокПдтвУпл => new ДокПдтвОплТип()
                    {
                        ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
                        НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
                    }).ToArray(),
                СтоимПокупВ = КнПокСтр.СтоимПокупВ,
                СтоимПокупВSpecified = true,

                ДатаУчТов = КнПокСтр.ДатаУчТов,

                СвПрод = КнПокСтр.СвПрод == null ? null : КнПокСтр.СвПрод.Select(
                    СвПрод => new СвУчСдТип()
                    {
                        Item = СвПрод.Item is ВхСвУчСдТипСведЮЛ ? (object)
                            new СвУчСдТипСведЮЛ()
                            {
                                // Every seller gets its own wrapper, with the variant chosen by
                                // the Item type.
                                ИННЮЛ = (СвПрод.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                            }
                            :
                            new
                                БСвУчСдТип()
                                {
                                    ИННФЛ = (СвПрод.Item as
                                        ВхСвУчСдТипСведИП).ИННФЛ
                                }
                    }).ToArray(),
                СвПос = КнПокСтр.СвПос == null ? null : new СвУчСдТип()
                {
                    Item = КнПокСтр.СвПос.Item is ВхСвУчСдТипСведЮЛ ? (object)
                        new СвУчСдТипСведЮЛ()
                        {
                            // A null СвПос stays null; otherwise one wrapper is built, with the
                            // variant chosen by the Item type.
                            ИННЮЛ = (КнПокСтр.СвПос.Item as ВхСвУчСдТипСведЮЛ).ИННЮЛ
                        }
                        :
                        new
                            БСвУчСдТип()
                            {
                                ИННФЛ = (КнПокСтр.СвПос.Item as
                                    ВхСвУчСдТипСведИП).ИННФЛ
                            }
                }
            };
        }
    }
}
