using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	/// Иследует 2 условия: Если РСВ-1 без атрибутов XSD=v4.00 и TYPE=repin(ОР), то должен быть АДВ-6-2 и СЗВ-6-1 или СЗВ-6-2.
	/// Если РСВ-1 в атрибутах XSD=v4.00, TYPE=repin - год меньше 2015 или TYPE - repln (ОВ ЛС) и отчетный период меньше 12
	/// или отчетный период 3, 6, 9 месяц, а в реквизите КОРТИП – нуль “0” или реквизита КОРТИП нет, то SZV_6_3tst обязательен в реестре и при этом корректно выбраться АДВ-6-2 и СЗВ-6-2 (или SZV_6_1)
	/// </summary>
	public class CorrectSendSZV63 : UserDrivingSpecification
	{
		public CorrectSendSZV63(Func<string, UserDialogResult> userDialog) : base(string.Empty, userDialog)
		{
		}

		/// <summary>
		/// Produces a comma list of missing forms, for example "АДВ-6-2, РСВ-1" when ADV-6-2 and
		/// RSV-1 are both absent; TrimStart removes the leading separator when ADV-6-2 is present.
		/// </summary>
		string GetMissingFiles(bool hasADV_6_2, bool hasSZV6_1, bool hasSZV6_2, bool hasRSV1)
		{
			return ((!hasADV_6_2 ? "АДВ-6-2" : string.Empty) +
				(!hasSZV6_1 && !hasSZV6_2 ? ", СЗВ-6-1(2)" : string.Empty) +
				(!hasRSV1 ? ", РСВ-1" : string.Empty)).TrimStart(',', ' ');
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var hasSZV6_3 = candidate.HaveFile(PFRDocumentType.SZV_6_3_ADV_6_4);
			var hasSZV6_1 = candidate.HaveFile(PFRDocumentType.SZV_6_1);
			var hasSZV6_2 = candidate.HaveFile(PFRDocumentType.SZV_6_2);
			var hasADV_6_2 = candidate.HaveFile(PFRDocumentType.ADV_6_2);
			var hasRSV1 = candidate.HaveFile(PFRDocumentType.RSV_1) || candidate.HaveFile(PFRDocumentType.RSV1_2_2014);

			// Если нет СЗВ 6-3, то и проверка не требуется
			if (!hasSZV6_3)
			{
				return true;
			}

			IDocumentInfo rsv = null;
			RSV1DocumentInfo rsvInfo = null;

            //Если есть РСВ
            if (hasRSV1)
			{
				// RSV1x takes precedence over RSV1_2_2014 when both are in the set.
				rsv = candidate.GetFileByType(PFRDocumentType.RSV_1) ?? candidate.GetFileByType(PFRDocumentType.RSV1_2_2014);
				rsvInfo = new RSV1DocumentInfo(rsv.FilePath);
			}

			//Если в наборе есть РСВ-1, Year > 2011
			if (rsv != null && rsvInfo.YearMoreThan2011)
			{
				//ReportingPeriod == 12 или ReportingPeriod == 3 или ReportingPeriod == 6 или ReportingPeriod == 9
				if (rsvInfo.ReportingPeriodIs("12") ||
					(rsvInfo.ReportingPeriodIn(new[] { "3", "6", "9" }) && (!rsvInfo.CorrectionIsZero || rsvInfo.ContainsLiquidTag)))
				{
					switch (rsvInfo.NeedSendWithSZV64andADV65)
					{
						//Если нужно отправлять с ADV6-2 и SZV6-4
						//То должен быть АДВ6-2
						//И СЗВ-6-1 или СЗВ-6-2
						case NeedLink.Yes:
							{
								if (!(hasSZV6_1 || hasSZV6_2) || !hasADV_6_2)
								{
									ErrMessage = string.Format(Text.ErrWrongCombinationWithSZV_6_3, GetMissingFiles(hasADV_6_2, hasSZV6_1, hasSZV6_2, hasRSV1));
									return false;
								}
								break;
							}
						//Если не нужно отправлять с ADV6-2 и SZV6-4
						//То
						//АДВ6-2 должно быть нет
						//И СЗВ-6-1 или СЗВ-6-2 должно быть нет
						case NeedLink.No:
							{
								if (hasSZV6_1 || hasSZV6_2 || hasADV_6_2)
								{
									ErrMessage = Text.ErrNotNeedSzv6_4_And_ADV6_2_WithRSV;
									return false;
								}
								// No returns at once, skipping the general combination check at
								// the end.
								return true;
							}
						// Unknown link values pass without the general combination check.
						default:
							{
								return true;
							}
					}
				}
			}
			// Reached when there is no RSV-1, the year is 2011 or earlier, the period is outside
			// the rule, or NeedLink.Yes passed; SZV-6-3 then needs ADV-6-2, RSV-1 and SZV-6-1 or
			// SZV-6-2.
			if (!hasADV_6_2 || !hasRSV1 || !(hasSZV6_1 || hasSZV6_2))
			{
				ErrMessage = string.Format(Text.ErrWrongCombinationWithSZV_6_3, GetMissingFiles(hasADV_6_2, hasSZV6_1, hasSZV6_2, hasRSV1));
				return false;
			}
			return true;
		}
	}
}
