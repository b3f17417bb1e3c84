/*
 * Checks one property-tax advance-payment declaration against a fixed series of controls numbered
 * 1.1 to 1.26 and returns a flat list of success, error, warning and not-executed results. Execute
 * takes the declaration from the environment and counts the lines in three per-row collections
 * across all rows of ИмущАв. It then walks those rows again once per check block, so results come
 * out grouped by check in numeric order and, within a block, in row and line order. Every amount
 * is read through GetDoubleFromString, which turns null or unparsable text into 0, so a malformed
 * value usually ends up as a zero-based result rather than an exception. All blocks share one
 * result list and run inside one try, and any exception replaces the whole list with a single
 * error entry.
 */
using System.Collections.Generic;
using LANBEREL.CameralCheckModel.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.Extensions;
using LANBEREL.CameralCheckModel.Entities.NO_IMUR_1_085_00_05_04_02;
using System;
using System.Globalization;
using System.Collections;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.ControlChecks.CheckObject.InCodeChecks.Implementation
{
	/// <summary>
	/// Keeps no fields. Every working value is a local of Execute, and the two parsing helpers at
	/// the end depend only on their argument.
	/// </summary>
	class NO_IMUR_1_085_00_05_04_02_check : BaseDeclarationCheck
	{
		/// <summary>
		/// Builds the result list one check block at a time, in this order: a counting prologue,
		/// check 1.1, the period-specific averages 1.2 to 1.7, the section-2 checks 1.8 to 1.17,
		/// and the section-3 checks 1.18 to 1.26. Most blocks add one result per line of the
		/// relevant collection and one not-executed result per row that has no such lines. The
		/// number of entries for a check therefore grows with rows and lines instead of being one
		/// per declaration.
		/// </summary>
		public override IEnumerable<ICameralCheckResult> Execute(IEnviroment env, IDocument document, IEnumerable<IDocument> relatedDocuments)
		{
			// The predicate accepts the first declaration the environment returns. The cast fails
			// if it is not of this form type.
			var declaration = (NO_IMUR_1_085_00_05_04_02)env.GetDeclaration(d => true).DeserializedRepresentation;
			// Every block and the catch handler share this list. Results are only appended, and
			// the Clear in the catch handler is the only removal.
			List<ICameralCheckResult> controlResults = new List<ICameralCheckResult>();
			
			// One try covers all checks, so an exception in a late block such as 1.22 also
			// discards the results already produced by 1.1 to 1.21.
			try
			{
				#region NO_IMUR_1_085_00_05_04_02
				// Every check block iterates this same row collection again. If it is null, the
				// first foreach below throws, and the catch handler takes over before any result
				// is recorded.
				var Docfil = declaration.Документ.ИмущАв;
				// Each of these three counters holds the total count over all rows whose
				// collection is non-null. The nested loops below also test each row's own
				// collection for null before iterating it.
				int CheckRasObDeAs = 0;
				foreach (var Row in Docfil)
				{
					if (Row.РасОбДеятРФ != null)
					{
						CheckRasObDeAs += Row.РасОбДеятРФ.Count;
					}
				}
				int CheckОбъектОблНал = 0;
				foreach (var Row in Docfil)
				{
					if (Row.ОбъектОблНал != null)
					{
						CheckОбъектОблНал += Row.ОбъектОблНал.Count;
					}
				}
				int CheckРасОБНедИО = 0;
				foreach (var Row in Docfil)
				{
					if (Row.РасОБНедИО != null)
					{
						CheckРасОБНедИО += Row.РасОБНедИО.Count;
					}
				}

				//переменные
				double НалПУ = 0; //р 1 Ст 030
				// Column 3 values read from the nodes ОстСтом0101 to ОстСтом0110. Checks 1.2, 1.3
				// and 1.4 fill the first four, seven or ten of them just before summing, so values
				// left from an earlier line are never read.
				double РасОбДеятСтКорнеч01 = 0; //р 2 гр 3 Ст 020
				double РасОбДеятСтКорнеч02 = 0; //р 2 гр 3 Ст 030
				double РасОбДеятСтКорнеч03 = 0; //р 2 гр 3 Ст 040
				double РасОбДеятСтКорнеч04 = 0; //р 2 гр 3 Ст 050
				double РасОбДеятСтКорнеч05 = 0; //р 2 гр 3 Ст 060
				double РасОбДеятСтКорнеч06 = 0; //р 2 гр 3 Ст 070
				double РасОбДеятСтКорнеч07 = 0; //р 2 гр 3 Ст 080
				double РасОбДеятСтКорнеч08 = 0; //р 2 гр 3 Ст 090
				double РасОбДеятСтКорнеч09 = 0; //р 2 гр 3 Ст 100
				double РасОбДеятСтКорнеч010 = 0; //р 2 гр 3 Ст 110

				// Column 4 counterparts, read from СтЛьгИмущ of the same nodes and filled the same
				// way by checks 1.5 to 1.7.
				double РасОбДеятЛьгОст01 = 0; //р 2 гр 4 Ст 020
				double РасОбДеятЛьгОст02 = 0; //р 2 гр 4 Ст 030
				double РасОбДеятЛьгОст03 = 0; //р 2 гр 4 Ст 040
				double РасОбДеятЛьгОст04 = 0; //р 2 гр 4 Ст 050
				double РасОбДеятЛьгОст05 = 0; //р 2 гр 4 Ст 060
				double РасОбДеятЛьгОст06 = 0; //р 2 гр 4 Ст 070
				double РасОбДеятЛьгОст07 = 0; //р 2 гр 4 Ст 080
				double РасОбДеятЛьгОст08 = 0; //р 2 гр 4 Ст 090
				double РасОбДеятЛьгОст09 = 0; //р 2 гр 4 Ст 100
				double РасОбДеятЛьгОст010 = 0; //р 2 гр 4 Ст 110

				// Section-2 scratch values shared across blocks. Each block reassigns the ones it
				// reads for the current line before using them, so no value passes from one check
				// into another.
				string РасОбДеятПадКод = string.Empty; //р 2 Ст 130
				double РасОбДеятСтИмущ = 0; //р 2 Ст 120
				double РасОбДеятСтИмуНеобл = 0; //р 2 Ст 140
				double РасОбДеятСумАвИсчисл = 0; //р 2 Ст 180
				double РасОбДеятСумЛгУмен = 0; //р 2 Ст 200
				string РасОбДеятЛгУмен = string.Empty; //р 2 Ст 190
				double РасОбДеятКжд = 0;
				double РасОбДеятСтДоли = 0;
				double РасОбДеятНалСтав = 0;
				string ДолСт = string.Empty;

				// Section-3 scratch values, reassigned per line in the same way by checks 1.1 and
				// 1.18 to 1.25.
				double РасОбНедСтКадастрНеобл = 0; //р 3 Ст 025
				double РасОбНедСтКадастр = 0; //р 3 Ст 020
				double РасОбНедСумАвИсчисл = 0; //р 3 Ст 090
				double РасОбНедНалСтав = 0; //р 3 Ст 070
				double РасОбНедДольСтроен = 0;
				double РасОбНедДольПравСоб = 0;
				double РасОбНедКоэфК = 0;
				string РасОбНедКодЛьжПнс = string.Empty;
				double РасОбНедСумЛгУмен = 0;
				string РасОбНедКодЛьжУмен = string.Empty;
				string РасОбНедНомКодПом = string.Empty;
				string РасОбНедНомКодЗдан = string.Empty;
				string РасОбНедНомКодНалЛьг = string.Empty;

				// Characters forbidden in cadastral numbers for checks 1.22 and 1.23. The set
				// includes both Latin and Cyrillic letters, so the match depends on the exact code
				// points in this literal.
				char[] РасОбНедСимвол = ",.;\\\"/!@#$%^&*()_+|-=[]{}`~<>?NnоОзЗ".ToCharArray();
				#endregion

				// Check 1.1 compares each row's declared payment with the net amounts of all its
				// section-2 and section-3 lines. It records exactly one 1.1 result per row.
				foreach (var Body in Docfil)
				{
					// Negative or unparsable payment amounts are treated as zero, and zero means
					// check 1.1 is reported as not applicable for that row.
					НалПУ = GetDoubleFromString(Body.НалПУ) > 0 ? GetDoubleFromString(Body.НалПУ) : 0;
					if (НалПУ != 0)
					{
						// value_1 collects the positive net amounts of the row's section-2 lines
						// and value_2 those of its section-3 lines. Both restart at 0 for each
						// row.
						double value_1 = 0;
						double value_2 = 0;
						// The declaration-wide counter skips the loop when no row has any
						// section-2 line. The per-row null test is still needed, because other
						// rows may have lines while this one has none.
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObs in Body.РасОбДеятРФ)
							{
								// РасчАванПл is dereferenced without a null test, so a section-2
								// line lacking that node throws and ends in the catch handler.
								РасОбДеятСумАвИсчисл = RasObs.РасчАванПл.СумАвИсчисл != null ? GetDoubleFromString(RasObs.РасчАванПл.СумАвИсчисл) : 0;
								РасОбДеятСумЛгУмен = RasObs.РасчАванПл.СумЛгУмен != null ? GetDoubleFromString(RasObs.РасчАванПл.СумЛгУмен) : 0;
								// A line contributes only when the computed advance exceeds the
								// reduction. A reduction larger than the computed amount adds
								// nothing rather than a negative value, for example 100 computed
								// and 150 reduced adds 0.
								if (РасОбДеятСумАвИсчисл > РасОбДеятСумЛгУмен) value_1 = value_1 + (РасОбДеятСумАвИсчисл - РасОбДеятСумЛгУмен);
							}
						}
						if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
						{
							foreach (var RasObsND in Body.РасОБНедИО)
							{
								// Section-3 lines carry their amounts directly on the line, with
								// no РасчАванПл node between.
								РасОбНедСумАвИсчисл = RasObsND.СумАвИсчисл != null ? GetDoubleFromString(RasObsND.СумАвИсчисл) : 0;
								РасОбНедСумЛгУмен = RasObsND.СумЛгУмен != null ? GetDoubleFromString(RasObsND.СумЛгУмен) : 0;
								if (РасОбНедСумАвИсчисл > РасОбНедСумЛгУмен) value_2 = value_2 + (РасОбНедСумАвИсчисл - РасОбНедСумЛгУмен);
							}
						}
						// Example: a payment of 5000, one section-2 line of 3000 computed and 500
						// reduced, and one section-3 line of 2600 computed give 5000 - (2500 +
						// 2600) = -100. That is outside the band, so the understated branch is
						// taken.
						double value = НалПУ - (value_1 + value_2);
						// The comparison tolerance is strictly under one hundredth, so 1000.00
						// against 1000.005 passes while a difference of 0.01 fails. The same band
						// is used by every arithmetic check below.
						if (value > -0.01 && value < 0.01)
						{
							// A payment within the band passes however the net amounts are split
							// between the two sections.
							AddSuccessResult(controlResults, "1.1", "р. 1 ст. 030 = (р. 2 ст. 180 - р. 2 ст. 200) + (р. 3 ст. 090 - р. 3 ст. 110)");
						}
						else if (НалПУ > value_1 + value_2)
						{
							// Reached when the payment exceeds the sum by at least 0.01. The else
							// branch below covers a shortfall of at least 0.01.
							AddErrorResult(controlResults, "1.1", "По соответствующим кодам октмо и КБК р. 1 ст. 030 > (р. 2 ст. 180 - р. 2 ст. 200) + (р. 3 ст. 090 - р. 3 ст. 110), завышена сумма авансового платежа по налогу");
						}
						else
						{
							AddErrorResult(controlResults, "1.1", "По соответствующим кодам октмо и КБК р. 1 ст. 030 < (р. 2 ст. 180 - р. 2 ст. 200) + (р. 3 ст. 090 - р. 3 ст. 110), занижена сумма авансового платежа по налогу");
						}
					}
					else
					{
						// A row whose payment is zero, negative or unparsable records not-executed
						// for 1.1, even if its lines have nonzero amounts.
						AddNotExecuteResult(controlResults, "1.1");
					}
				}
				#region Ифы для 1.2 - 1.26

				#region (1.2-1.7)
				//1.2-1.7
				//1-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item1Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_1)
				{
					// Runs only for the periods Item1Кв and ИнНал_1. There is no else branch here,
					// unlike checks 1.3 and 1.4, so in any other period the list holds no 1.2
					// entry at all.
					foreach (var Body in Docfil)
					{
						// Both the declaration-wide count and the row's own collection must be
						// present. Otherwise the row gets one not-executed 1.2 entry.
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								// A line whose column 120 value is absent, zero or unparsable is
								// reported as not executed instead of being compared with the
								// average.
								РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
								if (РасОбДеятСтИмущ != 0)
								{
									// Each month's sub-object is dereferenced directly, so a
									// missing month node throws and triggers the catch-all.
									РасОбДеятСтКорнеч01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтОстОН);
									РасОбДеятСтКорнеч02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтОстОН);
									РасОбДеятСтКорнеч03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтОстОН);
									РасОбДеятСтКорнеч04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтОстОН);
									// value_1 is the sum of the four ОстСтом values. Any of them
									// that fails to parse counts as 0 and lowers the average.
									double value_1 = РасОбДеятСтКорнеч01 + РасОбДеятСтКорнеч02 + РасОбДеятСтКорнеч03 + РасОбДеятСтКорнеч04;
									// The quarter average is rounded to whole units with midpoint
									// away from zero. For example, values summing to 10 give 10/4
									// = 2.5, which rounds to 3, so a declared 2 fails and 3
									// passes.
									double value_2 = Math.Round(value_1 / 4, MidpointRounding.AwayFromZero);
									// The declared value is compared with the rounded average, not
									// the raw quotient. A declared 2.5 against a sum of 10 fails
									// even though 10 / 4 is exactly 2.5, because the average
									// rounds to 3.
									double value = РасОбДеятСтИмущ - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.2", "Т.Л.=21,51 и р. 2 ст. 120 = ( р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 ) / 4");
									}
									else
									{
										// Picks the overstated message when the declared value is
										// above the rounded average, and the understated one
										// otherwise.
										if (РасОбДеятСтИмущ > value_2)
										{
											AddErrorResult(controlResults, "1.2", "р. 2 ст. 120 > ( р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 ) : 4, завышена средняя стоимость имущества за отчетный период (квартал)");
										}
										else
										{
											AddErrorResult(controlResults, "1.2", "р. 2 ст. 120 < ( р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 ) : 4, занижена средняя стоимость имущества за отчетный период (квартал)");
										}
									}

								}
								else
								{
									// Not-executed is recorded per line here, while the outer else
									// records it once per row without section-2 lines.
									AddNotExecuteResult(controlResults, "1.2");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.2");
						}
					}
				}
				//2-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item2Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_2)
				{
					// Same comparison as 1.2, for the periods Item2Кв and ИнНал_2, over the first
					// seven nodes divided by 7.
					foreach (var Body in Docfil)
					{
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
								if (РасОбДеятСтИмущ != 0)
								{
									РасОбДеятСтКорнеч01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтОстОН);
									РасОбДеятСтКорнеч02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтОстОН);
									РасОбДеятСтКорнеч03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтОстОН);
									РасОбДеятСтКорнеч04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтОстОН);
									РасОбДеятСтКорнеч05 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0105.СтОстОН);
									РасОбДеятСтКорнеч06 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0106.СтОстОН);
									РасОбДеятСтКорнеч07 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0107.СтОстОН);
									double value_1 = РасОбДеятСтКорнеч01 + РасОбДеятСтКорнеч02 + РасОбДеятСтКорнеч03 + РасОбДеятСтКорнеч04 + РасОбДеятСтКорнеч05 + РасОбДеятСтКорнеч06 + РасОбДеятСтКорнеч07;
									// Seven month-start values are used for the half-year period.
									// For example, a sum of 7035 gives 7035/7 = 1005.
									double value_2 = Math.Round(value_1 / 7, MidpointRounding.AwayFromZero);
									double value = РасОбДеятСтИмущ - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.3", "Т.Л.=17,47 и р. 2 ст. 120 = ( р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080 ) / 7");
									}
									else
									{
										if (РасОбДеятСтИмущ > value_2)
										{
											AddErrorResult(controlResults, "1.3", "р. 2 ст. 120 > (р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080) : 7, то завышена средняя стоимость имущества за отчетный период (полугодие)");
										}
										else
										{
											AddErrorResult(controlResults, "1.3", "р. 2 ст. 120 < (р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080) : 7, то занижена средняя стоимость имущества за отчетный период (полугодие)");
										}
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.3");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.3");
						}
					}
				}
				else
				{
					// In other periods one 1.3 not-executed entry is added for the whole
					// declaration, not one per row.
					AddNotExecuteResult(controlResults, "1.3");
				}
				//3-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item3Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_3)
				{
					// Same comparison for the periods Item3Кв and ИнНал_3, over ten nodes divided
					// by 10.
					foreach (var Body in Docfil)
					{
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
								if (РасОбДеятСтИмущ != 0)
								{
									РасОбДеятСтКорнеч01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтОстОН);
									РасОбДеятСтКорнеч02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтОстОН);
									РасОбДеятСтКорнеч03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтОстОН);
									РасОбДеятСтКорнеч04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтОстОН);
									РасОбДеятСтКорнеч05 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0105.СтОстОН);
									РасОбДеятСтКорнеч06 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0106.СтОстОН);
									РасОбДеятСтКорнеч07 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0107.СтОстОН);
									РасОбДеятСтКорнеч08 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0108.СтОстОН);
									РасОбДеятСтКорнеч09 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0109.СтОстОН);
									РасОбДеятСтКорнеч010 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0110.СтОстОН);
									double value_1 = РасОбДеятСтКорнеч01 + РасОбДеятСтКорнеч02 + РасОбДеятСтКорнеч03 + РасОбДеятСтКорнеч04 + РасОбДеятСтКорнеч05 + РасОбДеятСтКорнеч06 + РасОбДеятСтКорнеч07 + РасОбДеятСтКорнеч08 + РасОбДеятСтКорнеч09 + РасОбДеятСтКорнеч010;
									// Ten month-start values are used for nine months. For
									// example, a sum of 12345 gives 1234.5, which rounds to 1235.
									double value_2 = Math.Round(value_1 / 10, MidpointRounding.AwayFromZero);
									double value = РасОбДеятСтИмущ - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.4", "Т.Л.=18,48 и р. 2 ст. 120 = ( р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080 + р. 2 гр. 3 ст. 090 + р. 2 гр. 3 ст. 100 + р. 2 гр. 3 ст. 110 ) / 10");
									}
									else
									{
										if (РасОбДеятСтИмущ > value_2)
										{
											AddErrorResult(controlResults, "1.4", "р. 2 ст. 120 > (р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080 + р. 2 гр. 3 ст. 090 + р. 2 гр. 3 ст. 100 + р. 2 гр. 3 ст. 110) / 10, завышена средняя стоимость имущества за отчетный период (9 месяцев)");
										}
										else
										{
											AddErrorResult(controlResults, "1.4", "р. 2 ст. 120 < (р. 2 гр. 3 ст. 020 + р. 2 гр. 3 ст. 030 + р. 2 гр. 3 ст. 040 + р. 2 гр. 3 ст. 050 + р. 2 гр. 3 ст. 060 + р. 2 гр. 3 ст. 070 + р. 2 гр. 3 ст. 080 + р. 2 гр. 3 ст. 090 + р. 2 гр. 3 ст. 100 + р. 2 гр. 3 ст. 110) / 10, занижена средняя стоимость имущества за отчетный период (9 месяцев)");
										}
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.4");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.4");
						}
					}
				}
				else
				{
					// As with 1.3, a single not-executed entry stands for the whole declaration
					// when the period differs.
					AddNotExecuteResult(controlResults, "1.4");
				}
				//1-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item1Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_1)
				{
					// Check 1.5 repeats the 1.2 averaging for column 140 against the СтЛьгИмущ
					// values. Like 1.2, it adds nothing in periods other than Item1Кв and ИнНал_1.
					foreach (var Body in Docfil)
					{
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								// The gate here is the non-taxable value. A line with a nonzero
								// column 120 but a zero column 140 gets not-executed for 1.5.
								РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
								if (РасОбДеятСтИмуНеобл != 0)
								{
									РасОбДеятЛьгОст01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтЛьгИмущ);
									РасОбДеятЛьгОст02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтЛьгИмущ);
									РасОбДеятЛьгОст03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтЛьгИмущ);
									РасОбДеятЛьгОст04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтЛьгИмущ);
									double value_1 = РасОбДеятЛьгОст01 + РасОбДеятЛьгОст02 + РасОбДеятЛьгОст03 + РасОбДеятЛьгОст04;
									// Example: values 100, 0, 0 and 0 sum to 100 and give exactly
									// 25. A declared 25 passes, while 24.99 fails because the
									// difference is not strictly under 0.01.
									double value_2 = Math.Round(value_1 / 4, MidpointRounding.AwayFromZero);
									double value = РасОбДеятСтИмуНеобл - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.5", "Т.Л.=21,51 и р. 2 ст. 140 = ( р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 ) / 4");
									}
									else
									{
										if (РасОбДеятСтИмуНеобл > value_2)
										{
											AddErrorResult(controlResults, "1.5", "р. 2 ст. 140 > (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050) : 4, завышена средняя стоимость необлагаемого налогом имущества за отчетный период (квартал)");
										}
										else
										{
											AddErrorResult(controlResults, "1.5", "р. 2 ст. 140 < (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050) : 4, занижена средняя стоимость необлагаемого налогом имущества за отчетный период (квартал)");
										}
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.5");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.5");
						}
					}
				}
				//2-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item2Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_2)
				{
					// Check 1.6 is the half-year variant over seven СтЛьгИмущ values.
					foreach (var Body in Docfil)
					{
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
								if (РасОбДеятСтИмуНеобл != 0)
								{
									РасОбДеятЛьгОст01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтЛьгИмущ);
									РасОбДеятЛьгОст02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтЛьгИмущ);
									РасОбДеятЛьгОст03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтЛьгИмущ);
									РасОбДеятЛьгОст04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтЛьгИмущ);
									РасОбДеятЛьгОст05 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0105.СтЛьгИмущ);
									РасОбДеятЛьгОст06 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0106.СтЛьгИмущ);
									РасОбДеятЛьгОст07 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0107.СтЛьгИмущ);
									double value_1 = РасОбДеятЛьгОст01 + РасОбДеятЛьгОст02 + РасОбДеятЛьгОст03 + РасОбДеятЛьгОст04 + РасОбДеятЛьгОст05 + РасОбДеятЛьгОст06 + РасОбДеятЛьгОст07;
									// Example: seven values summing to 701 give 100.14…, which
									// rounds to 100.
									double value_2 = Math.Round(value_1 / 7, MidpointRounding.AwayFromZero);
									double value = РасОбДеятСтИмуНеобл - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.6", "Т.Л.=17,47 и р. 2 ст. 140 = ( р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080 ) / 7");
									}
									else
									{
										if (РасОбДеятСтИмуНеобл > value_2)
										{
											AddErrorResult(controlResults, "1.6", "р. 2 ст. 140 > (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080) / 7, завышена средняя стоимость необлагаемого налогом имущества за отчетный период (полугодие)");
										}
										else
										{
											AddErrorResult(controlResults, "1.6", "р. 2 ст. 140 < (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080) / 7, занижена средняя стоимость необлагаемого налогом имущества за отчетный период (полугодие)");
										}
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.6");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.6");
						}
					}
				}
				else
				{
					AddNotExecuteResult(controlResults, "1.6");
				}
				//3-й квартал
				if (declaration.Документ.Период == ФайлДокументПериод.Item3Кв || declaration.Документ.Период == ФайлДокументПериод.ИнНал_3)
				{
					// Check 1.7 is the nine-month variant over ten СтЛьгИмущ values.
					foreach (var Body in Docfil)
					{
						if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
						{
							foreach (var RasObsND in Body.РасОбДеятРФ)
							{
								РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
								if (РасОбДеятСтИмуНеобл != 0)
								{
									РасОбДеятЛьгОст01 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0101.СтЛьгИмущ);
									РасОбДеятЛьгОст02 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0102.СтЛьгИмущ);
									РасОбДеятЛьгОст03 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0103.СтЛьгИмущ);
									РасОбДеятЛьгОст04 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0104.СтЛьгИмущ);
									РасОбДеятЛьгОст05 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0105.СтЛьгИмущ);
									РасОбДеятЛьгОст06 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0106.СтЛьгИмущ);
									РасОбДеятЛьгОст07 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0107.СтЛьгИмущ);
									РасОбДеятЛьгОст08 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0108.СтЛьгИмущ);
									РасОбДеятЛьгОст09 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0109.СтЛьгИмущ);
									РасОбДеятЛьгОст010 = GetDoubleFromString(RasObsND.ДанРасСтПер.ОстСтом0110.СтЛьгИмущ);

									double value_1 = РасОбДеятЛьгОст01 + РасОбДеятЛьгОст02 + РасОбДеятЛьгОст03 + РасОбДеятЛьгОст04 + РасОбДеятЛьгОст05 + РасОбДеятЛьгОст06 + РасОбДеятЛьгОст07 + РасОбДеятЛьгОст08 + РасОбДеятЛьгОст09 + РасОбДеятЛьгОст010;
									// Example: a sum of 1005 gives 100.5, which rounds away from
									// zero to 101.
									double value_2 = Math.Round(value_1 / 10, MidpointRounding.AwayFromZero);
									double value = РасОбДеятСтИмуНеобл - value_2;
									if (value > -0.01 && value < 0.01)
									{
										AddSuccessResult(controlResults, "1.7", "Т.Л.= 18, 48 и р. 2 ст. 140 = ( р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080 + р. 2 гр. 4 ст. 090 + р. 2 гр. 4 ст. 100 + р. 2 гр. 4 ст. 110 ) / 10");
									}
									else
									{
										if (РасОбДеятСтИмуНеобл > value_2)
										{
											AddErrorResult(controlResults, "1.7", "р. 2 ст. 140 > (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080 + р. 2 гр. 4 ст. 090 + р. 2 гр. 4 ст. 100 + р. 2 гр. 4 ст. 110) / 10, завышена средняя стоимость необлагаемого налогом имущества за отчетный период (9 месяцев)");
										}
										else
										{
											AddErrorResult(controlResults, "1.7", "р. 2 ст. 140 < (р. 2 гр. 4 ст. 020 + р. 2 гр. 4 ст. 030 + р. 2 гр. 4 ст. 040 + р. 2 гр. 4 ст. 050 + р. 2 гр. 4 ст. 060 + р. 2 гр. 4 ст. 070 + р. 2 гр. 4 ст. 080 + р. 2 гр. 4 ст. 090 + р. 2 гр. 4 ст. 100 + р. 2 гр. 4 ст. 110) / 10, занижена средняя стоимость необлагаемого налогом имущества за отчетный период (9 месяцев)");
										}
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.7");
								}
							}
						}
						else
						{
							AddNotExecuteResult(controlResults, "1.7");
						}
					}
				}
				else
				{
					AddNotExecuteResult(controlResults, "1.7");
				}
				#endregion

				// Compares the benefit code at column 130 with the non-taxable value at column 140
				// for every section-2 line.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							// A null code becomes empty. The test below also treats
							// whitespace-only codes as absent.
							РасОбДеятПадКод = RasObsND.РасчАванПл.КодНалЛьг != null ? RasObsND.РасчАванПл.КодНалЛьг : string.Empty;
							РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
							// Checks 1.8 and 1.13 share one result code here. The else branch
							// below records only "1.8" when the row has no section-2 lines.
							if (string.IsNullOrWhiteSpace(РасОбДеятПадКод))
							{
								AddNotExecuteResult(controlResults, "1.8, 1.13");
							}
							else if (РасОбДеятСтИмуНеобл != 0)
							{
								// A filled code with a nonzero non-taxable value passes. The sign
								// of that value is not examined.
								AddSuccessResult(controlResults, "1.8, 1.13", "р. 2. ст. 130 ≠ 0 и р. 2. ст. 140 ≠ 0");
							}
							else
							{
								AddWarningResult(controlResults, "1.8, 1.13", "р. 2. ст. 130 ≠ 0 и р. 2. ст. 140 = 0, возможно неправомерное применение льготы по налогу");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.8");
					}
				}

				#region 1.9
				// Check 1.9 covers the ВидИмущ values Item01, Item03, Item04, Item05, Item08 and
				// Item10. Every other kind records not-executed, so each section-2 line yields
				// exactly one 1.9 entry.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							switch (RasObsND.ВидИмущ)
							{
								case ВидИмущ.Item01:
								case ВидИмущ.Item03:
								case ВидИмущ.Item05:
								case ВидИмущ.Item08:
								case ВидИмущ.Item10:
								case ВидИмущ.Item04:
									{
										РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
										РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
										// The rate is cast to double here. Checks 1.10 and 1.11
										// assign it without a cast, so it must stay implicitly
										// convertible.
										РасОбДеятНалСтав = (double)RasObsND.РасчАванПл.НалСтав;
										// The expected amount here applies neither a share nor a
										// coefficient, unlike 1.10 and 1.11.
										РасОбДеятСумАвИсчисл = RasObsND.РасчАванПл.СумАвИсчисл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СумАвИсчисл) : 0;
										// Annual rate in percent, quartered. For example,
										// (1,000,000 - 200,000) × 2.2 / 100 / 4 = 4400.
										double value_1 = Math.Round((РасОбДеятСтИмущ - РасОбДеятСтИмуНеобл) * РасОбДеятНалСтав / 100 / 4, MidpointRounding.AwayFromZero);
										double value = РасОбДеятСумАвИсчисл - value_1;
										if (value > -0.01 && value < 0.01)
										{
											AddSuccessResult(controlResults, "1.9", "Код вида имущества = '01' или '03' или '05' или '08' или '10' или '04' и р. 2 ст. 180 = ( р. 2 ст. 120 - р. 2 ст. 140 ) x р. 2 ст. 170 / 100 / 4");
										}
										else if (РасОбДеятСумАвИсчисл > value_1)
										{
											AddErrorResult(controlResults, "1.9", "р. 2 ст. 180 > 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 170 / 100, завышена сумма авансового платежа");
										}
										else
										{
											AddErrorResult(controlResults, "1.9", "р. 2 ст. 180 < 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 170 / 100, занижена сумма авансового платежа");
										}
									}
									break;
								default:
									// Kinds outside the six listed are recorded as not executed
									// for this line, not skipped.
									AddNotExecuteResult(controlResults, "1.9");
									break;
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.9");
					}
				}
				#endregion

				#region 1.10
				// Check 1.10 applies only to ВидИмущ.Item02 and multiplies in the ownership share
				// parsed from ДолСт.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							switch (RasObsND.ВидИмущ)
							{
								case ВидИмущ.Item02:
									{
										РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
										РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
										// A missing share string defaults to "1", giving a
										// multiplier of 1.
										ДолСт = RasObsND.РасчАванПл.ДолСт != null ? RasObsND.РасчАванПл.ДолСт : "1";
										// IndexOf returns -1 when there is no slash and 0 when the
										// text starts with one. Both cases fail the test below.
										int indexNumber = ДолСт.IndexOf('/');
										// The share is a fraction written as "n/d". For example,
										// "1/3" gives 0.333…. The value "0/5", a zero denominator,
										// a text without '/', or a leading '/' all fall back to a
										// share of 1.
										if (indexNumber > 0)
										{
											// position is parsed from the text before the first
											// slash.
											double position = GetDoubleFromString(ДолСт.Substring(0, indexNumber));
											// The denominator is everything after the first slash.
											// A part that does not parse, as in "x/2" or "1/2/3",
											// reads as 0 and also leads to a share of 1. Example:
											// "1/2" gives 1 and 2, so the share is 0.5.
											double denominator = GetDoubleFromString(ДолСт.Substring((indexNumber + 1), (ДолСт.Length - indexNumber - 1)));
											if (position == 0 || denominator == 0)
											{
												РасОбДеятСтДоли = 1;
											}
											else
											{
												РасОбДеятСтДоли = position / denominator;
											}
										}
										else
										{
											РасОбДеятСтДоли = 1;
										}
										// НалСтав is taken as a number directly rather than parsed
										// from text, so it never goes through the 0 fallback that
										// string fields get.
										РасОбДеятНалСтав = RasObsND.РасчАванПл.НалСтав;
										РасОбДеятСумАвИсчисл = RasObsND.РасчАванПл.СумАвИсчисл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СумАвИсчисл) : 0;
										// For example, 900,000 × 2 × 0.5 / 100 / 4 = 2250.
										double Result_1 = Math.Round((РасОбДеятСтИмущ - РасОбДеятСтИмуНеобл) * РасОбДеятНалСтав * РасОбДеятСтДоли / 100 / 4, MidpointRounding.AwayFromZero);
										double Result = РасОбДеятСумАвИсчисл - Result_1;
										if (Result > -0.01 && Result < 0.01)
										{
											AddSuccessResult(controlResults, "1.10", "Код вида имущества = '02', то р. 2 ст. 180 = (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 150 x р. 2 ст. 170 / 100 / 4");
										}
										else if (РасОбДеятСумАвИсчисл > Result_1)
										{
											AddErrorResult(controlResults, "1.10", "р. 2 ст. 180 > 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 150 x р. 2 ст. 170 / 100, завышена сумма авансового платежа");
										}
										else
										{
											AddErrorResult(controlResults, "1.10", "р. 2 ст. 180 < 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 150 x р. 2 ст. 170 / 100, занижена сумма авансового платежа");
										}
									}
									break;
								default:
									AddNotExecuteResult(controlResults, "1.10");
									break;
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.10");
					}
				}
				#endregion

				#region 1.11
				// Check 1.11 applies only to ВидИмущ.Item06 and multiplies in the coefficient Кжд
				// instead of a share.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							switch (RasObsND.ВидИмущ)
							{
								case ВидИмущ.Item06:
									{
										РасОбДеятСтИмущ = RasObsND.РасчАванПл.СтИмущ != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущ) : 0;
										РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
										РасОбДеятНалСтав = RasObsND.РасчАванПл.НалСтав;
										// A coefficient at or below 0 is replaced by 1, so any
										// positive value changes the expected amount.
										РасОбДеятКжд = (double)RasObsND.РасчАванПл.Кжд > 0 ? (double)RasObsND.РасчАванПл.Кжд : 1;
										РасОбДеятСумАвИсчисл = RasObsND.РасчАванПл.СумАвИсчисл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СумАвИсчисл) : 0;
										// Example: (500,000 - 0) × 2 × 1.5 / 100 / 4 = 3750. A
										// coefficient of 0 would be treated as 1 and give 2500.
										double Result_1 = Math.Round((РасОбДеятСтИмущ - РасОбДеятСтИмуНеобл) * РасОбДеятНалСтав * РасОбДеятКжд / 100 / 4, MidpointRounding.AwayFromZero);
										double Result = РасОбДеятСумАвИсчисл - Result_1;
										if (Result > -0.01 && Result < 0.01)
										{
											AddSuccessResult(controlResults, "1.11", "Код вида имущества = '02', то р. 2 ст. 180 = (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 175 x р. 2 ст. 170 / 100 / 4");
										}
										else if (РасОбДеятСумАвИсчисл > Result_1)
										{
											AddErrorResult(controlResults, "1.11", "р. 2 ст. 180 > 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 175 x р. 2 ст. 170 / 100, завышена сумма авансового платежа");
										}
										else
										{
											AddErrorResult(controlResults, "1.11", "р. 2 ст. 180 < 1/4 (р. 2 ст. 120 - р. 2 ст. 140) x р. 2 ст. 175 x р. 2 ст. 170 / 100, занижена сумма авансового платежа");
										}
									}
									break;
								default:
									AddNotExecuteResult(controlResults, "1.11");
									break;
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.11");
					}
				}
				#endregion

				#region 1.12
				// Check 1.12: a reduction code at column 190 beginning with 2012500 requires a
				// nonzero reduction amount at column 200.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							// A null code becomes empty, fails the length test and gives
							// not-executed.
							РасОбДеятЛгУмен = RasObsND.РасчАванПл.КодЛгУмен != null ? RasObsND.РасчАванПл.КодЛгУмен : string.Empty;
							РасОбДеятСумЛгУмен = RasObsND.РасчАванПл.СумЛгУмен != null ? GetDoubleFromString(RasObsND.РасчАванПл.СумЛгУмен) : 0;
							// Only a 20-character code whose first seven characters equal
							// "2012500" triggers the check. Any other length is not applicable,
							// even if the prefix matches.
							if (РасОбДеятЛгУмен.Length == 20)
							{
								// Taking seven characters cannot overrun, because the length is
								// already known to be 20.
								if (РасОбДеятЛгУмен.Substring(0, 7) == "2012500")
								{
									if (РасОбДеятСумЛгУмен != 0)
									{
										AddSuccessResult(controlResults, "1.12", "р. 2. ст. 190 = '2012500', р. 2. ст. 200 ≠ 0");
									}
									else
									{
										// An unparsable amount reads as 0 and therefore lands here
										// as an error.
										AddErrorResult(controlResults, "1.12", "р. 2. ст. 200 = 0, завышена сумма авансового платежа");
									}
								}
								else
								{
									AddNotExecuteResult(controlResults, "1.12");
								}
							}
							else
							{
								// Example: a bare 7-character "2012500" records not-executed here,
								// because only the 20-character form is examined.
								AddNotExecuteResult(controlResults, "1.12");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.12");
					}
				}
				#endregion

				#region 1.13,1.14
				// This block records only 1.14 entries. 1.13 appears only in the combined "1.8,
				// 1.13" entries written earlier.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							РасОбДеятПадКод = RasObsND.РасчАванПл.КодНалЛьг != null ? RasObsND.РасчАванПл.КодНалЛьг : string.Empty;
							РасОбДеятСтИмуНеобл = RasObsND.РасчАванПл.СтИмущНеобл != null ? GetDoubleFromString(RasObsND.РасчАванПл.СтИмущНеобл) : 0;
							// The test order is the reverse of the 1.8 block: here the non-taxable
							// value is the gate, and the code is what must be present.
							if (РасОбДеятСтИмуНеобл == 0)
							{
								AddNotExecuteResult(controlResults, "1.14");
							}
							else if (!string.IsNullOrWhiteSpace(РасОбДеятПадКод))
							{
								AddSuccessResult(controlResults, "1.14", "р. 2. ст. 130 ≠ 0 и р. 2. ст. 140 ≠ 0");
							}
							else
							{
								AddWarningResult(controlResults, "1.14", "р. 2. ст. 140 ≠ 0, р. 2. ст. 130 = 0, возможно неправомерное применение льгот");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.14");
					}
				}
				#endregion

				#region 1.15
				// Check 1.15 only looks at whether КодЛгПНС is present. Its content is never
				// examined.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							int value_1;
							// Any non-null code, including an empty string, counts as filled and
							// produces a warning.
							if (RasObsND.РасчАванПл.КодЛгПНС == null)
							{
								value_1 = 0;
							}
							else
							{
								value_1 = 1;
							}
							// A present code produces a warning, never an error.
							if (value_1 == 0)
							{
								AddSuccessResult(controlResults, "1.15", "р. 2. ст. 160 = 0, ошибки нет");
							}
							else
							{
								AddWarningResult(controlResults, "1.15", "р. 2. ст. 160 ≠ 0, возможно неправомерное применение льгот");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.15");
					}
				}
				#endregion

				#region 1.16
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							// The code is cut to its first seven characters before parsing, so a
							// code shorter than seven characters throws and aborts the whole run.
							// A null code maps to 0 and passes, while an unparsable prefix yields
							// null, which is not equal to 0 and so produces a warning.
							int? value_1 = RasObsND.РасчАванПл.КодЛгУмен != null ? GetIntFromString(RasObsND.РасчАванПл.КодЛгУмен.Substring(0, 7)) : 0;
							// The comparison is between int? and int, so a null value_1 compares
							// unequal. Example: a code starting with "0000000" parses to 0 and
							// passes, while one starting with "2012500" parses to 2012500 and
							// warns.
							int value_2 = 0;
							if (value_1 == value_2)
							{
								AddSuccessResult(controlResults, "1.16", "р. 2. ст. 190 = 0, ошибки нет");
							}
							else
							{
								AddWarningResult(controlResults, "1.16", "р. 2. ст. 190 ≠ 0, возможно неправомерное применение льгот");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.16");
					}
				}
				#endregion

				#region 1.17
				// Check 1.17 warns on any nonzero reduction amount at column 200, positive or
				// negative. An unparsable amount reads as 0 and passes.
				foreach (var Body in Docfil)
				{
					if (CheckRasObDeAs > 0 && Body.РасОбДеятРФ != null)
					{
						foreach (var RasObsND in Body.РасОбДеятРФ)
						{
							РасОбДеятСумЛгУмен = RasObsND.РасчАванПл.СумЛгУмен != null ? GetDoubleFromString(RasObsND.РасчАванПл.СумЛгУмен) : 0;
							if (РасОбДеятСумЛгУмен == 0)
							{
								AddSuccessResult(controlResults, "1.17", "р. 2. ст. 200 = 0, ошибки нет");
							}
							else
							{
								AddWarningResult(controlResults, "1.17", "р. 2. ст. 200 ≠ 0, возможно неправомерное применение льгот");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.17");
					}
				}
				#endregion

				#region 1.18-1.20
				// Checks 1.18 to 1.20 recompute the section-3 advance for each line with one
				// formula that multiplies in every optional factor, and write three results per
				// line.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							// Missing cadastral values read as 0. With both at 0 the expected
							// amount stays 0.
							РасОбНедСтКадастр = RasObsND.СтКадастр != null ? GetDoubleFromString(RasObsND.СтКадастр) : 0;
							РасОбНедСтКадастрНеобл = RasObsND.СтКадастрНеобл != null ? GetDoubleFromString(RasObsND.СтКадастрНеобл) : 0;
							// The ownership share, building share and coefficient are each
							// replaced by 1 unless they are positive. Fractional shares such as
							// 0.5 are therefore applied in the expected amount.
							РасОбНедДольПравСоб = GetDoubleFromString(RasObsND.ДоляПравСоб) > 0 ? GetDoubleFromString(RasObsND.ДоляПравСоб) : 1;
							// Example: an ownership share of 0.5, building share 1, coefficient 1
							// and rate 1.5 on 2,000,000 give 2,000,000 × 0.5 × 1.5 / 400 = 3750.
							РасОбНедДольСтроен = GetDoubleFromString(RasObsND.ДолСт) > 0 ? GetDoubleFromString(RasObsND.ДолСт) : 1;
							// The rate is read directly with no fallback to 1, so a rate of 0
							// gives an expected amount of 0.
							РасОбНедНалСтав = RasObsND.НалСтав;
							РасОбНедКоэфК = GetDoubleFromString(RasObsND.КоэфК) > 0 ? GetDoubleFromString(RasObsND.КоэфК) : 1;
							РасОбНедСумАвИсчисл = RasObsND.СумАвИсчисл != null ? GetDoubleFromString(RasObsND.СумАвИсчисл) : 0;
							double result_1 = 0;
							// When the non-taxable value is at least the cadastral value, the
							// expected advance is 0, so a declared amount near 0 passes.
							if ((РасОбНедСтКадастр - РасОбНедСтКадастрНеобл) > 0)
							{
								// /400 equals /100/4. For example, 2,000,000 × 1 × 1 × 1 × 1.5 /
								// 400 = 7500.
								result_1 = Math.Round((РасОбНедСтКадастр - РасОбНедСтКадастрНеобл) * РасОбНедДольПравСоб * РасОбНедДольСтроен * РасОбНедКоэфК * РасОбНедНалСтав / 400, MidpointRounding.AwayFromZero);
							}
							double Result = РасОбНедСумАвИсчисл - result_1;
							if (Result > -0.01 && Result < 0.01)
							{
								// Checks 1.18, 1.19 and 1.20 always receive the same verdict,
								// because one combined formula covers all three.
								AddSuccessResult(controlResults, "1.18", "(р. 3 стр.020 - р. 3 стр.025) > 0, р. 3 cтр.090 = (р. 3 стр.020 - р. 3 стр.025 ) х р. 3 стр.050 х р. 3 стр.070 / 100 / 4");
								AddSuccessResult(controlResults, "1.19", "(р. 3 стр.020 - р. 3 стр.025) > 0, р. 3 cтр.090 = (р. 3 стр.020 - р. 3 стр.025 ) х р. 3 стр.050 х р. 3 стр.080 х р. 3 стр.070 / 100 / 4");
								AddSuccessResult(controlResults, "1.20", "(р. 3 стр.020 - р. 3 стр.025) > 0, р. 3 cтр.090 = (р. 3 стр.020 - р. 3 стр.025 ) х р. 3 стр.030 х р. 3 стр.050 х р. 3 стр.070 / 100 / 4");
							}
							else if (РасОбНедСумАвИсчисл > result_1)
							{
								// The three error entries differ only in their message text. All
								// three follow the same comparison.
								AddErrorResult(controlResults, "1.18", "р. 3 ст. 090 > 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 070 / 100, завышена сумма авансового платежа");
								AddErrorResult(controlResults, "1.19", "р. 3 ст. 090 > 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 070 x р. 3. ст. 080 / 100, завышена сумма авансового платежа");
								AddErrorResult(controlResults, "1.20", "р. 3 ст. 090 > 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 030 x р. 3 ст. 070 / 100, завышена сумма авансового платежа");
							}
							else
							{
								AddErrorResult(controlResults, "1.18", "р. 3 ст. 090 < 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 070 / 100, занижена сумма авансового платежа");
								AddErrorResult(controlResults, "1.19", "р. 3 ст. 090 < 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 070 x р. 3. ст. 080 / 100, занижена сумма авансового платежа");
								AddErrorResult(controlResults, "1.20", "р. 3 ст. 090 < 1/4 (р. 3 ст. 020 - р. 3 ст. 025) x р. 3 ст. 050 x р. 3 ст. 030 x р. 3 ст. 070 / 100, занижена сумма авансового платежа");
							}
						}
					}
					else
					{
						// A row without section-3 lines records three not-executed entries, one
						// per check.
						AddNotExecuteResult(controlResults, "1.18");
						AddNotExecuteResult(controlResults, "1.19");
						AddNotExecuteResult(controlResults, "1.20");
					}
				}
				#endregion

				#region 1.21

				// Check 1.21 is the section-3 counterpart of 1.12: a reduction code at column 100
				// beginning with 2012500 requires a nonzero amount at column 110.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							// IsNullEmpty is the project's extension. A null or empty code becomes
							// the empty string, so the length tests below never fail on null.
							РасОбНедКодЛьжУмен = !RasObsND.КодЛгУмен.IsNullEmpty() ? RasObsND.КодЛгУмен : string.Empty;
							РасОбНедСумЛгУмен = RasObsND.СумЛгУмен != null ? GetDoubleFromString(RasObsND.СумЛгУмен) : 0;
							// The && operators evaluate Substring only after the length test has
							// passed, so shorter codes never throw here.
							if ((РасОбНедКодЛьжУмен.Length == 20) && (РасОбНедКодЛьжУмен.Substring(0, 7) == "2012500") && РасОбНедСумЛгУмен != 0)
							{
								AddSuccessResult(controlResults, "1.21", "р. 3. ст. 100 = '2012500', то р. 3. ст. 110 ≠ 0");
							}
							else if ((РасОбНедКодЛьжУмен.Length == 20) && (РасОбНедКодЛьжУмен.Substring(0, 7) == "2012500") && РасОбНедСумЛгУмен == 0)
							{
								AddErrorResult(controlResults, "1.21", "р. 3. ст. 110 = 0, завышена сумма авансового платежа");
							}
							else
							{
								// Codes of any other length or prefix, including empty ones,
								// record not-executed.
								AddNotExecuteResult(controlResults, "1.21");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.21");
					}
				}
				#endregion

				#region 1.22

				// Check 1.22 validates the cadastral number at column 014 in stages: presence,
				// length 14 to 100, forbidden characters, then layout. Only the first failing
				// stage reports, and all three error branches carry the same message.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							// Null and empty both become the empty string, which the next test
							// reports as not executed.
							РасОбНедНомКодЗдан = !RasObsND.НомКадЗдан.IsNullEmpty() ? RasObsND.НомКадЗдан : string.Empty;
							if (РасОбНедНомКодЗдан.IsNullEmpty())
							{
								AddNotExecuteResult(controlResults, "1.22");
							}
							else if (!RasObsND.НомКадЗдан.IsNullEmpty() && (РасОбНедНомКодЗдан.Length < 14 || РасОбНедНомКодЗдан.Length > 100))
							{
								// A length under 14 is rejected before the layout test. This also
								// keeps the later Substring calls, which start as far as index 14,
								// inside the string.
								AddErrorResult(controlResults, "1.22", "р. 3 ст. 014 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else if (РасОбНедНомКодЗдан.IndexOfAny(РасОбНедСимвол) >= 0)
							{
								// Any single character from РасОбНедСимвол anywhere in the text
								// triggers this error.
								AddErrorResult(controlResults, "1.22", "р. 3 ст. 014 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else if ((РасОбНедНомКодЗдан.IndexOf(":") != 2) || (РасОбНедНомКодЗдан.Substring(3, (РасОбНедНомКодЗдан.Length - 3)).IndexOf(":") != 2) || ((РасОбНедНомКодЗдан.Substring(6, (РасОбНедНомКодЗдан.Length - 6)).IndexOf(":") != 6) || !(GetDoubleFromString(РасОбНедНомКодЗдан.Substring(13, (РасОбНедНомКодЗдан.Length - 13))) > 0)) && ((РасОбНедНомКодЗдан.Substring(6, (РасОбНедНомКодЗдан.Length - 6)).IndexOf(":") != 7) || !(GetDoubleFromString(РасОбНедНомКодЗдан.Substring(14, (РасОбНедНомКодЗдан.Length - 14))) > 0)))
							{
								// Reached when the layout test fails. The first ':' must be at
								// index 2 and the next at index 5. The third must be at index 12
								// or 13, with the text after it parsing to a number above 0.
								// Example: "12:34:123456:7" has colons at 2, 5 and 12 and a tail
								// of 7, so it passes.
								AddErrorResult(controlResults, "1.22", "р. 3 ст. 014 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else
							{
								AddSuccessResult(controlResults, "1.22", "р. 3 ст. 014 ≠ 0, р. 3 ст. 014 не содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и р. 3 ст. 014 = текстовое поле, содержащее 1 - 100 знаков десятичных чисел с тремя разделителями ':', последняя фасета которого не равна нулю");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.22");
					}
				}

				#endregion

				#region 1.23

				// Check 1.23 applies the same staged validation as 1.22 to the number at column
				// 015, read from НомКадПом.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							РасОбНедНомКодПом = !RasObsND.НомКадПом.IsNullEmpty() ? RasObsND.НомКадПом : string.Empty;
							if (РасОбНедНомКодПом.IsNullEmpty())
							{
								AddNotExecuteResult(controlResults, "1.23");
							}
							else if (!РасОбНедНомКодПом.IsNullEmpty() && (РасОбНедНомКодПом.Length < 14 || РасОбНедНомКодПом.Length > 100))
							{
								// Same length rule as 1.22: under 14 or over 100 characters is an
								// error.
								AddErrorResult(controlResults, "1.23", "р. 3 ст. 015 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else if (РасОбНедНомКодПом.IndexOfAny(РасОбНедСимвол) >= 0)
							{
								AddErrorResult(controlResults, "1.23", "р. 3 ст. 015 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else if ((РасОбНедНомКодПом.IndexOf(":") != 2) || (РасОбНедНомКодПом.Substring(3, (РасОбНедНомКодПом.Length - 3)).IndexOf(":") != 2) || ((РасОбНедНомКодПом.Substring(6, (РасОбНедНомКодПом.Length - 6)).IndexOf(":") != 6) || !(GetDoubleFromString(РасОбНедНомКодПом.Substring(13, (РасОбНедНомКодПом.Length - 13))) > 0)) && ((РасОбНедНомКодПом.Substring(6, (РасОбНедНомКодПом.Length - 6)).IndexOf(":") != 7) || !(GetDoubleFromString(РасОбНедНомКодПом.Substring(14, (РасОбНедНомКодПом.Length - 14))) > 0)))
							{
								// Example: "12:34:123456:0" passes the first three stages but
								// fails here, because its last part parses to 0 and the
								// seven-character alternative finds no ':' at index 13.
								AddErrorResult(controlResults, "1.23", "р. 3 ст. 015 содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и (или) не соответствует структуре \"2 знака : 2 знака : 6 или 7 знаков : любое количество знаков\", возможно неправильно указан кадастровый номер");
							}
							else
							{
								AddSuccessResult(controlResults, "1.23", "р. 3 ст. 015 ≠ 0, р. 3 ст. 015 не содержит символы . , ; \" / ! @ # $ %   & * ( ) _ + | \\ - ' ] [ } { ` ~ N ? < >, буквы О, З и р. 3 ст. 015 = текстовое поле, содержащее 1 - 100 знаков десятичных чисел с тремя разделителями ':', последняя фасета которого не равна нулю");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.23");
					}
				}

				#endregion

				#region 1.24

				// Check 1.24 tests the benefit code at column 040 against the prefix 2012000. It
				// accepts either the bare 7-character code or a 20-character form with '/' at
				// index 7.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{

							РасОбНедНомКодНалЛьг = !RasObsND.КодНалЛьг.IsNullEmpty() ? RasObsND.КодНалЛьг : string.Empty;
							if (РасОбНедНомКодНалЛьг.IsNullEmpty())
							{
								AddNotExecuteResult(controlResults, "1.24");
							}
							else
							{
								// A 7-character code other than "2012000" is an error. A
								// 7-character code equal to it records nothing, and any length
								// other than 7 or 20, or a 20-character code without '/' at index
								// 7, also records no result.
								if (РасОбНедНомКодНалЛьг.Length == 7 && РасОбНедНомКодНалЛьг != "2012000")
								{
									AddErrorResult(controlResults, "1.24", "Неправильно указан код льготы 2012000");
								}
								// Example: "2012000/" followed by twelve more characters passes.
								// "2012400/" followed by twelve characters takes the error branch
								// below.
								if ((РасОбНедНомКодНалЛьг.Length == 20) && (РасОбНедНомКодНалЛьг.IndexOf("/") == 7) && (РасОбНедНомКодНалЛьг.Substring(0, 7) == "2012000"))
								{
									AddSuccessResult(controlResults, "1.24", "р. 3 ст. 040 ≠ 0 и заполнена вторая часть показателя р. 3 ст. 040, первые 7 знаков р. 3 ст. 040 = '2012000'");
								}
								else if ((РасОбНедНомКодНалЛьг.Length == 20) && (РасОбНедНомКодНалЛьг.IndexOf("/") == 7) && (РасОбНедНомКодНалЛьг.Substring(0, 7) != "2012000"))
								{
									AddErrorResult(controlResults, "1.24", "Если р. 3 ст. 040 ≠ 0 и заполнена вторая часть показателя р. 3 ст. 040, а первые 7 знаков ≠ '2012000', то неправильно указан код льготы 2012000");
								}
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.24");
					}
				}

				#endregion

				#region 1.25

				// Check 1.25 requires a non-empty code at column 060 to be 20 characters long and
				// to start with 2012400.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							РасОбНедКодЛьжПнс = !RasObsND.КодЛгПНС.IsNullEmpty() ? RasObsND.КодЛгПНС : string.Empty;
							if (РасОбНедКодЛьжПнс.IsNullEmpty())
							{
								AddNotExecuteResult(controlResults, "1.25");
							}
							else if ((РасОбНедКодЛьжПнс.Length == 20) && (РасОбНедКодЛьжПнс.Substring(0, 7) == "2012400"))
							{
								AddSuccessResult(controlResults, "1.25", "р. 3 ст. 060 ≠ 0 и первые 7 знаков = '2012400'");
							}
							else
							{
								// Any other non-empty code is an error, including a bare
								// 7-character "2012400", since the length must be 20.
								AddErrorResult(controlResults, "1.25", "Если р. 3 ст. 060 ≠ 0 и первые 7 знаков ≠ '2012400', то неправильно указан код налоговой льготы 2012400");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.25");
					}
				}

				#endregion

				#region 1.26
				// Check 1.26 reads КодЛгУмен directly rather than through a local, so null is the
				// only not-executed case per line.
				foreach (var Body in Docfil)
				{
					if (CheckРасОБНедИО > 0 && Body.РасОБНедИО != null)
					{
						foreach (var RasObsND in Body.РасОБНедИО)
						{
							// Unlike 1.21, an empty but non-null code falls into the error branch
							// here.
							if (RasObsND.КодЛгУмен != null && (RasObsND.КодЛгУмен.Length == 20) && (RasObsND.КодЛгУмен.Substring(0, 7) == "2012500"))
							{
								AddSuccessResult(controlResults, "1.26", "р. 3 ст. 100 ≠ 0 и первые 7 знаков = '2012500'");
							}
							else if (RasObsND.КодЛгУмен != null)
							{
								// Example: an empty code and a 7-character "2012500" both arrive
								// here as errors.
								AddErrorResult(controlResults, "1.26", "Если р. 3 ст. 100 ≠ 0 и первые 7 знаков ≠ '2012500', то неправильно указан код налоговой льготы 2012500");
							}
							else
							{
								// Only a null code reaches this branch.
								AddNotExecuteResult(controlResults, "1.26");
							}
						}
					}
					else
					{
						AddNotExecuteResult(controlResults, "1.26");
					}
				}
				#endregion

				#endregion
				// Reached only when every block completed without an exception. With an empty
				// ИмущАв, the only entries that can appear are the declaration-wide not-executed
				// results added by the period tests of 1.3, 1.4, 1.6 and 1.7.
				return controlResults;
			}
			catch (Exception)
			{
				// Any exception anywhere in the run discards every result gathered so far and
				// leaves a single error entry, so one malformed row hides all other outcomes for
				// the declaration.
				controlResults.Clear();
				// After a failure the caller sees only the code " 1.**", with its leading space
				// and an empty message. It does not say which check threw.
				AddErrorResult(controlResults, " 1.**", "");
				return controlResults;
			}
		}


		#region Методы для приведения строки к типу
		/// <summary>
		/// Returns null for null or unparsable input, unlike GetDoubleFromString which returns 0.
		/// Callers comparing the result to 0 must account for null being unequal to 0.
		/// </summary>
		private int? GetIntFromString(string value)
		{
			// Null returns before parsing. The one caller, check 1.16, already tests for null
			// before cutting the code.
			if (value == null)
			{
				return null;
			}

			int newInt;
			// int.TryParse with default styles uses the current culture and accepts surrounding
			// whitespace and a leading sign, so " 12" and "-000001" both parse.
			if (int.TryParse(value, out newInt))
			{
				return newInt;
			}
			return null;
		}
		
		/// <summary>
		/// Parses with the invariant culture and NumberStyles.Number, so only '.' is accepted as
		/// the decimal separator and a comma-decimal string like "12,5" fails to parse. Null or
		/// unparsable input yields 0 rather than throwing, so every check downstream treats a
		/// malformed amount exactly like an absent one.
		/// </summary>
		private double GetDoubleFromString(string value)
		{
			// Every numeric field in Execute goes through here, including cadastral-number tails
			// and share parts. The 0 fallback is what turns a malformed part into a failure or a
			// default.
			if (value == null)
			{
				return 0;
			}
			double result;
			// NumberStyles.Number allows surrounding whitespace, a leading or trailing sign, a
			// decimal point and thousands separators, but not an exponent. So "1E3" yields 0,
			// while "1,000.50" reads as 1000.5.
			var styles = NumberStyles.Number;
			var culture = CultureInfo.InvariantCulture;
			if (double.TryParse(value, styles, culture, out result))
			{
				return result;
			}
			// Returning 0 on failure means a value like "abc" cannot be told apart from "0" by any
			// check that tests for a nonzero amount.
			return 0;
		}
		#endregion

	}


}
