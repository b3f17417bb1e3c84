/*
 * Converts a TrnDs.Файл input into a Файл of the ON_OTTRNDS schema. It copies a few header fields,
 * then fills one СведТреб list for each section of ПрилТребНДС that is present. For each row-based
 * section, a FillPart helper counts the input rows and projects each row into a СведСоотв entry.
 * Counterparty Items are rebuilt as the output namespace's types along the way. Most helpers then
 * build a СведРасх array that lines up with СведСоотв by index. Every helper writes into the same
 * output object, whose СведТреб must already exist when it is called.
 */
namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
    using LANBEREL.Infrastructure.Interface.Entities;
    using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01;
    using TrnDs = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_01_01;
    using LANBEREL.Utility.Extensions.EnumExtensions;
    using System;
    using System.Linq;

    /// <summary>
    /// The class derives from BaseXmlConversion with TrnDs.Файл as input and Файл as output.
    /// CoreTransform is its only override, and it drives all of the private FillPart helpers.
    /// </summary>
    public class Trnds501ToOttrnds502Conversion : BaseXmlConversion<TrnDs.Файл, Файл>
    {
        /// <summary>
        /// Builds a fresh output object and returns it; the input is only read from. trNds, its
        /// Документ and ПрилТребНДС are dereferenced directly, so none of them may be null. A
        /// section helper runs only when its section is non-null, so any absent section leaves the
        /// matching СведТреб property null in the result.
        /// </summary>
        protected override Файл CoreTransform(TrnDs.Файл trNds)
        {
            var demandAnswer = new Файл();

            // The program version, the file id and, two lines below, the document date are carried
            // over from the input header unchanged.
            demandAnswer.ВерсПрог = trNds.ВерсПрог;
            demandAnswer.ИдФайл = trNds.ИдФайл;
            demandAnswer.Документ = new ФайлДокумент();
            demandAnswer.Документ.ДатаДок = trNds.Документ.ДатаДок;
            // СведТреб must exist before any FillPart call. Every helper assigns into one of its
            // properties and would throw NullReferenceException without it.
            demandAnswer.Документ.СведТреб = new ФайлДокументСведТреб();

            // Each section is checked on its own. The helpers write to distinct СведТреб
            // properties, so the order of these blocks does not change which data ends up where.
            if (trNds.Документ.ПрилТребНДС.СведРазд8 != null)
            {
                // СведРазд8 purchase rows go into КнигаПокуп.
                FillPart8(trNds, demandAnswer);
            }

            // СведРазд81 rows go into КнигаПокупДЛ.
            if (trNds.Документ.ПрилТребНДС.СведРазд81 != null)
            {
                FillPart81(trNds, demandAnswer);
            }

            // СведРазд9 rows go into КнигаПрод.
            if (trNds.Документ.ПрилТребНДС.СведРазд9 != null)
            {
                FillPart9(trNds, demandAnswer);
            }

            // СведРазд91 rows go into КнигаПродДЛ.
            if (trNds.Документ.ПрилТребНДС.СведРазд91 != null)
            {
                FillPart91(trNds, demandAnswer);
            }

            // СведРазд10 rows go into ЖУчВыстСчФ.
            if (trNds.Документ.ПрилТребНДС.СведРазд10 != null)
            {
                FillPart10(trNds, demandAnswer);
            }

            if (trNds.Документ.ПрилТребНДС.СведРазд10 != null)
            {
                FillPart10(trNds, demandAnswer);
            }

            // СведРазд11 rows go into ЖУчПолучСчФ.
            if (trNds.Документ.ПрилТребНДС.СведРазд11 != null)
            {
                FillPart11(trNds, demandAnswer);
            }

            // СведРазд12 entries go into ВыстСчФ_1735. This is the only section here that gets no
            // СведРасх part.
            if (trNds.Документ.ПрилТребНДС.СведРазд12 != null)
            {
                FillPart12(trNds, demandAnswer);
            }

            return demandAnswer;
        }

        /// <summary>
        /// Maps each ВыстСчФ_1735 entry of СведРазд12 to one ВСчФ_1735Тип in СведСоотв, in input
        /// order. It copies the currency code, invoice date and number, and both totals directly.
        /// </summary>
        private void FillPart12(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // ВыстСчФ_1735 must not be null, because Count would throw ArgumentNullException.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Count();

            demandAnswer.Документ.СведТреб.ВыстСчФ_1735 = new ФайлДокументСведТребВыстСчФ_1735();
            demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв = new ВСчФ_1735Тип[sch];

            // Both totals get their Specified flag set to true, so XmlSerializer writes them even
            // when they are zero. When СвПокуп is null it stays null. Otherwise its Item is
            // rebuilt in the output namespace, because the TrnDs types cannot be assigned across.
            // A TrnDs.СвУчСдТипСведЮЛ becomes СвУчСдТипСведЮЛ with ИННЮЛ copied. Any other Item is
            // read as TrnDs.СвУчСдТипСведИП, so an Item of neither type, or a null one, throws
            // NullReferenceException.
            demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв = trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735.Select(
                ВыстСчФ_1735 => new ВСчФ_1735Тип
                {
                    ОКВ = ВыстСчФ_1735.ОКВ,
                    ДатаСчФ = ВыстСчФ_1735.ДатаСчФ,
                    НомСчФ = ВыстСчФ_1735.НомСчФ,
                    СтоимТовБНалВс = ВыстСчФ_1735.СтоимТовБНалВс,
                    СтоимТовБНалВсSpecified = true,
                    СтоимТовСНалВс = ВыстСчФ_1735.СтоимТовСНалВс,
                    СтоимТовСНалВсSpecified = true,
                    СвПокуп = ВыстСчФ_1735.СвПокуп == null ? null : new СвУчСдТип
                              {
                                  Item = ВыстСчФ_1735.СвПокуп.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                      (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (ВыстСчФ_1735.СвПокуп.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                      new СвУчСдТипСведИП { ИННФЛ = (ВыстСчФ_1735.СвПокуп.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                              }
                }).ToArray();
        }

        /// <summary>
        /// Fills ЖУчПолучСчФ from СведРазд11 in two passes. The first builds one СведСоотв entry
        /// per ЖУчПолучСчФСтр row. The second builds a СведРасх entry at the same index, taking its
        /// data from that СведСоотв entry.
        /// </summary>
        private void FillPart11(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // sch is the number of input rows, and it bounds the СведРасх loop below. A null
            // ЖУчПолучСчФСтр makes Count throw ArgumentNullException.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Count();

            // Each row copies НомерПор, the currency code and all invoice, correction and
            // adjustment numbers and dates as they are. КодВидОпер is converted element by element
            // with FromAttributeBase. The predicate passed to it compares an XmlEnumAttribute Name
            // with a string, under InvariantCulture. A null КодВидОпер makes Select throw.
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ = new ФайлДокументСведТребЖУчПолучСчФ();
            // СвПрод is read without a null check, so every row must have one. СвКомис may be
            // absent and then stays null. Both Items follow the same rule: СвУчСдТипСведЮЛ is kept
            // as such, and anything else is treated as СвУчСдТипСведИП. КодВидСд and СтоимТовСчФВс
            // are marked Specified, so they are always serialized.
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв = new ФайлДокументСведТребЖУчПолучСчФСоотвСтр[sch];

            // Translates КодВидСд between the two schemas' distinct enum types by member name.
            // Item1 to Item4 map to the member of the same name. Any other value, such as a number
            // cast to the enum that has no member, reaches the default and becomes Item1, so no
            // input value throws here.
            Func<TrnDs.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд, ЖУчПСтрТипКодВидСд> convertCodeFunc = (inputEn) =>
            {
                switch (inputEn)
                {
                    case TrnDs.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item1:
                        {
                            return ЖУчПСтрТипКодВидСд.Item1;
                        }
                    case TrnDs.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item2:
                        {
                            return ЖУчПСтрТипКодВидСд.Item2;
                        }
                    case TrnDs.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item3:
                        {
                            return ЖУчПСтрТипКодВидСд.Item3;
                        }
                    case TrnDs.ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Item4:
                        {
                            return ЖУчПСтрТипКодВидСд.Item4;
                        }
                    default:
                        {
                            return ЖУчПСтрТипКодВидСд.Item1;
                        }
                }
            };

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр.Select(ЖУчПолучСчФСтр => new ФайлДокументСведТребЖУчПолучСчФСоотвСтр
            {
                НомерПор = ЖУчПолучСчФСтр.НомерПор,
                ЖУчПСтр = new ЖУчПСтрТип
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
                    КодВидОпер = ЖУчПолучСчФСтр.КодВидОпер.Select(e => e.FromAttributeBase<ЖУчПСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    КодВидСд = convertCodeFunc.Invoke(ЖУчПолучСчФСтр.КодВидСд),
                    КодВидСдSpecified = true,
                    СвПрод = new СвУчСдТип
                    {
                        Item = ЖУчПолучСчФСтр.СвПрод.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (ЖУчПолучСчФСтр.СвПрод.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (ЖУчПолучСчФСтр.СвПрод.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                    СвКомис = ЖУчПолучСчФСтр.СвКомис == null ? null : new СвУчСдТип
                    {
                        Item = ЖУчПолучСчФСтр.СвКомис.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (ЖУчПолучСчФСтр.СвКомис.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (ЖУчПолучСчФСтр.СвКомис.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                    СтоимТовСчФВс = ЖУчПолучСчФСтр.СтоимТовСчФВс,
                    СтоимТовСчФВсSpecified = true
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх = new ФайлДокументСведТребЖУчПолучСчФРасхСтр[sch];
            // Builds one discrepancy entry per input row. It relies on СведСоотв having exactly
            // sch elements, which holds because it was projected from the same row collection.
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i] = new ФайлДокументСведТребЖУчПолучСчФРасхСтр();
                // НомерПор comes from СведСоотв[i], so both arrays line up by position. For
                // example, input rows numbered 4, 9 and 12 give СведРасх entries with НомерПор 4,
                // 9 and 12 at indexes 0, 1 and 2.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв[i].НомерПор;

                // Пояснен always gets ТипИнф Item1 and a ЖУчПСтрТип with none of its fields set.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Пояснен = new ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребЖУчПолучСчФРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Пояснен.ЖУчПСтр = new ЖУчПСтрТип();

                // Расхожд also uses ТипИнф Item1 and takes the ЖУчПСтр already built for
                // СведСоотв[i]. The row's data therefore appears again under the discrepancy
                // without a second copy from the input.
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Расхожд = new ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхождТипИнф.Item1;
                demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i].Расхожд.ЖУчПСтр = demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв[i].ЖУчПСтр;
            }
        }

        /// <summary>
        /// Same two-pass layout as FillPart11, but it reads СведРазд10.ЖУчВыстСчФСтр and writes
        /// ЖУчВыстСчФ with ЖУчВСтрТип rows.
        /// </summary>
        private void FillPart10(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // sch counts the input rows, and a null ЖУчВыстСчФСтр throws in Count. The СведСоотв
            // array built below keeps input order, and the loop later walks the same sch indexes.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Count();

            // Rows copy НомерПор and the invoice, correction and adjustment numbers and dates.
            // КодВидОпер goes through FromAttributeBase into ЖУчВСтрТипКодВидОпер. СвПокуп is
            // optional and stays null when absent. СвПосрДеят stays null when absent; otherwise
            // each entry becomes a ЖУчВСтрТипСвПосрДеят. That entry gets its own rebuilt СвПрод,
            // which is required, plus the seller invoice date, number, currency and total, with
            // the total marked Specified.
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ = new ФайлДокументСведТребЖУчВыстСчФ();
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв = new ФайлДокументСведТребЖУчВыстСчФСоотвСтр[sch];

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр.Select(ЖУчВыстСчФСтр => new ФайлДокументСведТребЖУчВыстСчФСоотвСтр
            {
                НомерПор = ЖУчВыстСчФСтр.НомерПор,
                ЖУчВСтр = new ЖУчВСтрТип
                {
                    НомСчФПрод = ЖУчВыстСчФСтр.НомСчФПрод,
                    ДатаСчФПрод = ЖУчВыстСчФСтр.ДатаСчФПрод,
                    НомИспрСчФ = ЖУчВыстСчФСтр.НомИспрСчФ,
                    ДатаИспрСчФ = ЖУчВыстСчФСтр.ДатаИспрСчФ,
                    НомКСчФПрод = ЖУчВыстСчФСтр.НомКСчФПрод,
                    ДатаКСчФПрод = ЖУчВыстСчФСтр.ДатаКСчФПрод,
                    НомИспрКСчФ = ЖУчВыстСчФСтр.НомИспрКСчФ,
                    ДатаИспрКСчФ = ЖУчВыстСчФСтр.ДатаИспрКСчФ,
                    КодВидОпер = ЖУчВыстСчФСтр.КодВидОпер.Select(e => e.FromAttributeBase<ЖУчВСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    СвПокуп = ЖУчВыстСчФСтр.СвПокуп == null ? null : new СвУчСдТип
                    {
                        Item = ЖУчВыстСчФСтр.СвПокуп.Item is TrnDs.СвУчСдТипСведЮЛ ?
                           (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                           new СвУчСдТипСведИП { ИННФЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                    СвПосрДеят = ЖУчВыстСчФСтр.СвПосрДеят == null ? null : ЖУчВыстСчФСтр.СвПосрДеят.Select(СвПосрДеят => new ЖУчВСтрТипСвПосрДеят
                    {
                        СвПрод = new СвУчСдТип
                        {
                            Item = СвПосрДеят.СвПрод.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                  (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (СвПосрДеят.СвПрод.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                  new СвУчСдТипСведИП { ИННФЛ = (СвПосрДеят.СвПрод.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                        },
                        ДатаСчФОтПрод = СвПосрДеят.ДатаСчФОтПрод,
                        НомСчФОтПрод = СвПосрДеят.НомСчФОтПрод,
                        ОКВ = СвПосрДеят.ОКВ,
                        СтоимТовСчФВс = СвПосрДеят.СтоимТовСчФВс,
                        СтоимТовСчФВсSpecified = true
                    }).ToArray(),
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх = new ФайлДокументСведТребЖУчВыстСчФРасхСтр[sch];
            // One СведРасх entry is built per row, paired with СведСоотв[i]. For example, with two
            // rows, indexes 0 and 1 each copy their own НомерПор and ЖУчВСтр.
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i] = new ФайлДокументСведТребЖУчВыстСчФРасхСтр();
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв[i].НомерПор;

                // Пояснен has ТипИнф Item1 and a ЖУчВСтрТип with no fields set.
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Пояснен = new ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребЖУчВыстСчФРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Пояснен.ЖУчВСтр = new ЖУчВСтрТип();

                // Расхожд has ТипИнф Item1 and carries the ЖУчВСтр built for the same index in
                // СведСоотв.
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Расхожд = new ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхождТипИнф.Item1;
                demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i].Расхожд.ЖУчВСтр = demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв[i].ЖУчВСтр;
            }
        }

        /// <summary>
        /// Fills КнигаПродДЛ from СведРазд91.КнПродДЛСтр. Each row becomes a КнПродСтрТип, and a
        /// СведРасх entry is added per index. It shares its row type and mapping with FillPart9.
        /// </summary>
        private void FillPart91(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // A null КнПродДЛСтр makes Count throw. sch is the row count that the СведРасх loop
            // walks.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Count();

            // The row mapping copies the invoice fields and the currency code. It marks
            // СтоимПродСФВ as Specified so it is always written, and converts КодВидОпер with
            // FromAttributeBase. ДокПдтвОпл entries are copied date and number each, and a null
            // list stays null. СвПокуп is an array here, with each element rebuilt by the
            // ЮЛ-or-else-ИП rule, and null stays null. СвПос is a single optional entry.
            demandAnswer.Документ.СведТреб.КнигаПродДЛ = new ФайлДокументСведТребКнигаПродДЛ();
            demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв = new ФайлДокументСведТребКнигаПродДЛСоотвСтр[sch];

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр.Select(КнПродДЛСтр => new ФайлДокументСведТребКнигаПродДЛСоотвСтр
            {
                НомерПор = КнПродДЛСтр.НомерПор,
                КнПродДЛСтр = new КнПродСтрТип
                {
                    НомСчФПрод = КнПродДЛСтр.НомСчФПрод,
                    ДатаСчФПрод = КнПродДЛСтр.ДатаСчФПрод,
                    НомИспрСчФ = КнПродДЛСтр.НомИспрСчФ,
                    ДатаИспрСчФ = КнПродДЛСтр.ДатаИспрСчФ,
                    НомКСчФПрод = КнПродДЛСтр.НомКСчФПрод,
                    ДатаКСчФПрод = КнПродДЛСтр.ДатаКСчФПрод,
                    НомИспрКСчФ = КнПродДЛСтр.НомИспрКСчФ,
                    ДатаИспрКСчФ = КнПродДЛСтр.ДатаИспрКСчФ,
                    ОКВ = КнПродДЛСтр.ОКВ,
                    СтоимПродСФВ = КнПродДЛСтр.СтоимПродСФВ,
                    СтоимПродСФВSpecified = true,
                    КодВидОпер = КнПродДЛСтр.КодВидОпер.Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    ДокПдтвОпл = КнПродДЛСтр.ДокПдтвОпл == null ? null : КнПродДЛСтр.ДокПдтвОпл.Select(ДокПдтвОпл => new ДокПдтвОплТип
                    {
                        ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
                        НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
                    }).ToArray(),
                    СвПокуп = КнПродДЛСтр.СвПокуп == null ? null : КнПродДЛСтр.СвПокуп.Select(СвПокуп =>
                        new СвУчСдТип
                        {
                            Item = СвПокуп.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                  (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (СвПокуп.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                  new СвУчСдТипСведИП { ИННФЛ = (СвПокуп.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                        }).ToArray(),
                    СвПос = КнПродДЛСтр.СвПос == null ? null : new СвУчСдТип
                    {
                        Item = КнПродДЛСтр.СвПос.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (КнПродДЛСтр.СвПос.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (КнПродДЛСтр.СвПос.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх = new ФайлДокументСведТребКнигаПродДЛРасхСтр[sch];
            // For each index, the entry copies НомерПор from СведСоотв[i]. It adds a Пояснен with
            // ТипИнф Item1 and an empty КнПродСтрТип. It adds a Расхожд with ТипИнф Item1 that
            // carries the КнПродДЛСтр of the same СведСоотв entry.
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i] = new ФайлДокументСведТребКнигаПродДЛРасхСтр();
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв[i].НомерПор;

                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Пояснен = new ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребКнигаПродДЛРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Пояснен.КнПродДЛСтр = new КнПродСтрТип();

                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Расхожд = new ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребКнигаПродДЛРасхСтрРасхождТипИнф.Item1;
                // Reusing the СведСоотв row keeps the discrepancy identical to the matched row
                // without mapping the input a second time.
                demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i].Расхожд.КнПродДЛСтр = demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв[i].КнПродДЛСтр;
            }
        }

        /// <summary>
        /// Fills КнигаПрод from СведРазд9.КнПродСтр with the same field mapping as FillPart91. It
        /// uses the same КнПродСтрТип row type and the same per-index СведРасх construction.
        /// </summary>
        private void FillPart9(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // A null КнПродСтр collection throws in Count. sch later bounds the СведРасх loop.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Count();

            // СвПокуп and ДокПдтвОпл are arrays that map element by element, and each stays null
            // when the input list is null. СвПос is optional. A present party whose Item is not
            // СвУчСдТипСведЮЛ is read as СвУчСдТипСведИП.
            demandAnswer.Документ.СведТреб.КнигаПрод = new ФайлДокументСведТребКнигаПрод();
            demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв = new ФайлДокументСведТребКнигаПродСоотвСтр[sch];

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр.Select(КнПродСтр => new ФайлДокументСведТребКнигаПродСоотвСтр
            {
                НомерПор = КнПродСтр.НомерПор,
                КнПродСтр = new КнПродСтрТип
                {
                    НомСчФПрод = КнПродСтр.НомСчФПрод,
                    ДатаСчФПрод = КнПродСтр.ДатаСчФПрод,
                    НомИспрСчФ = КнПродСтр.НомИспрСчФ,
                    ДатаИспрСчФ = КнПродСтр.ДатаИспрСчФ,
                    НомКСчФПрод = КнПродСтр.НомКСчФПрод,
                    ДатаКСчФПрод = КнПродСтр.ДатаКСчФПрод,
                    НомИспрКСчФ = КнПродСтр.НомИспрКСчФ,
                    ДатаИспрКСчФ = КнПродСтр.ДатаИспрКСчФ,
                    ОКВ = КнПродСтр.ОКВ,
                    СтоимПродСФВ = КнПродСтр.СтоимПродСФВ,
                    СтоимПродСФВSpecified = true,
                    КодВидОпер = КнПродСтр.КодВидОпер.Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    ДокПдтвОпл = КнПродСтр.ДокПдтвОпл == null ? null : КнПродСтр.ДокПдтвОпл.Select(ДокПдтвОпл => new ДокПдтвОплТип
                    {
                        ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
                        НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
                    }).ToArray(),
                    СвПокуп = КнПродСтр.СвПокуп == null ? null : КнПродСтр.СвПокуп.Select(СвПокуп =>
                        new СвУчСдТип
                        {
                            Item = СвПокуп.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                  (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (СвПокуп.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                  new СвУчСдТипСведИП { ИННФЛ = (СвПокуп.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                        }).ToArray(),
                    СвПос = КнПродСтр.СвПос == null ? null : new СвУчСдТип
                    {
                        Item = КнПродСтр.СвПос.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (КнПродСтр.СвПос.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (КнПродСтр.СвПос.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх = new ФайлДокументСведТребКнигаПродРасхСтр[sch];
            // СведРасх[i] is paired with СведСоотв[i], so НомерПор and КнПродСтр match by
            // position, just as in the other book sections.
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i] = new ФайлДокументСведТребКнигаПродРасхСтр();
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв[i].НомерПор;

                // Пояснен always gets ТипИнф Item1 and an empty КнПродСтрТип placeholder.
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Пояснен = new ФайлДокументСведТребКнигаПродРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребКнигаПродРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Пояснен.КнПродСтр = new КнПродСтрТип();

                // Расхожд gets ТипИнф Item1 and the КнПродСтр of the matching СведСоотв entry.
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Расхожд = new ФайлДокументСведТребКнигаПродРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребКнигаПродРасхСтрРасхождТипИнф.Item1;
                demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i].Расхожд.КнПродСтр = demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв[i].КнПродСтр;
            }
        }

        /// <summary>
        /// Fills КнигаПокупДЛ from СведРазд81.КнПокДЛСтр using КнПокСтрТип rows, followed by a
        /// per-index СведРасх array. It shares its mapping with FillPart8.
        /// </summary>
        private void FillPart81(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // A null КнПокДЛСтр throws in Count. sch is both the СведСоотв length and the loop
            // bound.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Count();

            // Besides the invoice fields and currency, each row copies НомТД and ДатаУчТов, and
            // marks СтоимПокупВ as Specified. The input's ДокПдтвУпл list becomes the output's
            // ДокПдтвОпл: ДатаДокПдтвУпл maps to ДатаДокПдтвОпл and НомДокПдтвУпл to
            // НомДокПдтвОпл. СвПрод is an array whose elements are rebuilt one by one, and null
            // stays null. СвПос is optional.
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ = new ФайлДокументСведТребКнигаПокупДЛ();
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв = new ФайлДокументСведТребКнигаПокупДЛСоотвСтр[sch];

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр.Select(КнПокДлСтр => new ФайлДокументСведТребКнигаПокупДЛСоотвСтр
            {
                НомерПор = КнПокДлСтр.НомерПор,
                КнПокДЛСтр = new КнПокСтрТип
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
                    ОКВ = КнПокДлСтр.ОКВ,
                    СтоимПокупВ = КнПокДлСтр.СтоимПокупВ,
                    СтоимПокупВSpecified = true,
                    ДатаУчТов = КнПокДлСтр.ДатаУчТов,
                    КодВидОпер = КнПокДлСтр.КодВидОпер.Select(e => e.FromAttributeBase<КнПокСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    ДокПдтвОпл = КнПокДлСтр.ДокПдтвУпл == null ? null : КнПокДлСтр.ДокПдтвУпл.Select(ДокПдтвУпл => new ДокПдтвОплТип
                    {
                        ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
                        НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
                    }).ToArray(),
                    СвПрод = КнПокДлСтр.СвПрод == null ? null : КнПокДлСтр.СвПрод.Select(СвПрод =>
                        new СвУчСдТип
                        {
                            Item = СвПрод.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                  (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (СвПрод.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                  new СвУчСдТипСведИП { ИННФЛ = (СвПрод.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                        }).ToArray(),
                    СвПос = КнПокДлСтр.СвПос == null ? null : new СвУчСдТип
                    {
                        Item = КнПокДлСтр.СвПос.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (КнПокДлСтр.СвПос.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (КнПокДлСтр.СвПос.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх = new ФайлДокументСведТребКнигаПокупДЛРасхСтр[sch];
            // For each index, the entry copies НомерПор. Пояснен gets ТипИнф Item1 and an empty
            // КнПокСтрТип. Расхожд gets ТипИнф Item1 and reuses the КнПокДЛСтр built for
            // СведСоотв[i].
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i] = new ФайлДокументСведТребКнигаПокупДЛРасхСтр();
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв[i].НомерПор;

                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Пояснен = new ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребКнигаПокупДЛРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Пояснен.КнПокДЛСтр = new КнПокСтрТип();

                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Расхожд = new ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхождТипИнф.Item1;
                demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i].Расхожд.КнПокДЛСтр = demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв[i].КнПокДЛСтр;
            }
        }

        /// <summary>
        /// Fills КнигаПокуп from СведРазд8.КнПокСтр with the same mapping as FillPart81, including
        /// the ДокПдтвУпл-to-ДокПдтвОпл renaming. It is declared static and uses no instance state.
        /// </summary>
        private static void FillPart8(TrnDs.Файл trNds, Файл demandAnswer)
        {
            // A null КнПокСтр makes Count throw ArgumentNullException. sch later bounds the
            // СведРасх loop.
            var sch = trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Count();

            // КодВидОпер, ДокПдтвУпл and СвПрод are each mapped element by element. Only
            // ДокПдтвУпл and СвПрод are checked for null first, so КодВидОпер must be present on
            // every row.
            demandAnswer.Документ.СведТреб.КнигаПокуп = new ФайлДокументСведТребКнигаПокуп();
            demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв = new ФайлДокументСведТребКнигаПокупСоотвСтр[sch];

            //заполняем информацию о соответствии
            demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв =
            trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр.Select(КнПокСтр => new ФайлДокументСведТребКнигаПокупСоотвСтр
            {
                НомерПор = КнПокСтр.НомерПор,
                КнПокСтр = new КнПокСтрТип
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
                    ОКВ = КнПокСтр.ОКВ,
                    СтоимПокупВ = КнПокСтр.СтоимПокупВ,
                    СтоимПокупВSpecified = true,
                    ДатаУчТов = КнПокСтр.ДатаУчТов,
                    КодВидОпер = КнПокСтр.КодВидОпер.Select(e => e.FromAttributeBase<КнПокСтрТипКодВидОпер,
         System.Xml.Serialization.XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s)).ToArray(),
                    ДокПдтвОпл = КнПокСтр.ДокПдтвУпл == null ? null : КнПокСтр.ДокПдтвУпл.Select(ДокПдтвУпл => new ДокПдтвОплТип
                    {
                        ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
                        НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
                    }).ToArray(),
                    СвПрод = КнПокСтр.СвПрод == null ? null : КнПокСтр.СвПрод.Select(СвПрод =>
                        new СвУчСдТип
                        {
                            Item = СвПрод.Item is TrnDs.СвУчСдТипСведЮЛ ?
                                  (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (СвПрод.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                                  new СвУчСдТипСведИП { ИННФЛ = (СвПрод.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                        }).ToArray(),
                    СвПос = КнПокСтр.СвПос == null ? null : new СвУчСдТип
                    {
                        Item = КнПокСтр.СвПос.Item is TrnDs.СвУчСдТипСведЮЛ ?
                               (object)new СвУчСдТипСведЮЛ { ИННЮЛ = (КнПокСтр.СвПос.Item as TrnDs.СвУчСдТипСведЮЛ).ИННЮЛ } :
                               new СвУчСдТипСведИП { ИННФЛ = (КнПокСтр.СвПос.Item as TrnDs.СвУчСдТипСведИП).ИННФЛ }
                    },
                }
            }).ToArray();

            //Заполняем информацию об инф расхождениях
            demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх = new ФайлДокументСведТребКнигаПокупРасхСтр[sch];
            // Builds the discrepancy list by index. For example, input rows numbered 1 and 3 give
            // СведРасх entries 1 and 3 at positions 0 and 1, each carrying its row's КнПокСтр.
            for (int i = 0; i < sch; i++)
            {
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i] = new ФайлДокументСведТребКнигаПокупРасхСтр();
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].НомерПор = demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв[i].НомерПор;

                // Пояснен always gets ТипИнф Item1 and a КнПокСтрТип with no fields set.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Пояснен = new ФайлДокументСведТребКнигаПокупРасхСтрПояснен();
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Пояснен.ТипИнф = ФайлДокументСведТребКнигаПокупРасхСтрПоясненТипИнф.Item1;
                //Непонятное место в схеме!
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Пояснен.КнПокСтр = new КнПокСтрТип();

                // Расхожд gets ТипИнф Item1 and the КнПокСтр of the matching СведСоотв entry.
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Расхожд = new ФайлДокументСведТребКнигаПокупРасхСтрРасхожд();
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Расхожд.ТипИнф = ФайлДокументСведТребКнигаПокупРасхСтрРасхождТипИнф.Item1;
                demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i].Расхожд.КнПокСтр = demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв[i].КнПокСтр;
            }
        }
    }
}
