/*
 * Converts a tax authority demand document into the response document, using the answer data
 * passed to the constructor. CoreTransform copies the header fields, then calls one Fill method
 * for each demand section that is present. Each numbered-section filler reads the user's rows for
 * that section from the answer data. It makes two passes: rows with the primary flag go to
 * СведСоотв, and rows with the specify flag go to СведРасх. Each row is matched to a demand row
 * and converted by a FillBookSales or FillInner helper into the response's row type. The
 * unmatched-sales filler checks sales book flags per invoice instead, and the control-ratio filler
 * echoes numbers only. The answer data lives in one field that is set at construction and cleared
 * at the end of CoreTransform.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Trnds = LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_TRNDS_1_888_00_05_04_01;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments
{
	using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OTTRNDS_1_887_00_05_02_01;

	/** <summary>Конвертер формы <see cref = "Trnds.Файл" /> в <see cref = "Файл" />.</summary> <inheritdoc cref="BaseXmlConversion{TSource,TTarget}" /> */
	public class Trnds504ToOttrnds502Conversion : BaseXmlConversion<Trnds.Файл, Файл>
	{
		/// <summary>
		/// Held per instance, so each converter reads only the data it was constructed with.
		/// CoreTransform clears it to null after each run, so a converter can transform only once
		/// without being constructed again.
		/// </summary>
		private IDataAnswerForInventory _dataAnswer;
			
		/** <summary>Инициализирует новый экземпляр <see cref = "Trnds504ToOttrnds502Conversion" />.</summary> <param name = "dataAnswer">The data answer.</param> */
		public Trnds504ToOttrnds502Conversion(IDataAnswerForInventory dataAnswer)
		{
			// The answer data is stored exactly as passed. Every numbered-section filler reads it
			// on entry. FillNoneProd reads it only while walking demand entries that carry invoice
			// lists, and FillKC never reads it.
			_dataAnswer = dataAnswer;
		}

		/// <summary>Core-метод преобразовывает данные выходной формы XML-файла ТРНДС 5.04 в выходную форму ТРНДС 5.02.</summary> <param name = "trNds">The data form.</param>
		protected override Файл CoreTransform(Trnds.Файл trNds)
		{
			// Only the program version, file id and document date are carried over from the
			// demand; each section of the answer below is built only when the demand has that
			// section.
			var response = new Файл
			{
				ВерсПрог = trNds.ВерсПрог,
				ИдФайл = trNds.ИдФайл,
				Документ = new ФайлДокумент
				{
					ДатаДок = trNds.Документ.ДатаДок,
					СведТреб = new ФайлДокументСведТреб(),
				}
			};
			
			// Each Fill method reads both the demand section and the matching section of the
			// user's answer data, so a section the demand lacks produces no element in the
			// response even when the user marked rows for it.
			if (trNds.Документ.ПрилТребНДС.СведРазд8.IsNotNull())
				FillPart8(trNds, response);
			
			// Each filler writes a different property of the response's СведТреб, and none reads
			// another's output. The order of these calls therefore does not change the result.
			if (trNds.Документ.ПрилТребНДС.СведРазд81.IsNotNull())
				 FillPart81(trNds,response);
			
			// ПрилТребНДС is read in every condition here without a null check of its own, so the
			// demand must carry it. Without it, the first condition throws NullReferenceException
			// before any section is filled.
			if (trNds.Документ.ПрилТребНДС.СведРазд9.IsNotNull())
				FillPart9(trNds, response);
			
			if (trNds.Документ.ПрилТребНДС.СведРазд91.IsNotNull())
				FillPart91(trNds, response);
			
			// Sections 8, 8.1, 9, 9.1, 10 and 11 all pair a user row with a demand row by serial
			// number and invoice number together. Section 12 pairs on the invoice number alone.
			if (trNds.Документ.ПрилТребНДС.СведРазд10.IsNotNull())
				FillPart10(trNds, response);
			
			if (trNds.Документ.ПрилТребНДС.СведРазд11.IsNotNull())
				FillPart11(trNds, response);
			
			if (trNds.Документ.ПрилТребНДС.СведРазд12.IsNotNull())
				FillPart12(trNds, response);
			
			// Unlike the numbered sections, the unmatched sales entries are not sized from counts
			// of flagged rows. Each demand invoice is looked up in the sales book on its own, so
			// the output follows the demand's order.
			if (trNds.Документ.ПрилТребНДС.НетКнигаПрод.IsNotNull())
				FillNoneProd(trNds, response);
			
			if (trNds.Документ.ПрилТребНДС.СведКС.IsNotNull())
				FillKC(trNds, response);
			
			// Clears this instance's answer data so it is not kept after this transform. Any later
			// CoreTransform on this instance finds it null and throws on the first section it
			// tries to fill.
			_dataAnswer = null;
			
			// A section whose demand part was absent leaves its СведТреб property null, so
			// XmlSerializer omits that element when the response is written.
			return response;
		}

		/// <summary>
		/// Control ratios are answered by number only: every ratio in the demand is echoed back
		/// without consulting the user's answer data.
		/// </summary>
		private void FillKC(Trnds.Файл trNds, Файл demandAnswer)
		{
			// Ratios keep the demand's order, and duplicates are kept too. СведКСОдин is
			// enumerated directly, so a present СведКС must carry that list. An empty list gives
			// an empty array.
			demandAnswer.Документ.СведТреб.СведКС =
				trNds.Документ.ПрилТребНДС.СведКС.СведКСОдин.Select
				(
					t => new ФайлДокументСведТребСведКС
					{ 
						НомКС = t.НомерКС
					}).ToArray();
		}

		/// <summary>
		/// Walks every demand entry and every invoice inside it. For each invoice the user's sales
		/// book is tested twice: once for the primary flag, which adds a confirmed record, and once
		/// for the specify flag, which adds a discrepancy record.
		/// </summary>
		private void FillNoneProd(Trnds.Файл trNds, Файл demandAnswer)
		{
			// The container is created before the entry list is checked. A present section with no
			// entries therefore still yields an empty НетКнигаПрод element.
			demandAnswer.Документ.СведТреб.НетКнигаПрод = new ФайлДокументСведТребНетКнигаПрод();

			// When the demand section has no unmatched entries, the response section stays an
			// empty element with both lists null rather than empty arrays.
			if (trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи.IsNotNull())
			{
				// Records are gathered in demand order: entry by entry, then invoice by invoice
				// within each entry.
				ICollection<ФайлДокументСведТребНетКнигаПродНеподтвЗаписи> demandAnswerUncId = new List<ФайлДокументСведТребНетКнигаПродНеподтвЗаписи>();
				ICollection<ФайлДокументСведТребНетКнигаПродСведРасх> demandAnswerSpecify = new List<ФайлДокументСведТребНетКнигаПродСведРасх>();

				foreach 
					(var uncId in trNds.Документ.ПрилТребНДС.НетКнигаПрод.НеподтвЗаписи)
				{
					// An entry whose invoice list is null adds nothing to either list, but the
					// other entries are still processed.
					if (uncId.СведСчФ.IsNotNull())
					{
						// Each invoice triggers a scan of the whole SalesBook for each flag. The
						// work grows with the number of demand invoices times the number of sales
						// book rows.
						foreach 
							(var svSF in uncId.СведСчФ)
						{
							// A seller invoice number counts as confirmed when any sales book row
							// with that number carries the primary flag; the counterparty and date
							// come from the demand entry, not from the user's row. The same number
							// listed under several demand entries is added once per entry.
							if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsPrimaryFlag))
							{
								// Example: an entry holds invoices 5 and 9, and the sales book has
								// row 5 with the primary flag and row 9 with the specify flag. The
								// result is one confirmed record for 5 and one discrepancy record
								// for 9, and both take the entry's counterparty.
								demandAnswerUncId.Add(
									new ФайлДокументСведТребНетКнигаПродНеподтвЗаписи
									{
										ДатаСчФПрод = svSF.ДатаСчФПрод,
										НомСчФПрод = svSF.НомСчФПрод,
										СвКонтрагент = uncId.IsNotNull() && uncId.СвКонтрагент.IsNotNull() && uncId.СвКонтрагент.Item.IsNotNull()
											? new СвУчСдТип
											{
												Item = uncId.СвКонтрагент.Item is ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг
													? (object)new СвУчСдТипСведЮЛ
													{
														// The counterparty is copied as a legal entity (tax
														// number and KPP) when the demand typed it so, and
														// otherwise cast as an individual with tax number
														// only.
														ИННЮЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг)uncId.СвКонтрагент.Item).ИННЮЛ,
														КПП = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг)uncId.СвКонтрагент.Item).КПП
													}
													: (object)new СвУчСдТипСведИП
													{
														ИННФЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг)uncId.СвКонтрагент.Item).ИННФЛ,
													}
											}
											: null
									});
							}
							// Checked independently of the confirmation test above, so one invoice
							// number can land in both the confirmed and the disputed lists when
							// the user's rows carry both flags.
							if (_dataAnswer.SalesBook.Any(a => a.NumberSFact == svSF.НомСчФПрод && a.IsSpecifyFlag))
							{
								// The discrepancy record holds only the demand's invoice date,
								// invoice number and counterparty, the last placed in СвПокуп. No
								// explanation part is built here, unlike the discrepancy rows of
								// the numbered sections.
								demandAnswerSpecify.Add(
									new ФайлДокументСведТребНетКнигаПродСведРасх
									{
										Расхожд = new ФайлДокументСведТребНетКнигаПродСведРасхРасхожд
										{
											НеКнПрСтр = new НеКнПрСтрТип
											{
												ДатаСчФПрод = svSF.ДатаСчФПрод,
												НомСчФПрод = svSF.НомСчФПрод,
												СвПокуп = uncId.IsNotNull() && uncId.СвКонтрагент.IsNotNull() && uncId.СвКонтрагент.Item.IsNotNull()
													? new СвУчСдТип
													{
														Item = uncId.СвКонтрагент.Item is ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг
															? (object)new СвУчСдТипСведЮЛ
															{
																ИННЮЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг)uncId.СвКонтрагент.Item).ИННЮЛ,
																КПП = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведЮЛ_Каг)uncId.СвКонтрагент.Item).КПП
															}
															: (object) new СвУчСдТипСведИП
															{
																ИННФЛ = ((ФайлДокументПрилТребНДСНетКнигаПродНеподтвЗаписиСвКонтрагентСведИП_Каг)uncId.СвКонтрагент.Item).ИННФЛ
															}
													}
													: null,
											}
										}
									});
							}
						}
					}
				}

				// Arrays are always assigned here, even if empty, so an entry list that matched
				// nothing yields empty arrays instead of null.
				demandAnswer.Документ.СведТреб.НетКнигаПрод.НеподтвЗаписи = demandAnswerUncId.ToArray();
				demandAnswer.Документ.СведТреб.НетКнигаПрод.СведРасх = demandAnswerSpecify.ToArray();
			}
		}
			
		/// <summary>
		/// Makes two passes over the user's section 12 rows. Primary-flagged rows fill СведСоотв
		/// with bare invoice records, without a serial number wrapper. Specify-flagged rows fill
		/// СведРасх with an explanation and discrepancy pair.
		/// </summary>
		private void FillPart12(Trnds.Файл trNds, Файл demandAnswer)
		{
			// Rows here are matched by invoice number only, unlike the books and journals, which
			// also match the serial number. If several demand rows share that number, only the
			// first is answered.
			var enumerablePrimary12 = _dataAnswer.Section12.Where(a => a.IsPrimaryFlag);
			// Count walks the filtered sequence once only to size the array; the foreach below
			// walks it again to fill the array.
			var countDA12 = enumerablePrimary12.Count();
			// The container is created before either count is checked. A present demand section
			// with no flagged user rows therefore gives an empty ВыстСчФ_1735 element with both
			// arrays null.
			demandAnswer.Документ.СведТреб.ВыстСчФ_1735 = new ФайлДокументСведТребВыстСчФ_1735();

			if (countDA12 > 0)
			{
				// The array is sized from the user's flagged rows, not from the demand. A flagged
				// row with no matching demand row leaves a null slot, because FirstOrDefault
				// returns null. Example: three confirmed rows, one unmatched, gives an array of
				// three with one null.
				demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв = new ВСчФ_1735Тип[countDA12];

				// i is the slot index. It advances for every flagged row, matched or not, so the
				// slots keep the order of the user's rows.
				var i = 0;
				foreach (var item in enumerablePrimary12)
				{
					// Enumerating the filtered query here runs the Where a second time after
					// Count, so the user's section must not change between the two passes or the
					// index can run past the array.
					demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735
							.Where(x => x.НомСчФ == item.NumberSFact)
							.Select(ВыстСчФ_1735 => FillInnerTypeSection12(ВыстСчФ_1735))
							.FirstOrDefault();

					i++;
				}
			}

			// A row may carry both flags and then appears in both the confirmed and the disputed
			// lists.
			var enumerableSpecify12 = _dataAnswer.Section12.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify12.Count();

			if (countDA_specify > 0)
			{
				// Example: user rows A (primary), B (primary and specify) and C (specify) give a
				// СведСоотв of length two holding A and B. СведРасх also has length two and holds
				// B and C.
				demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх = new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ[countDA_specify];

				var i = 0;

				foreach (var item in enumerableSpecify12)
				{
					// Пояснен gets an empty invoice record with ТипИнф 0, while Расхожд carries
					// the demand row converted by FillInnerTypeSection12. A specify-flagged row
					// without a demand match leaves its slot null.
					demandAnswer.Документ.СведТреб.ВыстСчФ_1735.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд12.ВыстСчФ_1735
							.Where(x => x.НомСчФ == item.NumberSFact)
							.Select(ВыстСчФ_1735 => new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФ
							 {
								 Пояснен = new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФПояснен
								 {
									 ВСчФ_1735 = new ВСчФ_1735Тип(),
									 ТипИнф = 0
								 },
								 Расхожд = new ФайлДокументСведТребВыстСчФ_1735СведРасхСчФРасхожд
								 {
									 ВСчФ_1735 = FillInnerTypeSection12(ВыстСчФ_1735),
									 ТипИнф = 0
								 }
							 })
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Both section 12 passes call this converter, so a confirmed record and the Расхожд part
		/// of a discrepancy hold the same data for one demand row.
		/// </summary>
		private ВСчФ_1735Тип FillInnerTypeSection12(ФайлДокументПрилТребНДССведРазд12ВыстСчФ_1735 ВыстСчФ_1735)
		{
			// Both Specified flags are set to true, so XmlSerializer writes the two totals even
			// when they hold their default value.
			var ВСчФ_1735 = new ВСчФ_1735Тип
			{
				ОКВ = ВыстСчФ_1735.ОКВ,
				ДатаСчФ = ВыстСчФ_1735.ДатаСчФ,
				НомСчФ = ВыстСчФ_1735.НомСчФ,
				СтоимТовБНалВс = ВыстСчФ_1735.СтоимТовБНалВс,
				СтоимТовБНалВсSpecified = true,
				СтоимТовСНалВс = ВыстСчФ_1735.СтоимТовСНалВс,
				СтоимТовСНалВсSpecified = true,
			};
			// The buyer is taken as a legal entity when typed so and otherwise as an individual.
			// Only the tax number is copied for a legal entity, with no KPP, unlike the unmatched
			// sales entries.
			ВСчФ_1735.СвПокуп = 
				ВыстСчФ_1735.СвПокуп.IsNotNull()
				? new СвУчСдТип
				{
					Item = ВыстСчФ_1735.СвПокуп.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (ВыстСчФ_1735.СвПокуп.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (ВыстСчФ_1735.СвПокуп.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			return ВСчФ_1735;
		}

		/// <summary>
		/// Follows the same two-pass pattern as section 12. Each result here is wrapped with the
		/// demand's serial number, and a match needs both the serial number (Number against
		/// НомерПор) and the invoice number to agree.
		/// </summary>
		private void FillPart11(Trnds.Файл trNds, Файл demandAnswer)
		{
			// Example: a user row with Number 4 and invoice 12 matches a demand row with НомерПор
			// 4 and invoice 12. A demand row 4 with invoice 13 does not match, and that slot stays
			// null.
			var enumerablePrimary11 = _dataAnswer.Section11.Where(x => x.IsPrimaryFlag);
			var countDA11 = enumerablePrimary11.Count();
			demandAnswer.Документ.СведТреб.ЖУчПолучСчФ = new ФайлДокументСведТребЖУчПолучСчФ();

			if (countDA11 > 0)
			{
				demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв = new ФайлДокументСведТребЖУчПолучСчФСоотвСтр[countDA11];

				var i = 0;
				foreach (var item in enumerablePrimary11)
				{
					// If several demand rows share the same serial and invoice numbers,
					// FirstOrDefault keeps the first in demand order and drops the rest.
					demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(ЖУчПолучСчФСтр => new ФайлДокументСведТребЖУчПолучСчФСоотвСтр()
							{
								НомерПор = ЖУчПолучСчФСтр.НомерПор,
								ЖУчПСтр = FillBookSalesFromPart11(ЖУчПолучСчФСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			// The specify pass uses the same match rule and converter as the confirmed pass. The
			// Расхожд part of a discrepancy row therefore holds what a confirmed row would hold
			// for the same demand row.
			var enumerableSpecify11 = _dataAnswer.Section11.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify11.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх = new ФайлДокументСведТребЖУчПолучСчФРасхСтр[countDA_specify];

				var i = 0;

				foreach (var item in enumerableSpecify11)
				{
					// Пояснен is left as an empty journal row with ТипИнф 0; only Расхожд is built
					// from the demand.
					demandAnswer.Документ.СведТреб.ЖУчПолучСчФ.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд11.ЖУчПолучСчФСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(ЖУчПолучСчФСтр => new ФайлДокументСведТребЖУчПолучСчФРасхСтр()
							{
								НомерПор = ЖУчПолучСчФСтр.НомерПор,
								Пояснен = new ФайлДокументСведТребЖУчПолучСчФРасхСтрПояснен
								{
									ЖУчПСтр = new ЖУчПСтрТип(),
									ТипИнф = 0
								},
								Расхожд = new ФайлДокументСведТребЖУчПолучСчФРасхСтрРасхожд
								{
									ТипИнф = 0,
									ЖУчПСтр = FillBookSalesFromPart11(ЖУчПолучСчФСтр)
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Converts a received-invoices journal row. Number and date fields, currency and total are
		/// copied. Operation codes and deal kind are translated to the response enums. The seller
		/// and the commission agent are each converted to the response's counterparty type.
		/// </summary>
		private ЖУчПСтрТип FillBookSalesFromPart11(ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтр ЖУчПолучСчФСтр)
		{
			// Maps the deal-kind code between the two generated enums by member name. Any value
			// not listed falls to the target enum's default rather than failing.
			Func<ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд, ЖУчПСтрТипКодВидСд> convertEnumFiveToFour = inputEn =>
				{
					switch (inputEn)
					{
						case ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.Реализация: return ЖУчПСтрТипКодВидСд.Реализация;
						case ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.РаботыИУслуги: return ЖУчПСтрТипКодВидСд.РаботыИУслуги;
						case ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.ИмущественныеПрава: return ЖУчПСтрТипКодВидСд.ИмущественныеПрава;
						case ФайлДокументПрилТребНДССведРазд11ЖУчПолучСчФСтрКодВидСд.РешениеСуда: return ЖУчПСтрТипКодВидСд.РешениеСуда;
					}

					return default(ЖУчПСтрТипКодВидСд);
				};

			// КодВидСдSpecified and СтоимТовСчФВсSpecified are set unconditionally. Both values
			// are written even when the deal kind fell to the enum default or the total is zero.
			// КодВидОпер is enumerated directly, so the demand row must carry that list.
			var ЖУчПСтр = new ЖУчПСтрТип
			{
				НомСчФПрод = ЖУчПолучСчФСтр.НомСчФПрод,
				ДатаСчФПрод = ЖУчПолучСчФСтр.ДатаСчФПрод,
				НомИспрСчФ = ЖУчПолучСчФСтр.НомИспрСчФ,
				ДатаИспрСчФ = ЖУчПолучСчФСтр.ДатаИспрСчФ,
				НомКСчФПрод = ЖУчПолучСчФСтр.НомКСчФПрод,
				ДатаКСчФПрод = ЖУчПолучСчФСтр.ДатаКСчФПрод,
				НомИспрКСчФ = ЖУчПолучСчФСтр.НомИспрКСчФ,
				ДатаИспрКСчФ = ЖУчПолучСчФСтр.ДатаИспрКСчФ,
				КодВидОпер = ЖУчПолучСчФСтр.КодВидОпер
					.Select(e => e.FromAttributeBase<ЖУчПСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
					.ToArray(),
				ОКВ = ЖУчПолучСчФСтр.ОКВ,
				КодВидСд = convertEnumFiveToFour(ЖУчПолучСчФСтр.КодВидСд),
				КодВидСдSpecified = true,
				СтоимТовСчФВс = ЖУчПолучСчФСтр.СтоимТовСчФВс,
				СтоимТовСчФВсSpecified = true
			};

			// The seller becomes either a legal-entity record with tax number only or an
			// individual record. A missing seller stays null.
			ЖУчПСтр.СвПрод = 
				ЖУчПолучСчФСтр.СвПрод.IsNotNull()
				? new СвУчСдТип
				{
					Item = ЖУчПолучСчФСтр.СвПрод.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (ЖУчПолучСчФСтр.СвПрод.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (ЖУчПолучСчФСтр.СвПрод.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			// The commission agent follows the same rule as the seller, and each is handled
			// whether or not the other is present.
			ЖУчПСтр.СвКомис =
				ЖУчПолучСчФСтр.СвКомис.IsNotNull()
				? new СвУчСдТип
				{
					Item = ЖУчПолучСчФСтр.СвКомис.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (ЖУчПолучСчФСтр.СвКомис.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (ЖУчПолучСчФСтр.СвКомис.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;

			return ЖУчПСтр;
		}

		/// <summary>
		/// Fills the issued-invoices journal using the same two passes and the same
		/// serial-plus-invoice match as section 11, and writes into ЖУчВыстСчФ.
		/// </summary>
		private void FillPart10(Trnds.Файл trNds, Файл demandAnswer)
		{
			var enumerablePrimary10 = _dataAnswer.Section10.Where(x => x.IsPrimaryFlag);
			var countDA10 = enumerablePrimary10.Count();
			demandAnswer.Документ.СведТреб.ЖУчВыстСчФ = new ФайлДокументСведТребЖУчВыстСчФ();

			if (countDA10 > 0)
			{
				demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв = new ФайлДокументСведТребЖУчВыстСчФСоотвСтр[countDA10];

				var i = 0;
				foreach (var item in enumerablePrimary10)
				{
					// Each confirmed slot wraps the converted journal row with the demand row's
					// serial number.
					demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(ЖУчВыстСчФСтр => new ФайлДокументСведТребЖУчВыстСчФСоотвСтр()
							{
								НомерПор = ЖУчВыстСчФСтр.НомерПор,
								ЖУчВСтр = FillBookSalesFromPart10(ЖУчВыстСчФСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			var enumerableSpecify10 = _dataAnswer.Section10.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify10.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх = new ФайлДокументСведТребЖУчВыстСчФРасхСтр[countDA_specify];

				var i = 0;
				foreach (var item in enumerableSpecify10)
				{
					demandAnswer.Документ.СведТреб.ЖУчВыстСчФ.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд10.ЖУчВыстСчФСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(ЖУчВыстСчФСтр => new ФайлДокументСведТребЖУчВыстСчФРасхСтр()
							{
								НомерПор = ЖУчВыстСчФСтр.НомерПор,
								Пояснен = new ФайлДокументСведТребЖУчВыстСчФРасхСтрПояснен
								{
									ЖУчВСтр = new ЖУчВСтрТип(),
									ТипИнф = 0
								},
								Расхожд = new ФайлДокументСведТребЖУчВыстСчФРасхСтрРасхожд
								{
									ЖУчВСтр = FillBookSalesFromPart10(ЖУчВыстСчФСтр),
									ТипИнф = 0
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Builds an issued-journal row. Unlike the received-journal row, no currency, deal kind or
		/// total is set on the row itself. Amounts appear only in the intermediary records built
		/// below.
		/// </summary>
		private ЖУчВСтрТип FillBookSalesFromPart10(ФайлДокументПрилТребНДССведРазд10ЖУчВыстСчФСтр ЖУчВыстСчФСтр)
		{
			var ЖУчВСтр = new ЖУчВСтрТип
			{
				НомСчФПрод = ЖУчВыстСчФСтр.НомСчФПрод,
				ДатаСчФПрод = ЖУчВыстСчФСтр.ДатаСчФПрод,
				НомИспрСчФ = ЖУчВыстСчФСтр.НомИспрСчФ,
				ДатаИспрСчФ = ЖУчВыстСчФСтр.ДатаИспрСчФ,
				НомКСчФПрод = ЖУчВыстСчФСтр.НомКСчФПрод,
				ДатаКСчФПрод = ЖУчВыстСчФСтр.ДатаКСчФПрод,
				НомИспрКСчФ = ЖУчВыстСчФСтр.НомИспрКСчФ,
				ДатаИспрКСчФ = ЖУчВыстСчФСтр.ДатаИспрКСчФ
			};
			// Each operation code goes to FromAttributeBase with the response enum as target and a
			// predicate comparing an XmlEnumAttribute's Name to a string. Codes keep their order,
			// and the demand row must carry the list.
			ЖУчВСтр.КодВидОпер = ЖУчВыстСчФСтр.КодВидОпер
				.Select(e => e.FromAttributeBase<ЖУчВСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
				.ToArray();
			// Here the buyer is one element, not a list as in the sales book rows, and a missing
			// buyer stays null.
			ЖУчВСтр.СвПокуп =
				ЖУчВыстСчФСтр.СвПокуп.IsNotNull()
				? new СвУчСдТип
				{
					Item = ЖУчВыстСчФСтр.СвПокуп.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (ЖУчВыстСчФСтр.СвПокуп.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			// Intermediary records are copied one for one. When a record has no seller, or its
			// seller is of neither known type, the seller element is still created but with a null
			// item.
			ЖУчВСтр.СвПосрДеят =
				ЖУчВыстСчФСтр.СвПосрДеят != null
				? ЖУчВыстСчФСтр.СвПосрДеят
				.Select(СвПосрДеят => new ЖУчВСтрТипСвПосрДеят
				{
					СвПрод = new СвУчСдТип
					{
						Item = СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is Trnds.СвУчСдТипСведЮЛ
							? (object)new СвУчСдТипСведЮЛ
							{
								ИННЮЛ = (СвПосрДеят.СвПрод.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
							}
							: СвПосрДеят.СвПрод.IsNotNull() && СвПосрДеят.СвПрод.Item is Trnds.СвУчСдТипСведИП
								? (object)new СвУчСдТипСведИП
								{
									ИННФЛ = (СвПосрДеят.СвПрод.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
								}
								: null
					},
					ДатаСчФОтПрод = СвПосрДеят.ДатаСчФОтПрод,
					НомСчФОтПрод = СвПосрДеят.НомСчФОтПрод,
					ОКВ = СвПосрДеят.ОКВ,
					СтоимТовСчФВс = СвПосрДеят.СтоимТовСчФВс,
					СтоимТовСчФВсSpecified = true,
				}).ToArray()
				: null;
			
			return ЖУчВСтр;
		}

		/// <summary>
		/// Fills the sales book additional sheets with the same two passes and the same
		/// serial-plus-invoice match, writing into КнигаПродДЛ. Rows use КнПродСтрТип, the row type
		/// section 9 also uses.
		/// </summary>
		private void FillPart91(Trnds.Файл trNds, Файл demandAnswer)
		{
			var enumerablePrimary91 = _dataAnswer.Section9_1.Where(x => x.IsPrimaryFlag);
			var countDA91 = enumerablePrimary91.Count();
			demandAnswer.Документ.СведТреб.КнигаПродДЛ = new ФайлДокументСведТребКнигаПродДЛ();

			if (countDA91 > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв = new ФайлДокументСведТребКнигаПродДЛСоотвСтр[countDA91];

				var i = 0;

				foreach (var item in enumerablePrimary91)
				{
					demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПродДЛСтр => new ФайлДокументСведТребКнигаПродДЛСоотвСтр()
							{
								НомерПор = КнПродДЛСтр.НомерПор,
								КнПродДЛСтр = FillBookSalesFromPart9_1(КнПродДЛСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			var enumerableSpecify91 = _dataAnswer.Section9_1.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify91.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх = new ФайлДокументСведТребКнигаПродДЛРасхСтр[countDA_specify];

				var i = 0;
				foreach (var item in enumerableSpecify91)
				{
					// Расхожд is assigned before Пояснен here. The serialized element order comes
					// from the response class, not from the order of assignments in the
					// initializer.
					demandAnswer.Документ.СведТреб.КнигаПродДЛ.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд91.КнПродДЛСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПродДЛСтр => new ФайлДокументСведТребКнигаПродДЛРасхСтр()
							{
								НомерПор = КнПродДЛСтр.НомерПор,
								Расхожд = new ФайлДокументСведТребКнигаПродДЛРасхСтрРасхожд
								{
									КнПродДЛСтр = FillBookSalesFromPart9_1(КнПродДЛСтр),
									ТипИнф = 0,
								},
								Пояснен = new ФайлДокументСведТребКнигаПродДЛРасхСтрПояснен
								{
									КнПродДЛСтр = new КнПродСтрТип(),
									ТипИнф = 0
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Maps a section 9.1 demand row field for field like FillBookSalesFromPart9. Numbers,
		/// dates, currency and sales total are copied, with the total's Specified flag set. Codes
		/// are translated, payment documents and buyers are converted as lists, and the
		/// intermediary as one element.
		/// </summary>
		private КнПродСтрТип FillBookSalesFromPart9_1(ФайлДокументПрилТребНДССведРазд91КнПродДЛСтр КнПродДЛСтр)
		{
			var КнПродДЛСтр_1 = new КнПродСтрТип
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
				СтоимПродСФВSpecified = true
			};

			КнПродДЛСтр_1.КодВидОпер = КнПродДЛСтр.КодВидОпер
				.Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
				.ToArray();
			// A null payment document list stays null, and an empty one becomes an empty array.
			// Only each document's date and number are carried over.
			КнПродДЛСтр_1.ДокПдтвОпл = 
				КнПродДЛСтр.ДокПдтвОпл != null
				? КнПродДЛСтр.ДокПдтвОпл
				.Select(ДокПдтвОпл => new ДокПдтвОплТип
				{
					ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
					НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
				})
					.ToArray()
				: null;
			// Buyers are a list in the sales book, so each is converted separately; a null list
			// stays null rather than becoming an empty array.
			КнПродДЛСтр_1.СвПокуп =
			   КнПродДЛСтр.СвПокуп != null
			   ? КнПродДЛСтр.СвПокуп.Select(СвПокуп =>
				   new СвУчСдТип
				   {
					   Item = СвПокуп.Item is Trnds.СвУчСдТипСведЮЛ
						   ? (object)new СвУчСдТипСведЮЛ
						   {
							   ИННЮЛ = (СвПокуп.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						   }
						   : (object)new СвУчСдТипСведИП
						   {
							   ИННФЛ = (СвПокуп.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						   }
				   })
				   .ToArray()
			   : null;
			
			// The intermediary is a single element, converted as a legal entity with tax number
			// only or as an individual. A missing intermediary stays null.
			КнПродДЛСтр_1.СвПос = 
				КнПродДЛСтр.СвПос.IsNotNull()
				? new СвУчСдТип
				{
					Item = КнПродДЛСтр.СвПос.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (КнПродДЛСтр.СвПос.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (КнПродДЛСтр.СвПос.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			return КнПродДЛСтр_1;
		}

		/// <summary>
		/// Fills the sales book: confirmed rows go to КнигаПрод.СведСоотв. Specify-flagged rows go
		/// to СведРасх, where Пояснен holds an empty КнПродСтрТип and Расхожд holds the converted
		/// demand row.
		/// </summary>
		private void FillPart9(Trnds.Файл trNds, Файл demandAnswer)
		{
			var enumerablePrimary9 = _dataAnswer.Section9.Where(x => x.IsPrimaryFlag);
			var countDA9 = enumerablePrimary9.Count();
			demandAnswer.Документ.СведТреб.КнигаПрод = new ФайлДокументСведТребКнигаПрод();

			if (countDA9 > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв = new ФайлДокументСведТребКнигаПродСоотвСтр[countDA9];

				var i = 0;

				foreach (var item in enumerablePrimary9)
				{
					demandAnswer.Документ.СведТреб.КнигаПрод.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПродСтр => new ФайлДокументСведТребКнигаПродСоотвСтр()
							{
								НомерПор = КнПродСтр.НомерПор,
								КнПродСтр = FillBookSalesFromPart9(КнПродСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			var enumerableSpecify9 = _dataAnswer.Section9.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify9.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх = new ФайлДокументСведТребКнигаПродРасхСтр[countDA_specify];

				var i = 0;
				foreach (var item in enumerableSpecify9)
				{
					demandAnswer.Документ.СведТреб.КнигаПрод.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд9.КнПродСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПродСтр => new ФайлДокументСведТребКнигаПродРасхСтр()
							{
								НомерПор = КнПродСтр.НомерПор,
								Пояснен = new ФайлДокументСведТребКнигаПродРасхСтрПояснен
								{
									КнПродСтр = new КнПродСтрТип(),
									ТипИнф = 0
								},
								Расхожд = new ФайлДокументСведТребКнигаПродРасхСтрРасхожд
								{
									ТипИнф = 0,
									КнПродСтр = FillBookSalesFromPart9(КнПродСтр)
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		private КнПродСтрТип FillBookSalesFromPart9(ФайлДокументПрилТребНДССведРазд9КнПродСтр КнПродСтр)
		{
			// СтоимПродСФВSpecified is set to true, so the sales total is written even when it is
			// zero. The remaining scalar fields are copied as they stand.
			var КнПродСтр9 = new КнПродСтрТип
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
				СтоимПродСФВSpecified = true
			};

			// Operation codes are translated one at a time into the response enum and keep the
			// demand's order.
			КнПродСтр9.КодВидОпер = КнПродСтр.КодВидОпер
				.Select(e => e.FromAttributeBase<КнПродСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
				.ToArray();

			КнПродСтр9.ДокПдтвОпл = 
				КнПродСтр.ДокПдтвОпл != null
				? КнПродСтр.ДокПдтвОпл
				.Select(ДокПдтвОпл => new ДокПдтвОплТип
				{
					ДатаДокПдтвОпл = ДокПдтвОпл.ДатаДокПдтвОпл,
					НомДокПдтвОпл = ДокПдтвОпл.НомДокПдтвОпл
				})
					.ToArray()
				: null;
			
			// Each buyer in the list is converted on its own, so a row with two buyers yields two
			// counterparty records in the same order.
			КнПродСтр9.СвПокуп = 
				КнПродСтр.СвПокуп != null
				? КнПродСтр.СвПокуп
				.Select(СвПокуп => new СвУчСдТип
				{
					Item = СвПокуп.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (СвПокуп.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (СвПокуп.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				})
					.ToArray()
				: null;
			
			КнПродСтр9.СвПос =
				КнПродСтр.СвПос.IsNotNull()
				? new СвУчСдТип
				{
					Item = КнПродСтр.СвПос.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (КнПродСтр.СвПос.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (КнПродСтр.СвПос.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			return КнПродСтр9;
		}
			
		/// <summary>
		/// Fills the purchase book additional sheets with the same two passes, writing into
		/// КнигаПокупДЛ. Rows use КнПокСтрТип, the row type section 8 also uses.
		/// </summary>
		private void FillPart81(Trnds.Файл trNds, Файл demandAnswer)
		{
			var enumerablePrimary81 = _dataAnswer.Section8_1.Where(x => x.IsPrimaryFlag);
			int countDA81 = enumerablePrimary81.Count();
			demandAnswer.Документ.СведТреб.КнигаПокупДЛ = new ФайлДокументСведТребКнигаПокупДЛ();

			if (countDA81 > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв = new ФайлДокументСведТребКнигаПокупДЛСоотвСтр[countDA81];

				var i = 0;

				foreach (var item in enumerablePrimary81)
				{
					demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПокДлСтр => new ФайлДокументСведТребКнигаПокупДЛСоотвСтр()
							{
								НомерПор = КнПокДлСтр.НомерПор,
								КнПокДЛСтр = FillBookSalesFromPart8_1(КнПокДлСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			var enumerableSpecify81 = _dataAnswer.Section8_1.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify81.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх = new ФайлДокументСведТребКнигаПокупДЛРасхСтр[countDA_specify];

				var i = 0;

				foreach (var item in enumerableSpecify81)
				{
					demandAnswer.Документ.СведТреб.КнигаПокупДЛ.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд81.КнПокДЛСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПокДлСтр => new ФайлДокументСведТребКнигаПокупДЛРасхСтр()
							{
								НомерПор = КнПокДлСтр.НомерПор,
								Пояснен = new ФайлДокументСведТребКнигаПокупДЛРасхСтрПояснен
								{
									КнПокДЛСтр = new КнПокСтрТип(),
									ТипИнф = 0
								},
								Расхожд = new ФайлДокументСведТребКнигаПокупДЛРасхСтрРасхожд
								{
									ТипИнф = 0,
									КнПокДЛСтр = FillBookSalesFromPart8_1(КнПокДлСтр),
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Maps a section 8.1 demand row the same way FillBookSalesFromPart8 maps a section 8 row.
		/// Payment documents are renamed, sellers form a list, and the intermediary is a single
		/// element.
		/// </summary>
		private КнПокСтрТип FillBookSalesFromPart8_1(ФайлДокументПрилТребНДССведРазд81КнПокДЛСтр КнПокДлСтр)
		{
			var КнПокДлСтр1 = new КнПокСтрТип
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
				ДатаУчТов = КнПокДлСтр.ДатаУчТов
			};
			КнПокДлСтр1.КодВидОпер = КнПокДлСтр.КодВидОпер
				.Select(e => e.FromAttributeBase<КнПокСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
				.ToArray();
			// The demand calls the payment documents ДокПдтвУпл while the response calls them
			// ДокПдтвОпл; the date and number are copied across under the new names.
			КнПокДлСтр1.ДокПдтвОпл = 
				КнПокДлСтр.ДокПдтвУпл != null
				? КнПокДлСтр.ДокПдтвУпл
				.Select(ДокПдтвУпл => new ДокПдтвОплТип
				{
					ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
					НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
				})
					.ToArray()
				: null;
			
			// Sellers are a list in the purchase book. Each seller is converted on its own, and a
			// null list stays null rather than becoming an empty array.
			КнПокДлСтр1.СвПрод = 
				КнПокДлСтр.СвПрод != null
				? КнПокДлСтр.СвПрод
				.Select(СвПрод => new СвУчСдТип
				{
					Item = СвПрод.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (СвПрод.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (СвПрод.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				})
					.ToArray()
				: null;
			
			КнПокДлСтр1.СвПос =
				КнПокДлСтр.СвПос.IsNotNull()
				? new СвУчСдТип
				{
					Item = КнПокДлСтр.СвПос.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (КнПокДлСтр.СвПос.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (КнПокДлСтр.СвПос.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			return КнПокДлСтр1;
		}

		/// <summary>
		/// Reaches the user's data through this instance's answer data field, like the other
		/// section fillers.
		/// </summary>
		private void FillPart8(Trnds.Файл trNds, Файл demandAnswer)
		{
			// Fills the purchase book: confirmed rows go to КнигаПокуп.СведСоотв and
			// specify-flagged rows to СведРасх. Both are matched on serial and invoice number.
			var enumerablePrimary8 = _dataAnswer.Section8.Where(x => x.IsPrimaryFlag);
			int countDA8 = enumerablePrimary8.Count();
			// The container is created even when the user flagged nothing, which leaves an empty
			// КнигаПокуп element with both arrays null.
			demandAnswer.Документ.СведТреб.КнигаПокуп = new ФайлДокументСведТребКнигаПокуп();

			if (countDA8 > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв = new ФайлДокументСведТребКнигаПокупСоотвСтр[countDA8];

				var i = 0;

				foreach (var item in enumerablePrimary8)
				{
					// Example: user rows with Number 1 and 2 are flagged primary, and only row 2
					// has a demand row with the same serial and invoice number. The array has two
					// slots, and the first one, for row 1, stays null.
					demandAnswer.Документ.СведТреб.КнигаПокуп.СведСоотв[i] =
						trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПокСтр => new ФайлДокументСведТребКнигаПокупСоотвСтр()
							{
								НомерПор = КнПокСтр.НомерПор,
								КнПокСтр = FillBookSalesFromPart8(КнПокСтр)
							})
							.FirstOrDefault();

					i++;
				}
			}

			var enumerableSpecify8 = _dataAnswer.Section8.Where(x => x.IsSpecifyFlag);
			var countDA_specify = enumerableSpecify8.Count();

			if (countDA_specify > 0)
			{
				demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх = new ФайлДокументСведТребКнигаПокупРасхСтр[countDA_specify];

				var i = 0;

				foreach (var item in enumerableSpecify8)
				{
					// Each discrepancy slot pairs an empty explanation row, ТипИнф 0, with the
					// demand row converted by FillBookSalesFromPart8.
					demandAnswer.Документ.СведТреб.КнигаПокуп.СведРасх[i] =
						trNds.Документ.ПрилТребНДС.СведРазд8.КнПокСтр
							.Where(x => x.НомерПор == item.Number && x.НомСчФПрод == item.NumberSFact)
							.Select(КнПокСтр => new ФайлДокументСведТребКнигаПокупРасхСтр()
							{
								НомерПор = КнПокСтр.НомерПор,
								Пояснен = new ФайлДокументСведТребКнигаПокупРасхСтрПояснен
								{
									КнПокСтр = new КнПокСтрТип(),
									ТипИнф = 0
								},
								Расхожд = new ФайлДокументСведТребКнигаПокупРасхСтрРасхожд
								{
									ТипИнф = 0,
									КнПокСтр = FillBookSalesFromPart8(КнПокСтр)
								}
							})
							.FirstOrDefault();

					i++;
				}
			}
		}

		/// <summary>
		/// Builds the purchase-book row of the response from a demand row. The customs declaration
		/// number, currency, cost and goods registration date are copied as they stand, and the
		/// seller list and intermediary are converted to the response schema's own types.
		/// </summary>
		private static КнПокСтрТип FillBookSalesFromPart8(ФайлДокументПрилТребНДССведРазд8КнПокСтр КнПокСтр)
		{
			// СтоимПокупВSpecified is set to true, so XmlSerializer writes the purchase cost even
			// when it is zero.
			var КнПокСтр8 = new КнПокСтрТип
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
				ДатаУчТов = КнПокСтр.ДатаУчТов
			};

			// Operation codes are translated one at a time into the response enum through
			// FromAttributeBase and keep their order. The demand row must carry the list, because
			// it is enumerated directly.
			КнПокСтр8.КодВидОпер = КнПокСтр.КодВидОпер
				.Select(e => e.FromAttributeBase<КнПокСтрТипКодВидОпер, XmlEnumAttribute>(StringComparison.InvariantCulture, a => a, (a, s) => a.Name == s))
				.ToArray();

			// Only the date and number of each payment document are carried over. A null list
			// stays null.
			КнПокСтр8.ДокПдтвОпл = 
				КнПокСтр.ДокПдтвУпл != null
				? КнПокСтр.ДокПдтвУпл
				.Select(ДокПдтвУпл => new ДокПдтвОплТип
				{
					ДатаДокПдтвОпл = ДокПдтвУпл.ДатаДокПдтвУпл,
					НомДокПдтвОпл = ДокПдтвУпл.НомДокПдтвУпл
				})
					.ToArray()
				: null;
			
			КнПокСтр8.СвПрод = 
				КнПокСтр.СвПрод != null
				? КнПокСтр.СвПрод
				.Select(СвПрод => new СвУчСдТип
				{
					Item = СвПрод.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (СвПрод.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (СвПрод.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				})
					.ToArray()
				: null;
			
			КнПокСтр8.СвПос = 
				КнПокСтр.СвПос.IsNotNull()
				? new СвУчСдТип
				{
					Item = КнПокСтр.СвПос.Item is Trnds.СвУчСдТипСведЮЛ
						? (object)new СвУчСдТипСведЮЛ
						{
							ИННЮЛ = (КнПокСтр.СвПос.Item as Trnds.СвУчСдТипСведЮЛ).ИННЮЛ
						}
						: (object)new СвУчСдТипСведИП
						{
							ИННФЛ = (КнПокСтр.СвПос.Item as Trnds.СвУчСдТипСведИП).ИННФЛ
						}
				}
				: null;
			
			return КнПокСтр8;
		}
	}
}
