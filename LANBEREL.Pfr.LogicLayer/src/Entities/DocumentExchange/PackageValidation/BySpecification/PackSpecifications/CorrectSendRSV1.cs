/*
 * Checks that a package holding an RSV_1 or RSV1_2_2014 file carries the SZV_6_4_ADV_6_5 and
 * ADV_6_2 files exactly when the RSV file itself asks for them. SatisfiedBy reads the RSV file
 * through RSV1DocumentInfo and asks NeedCheckPackComplete whether the year, reporting period,
 * correction and liquidation data make the check apply. If they do, SatisfiedBy compares the
 * file's NeedSendWithSZV64andADV65 value with what the package holds, and on a mismatch it sets
 * ErrMessage and fails.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class CorrectSendRSV1 : UserDrivingSpecification
	{
		public CorrectSendRSV1(Func<string, UserDialogResult> userDialog) : base(string.Empty, userDialog)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var needSendSzv6_4 = candidate.HaveFile(PFRDocumentType.SZV_6_4_ADV_6_5);
			var needSendSzv6_3 = candidate.HaveFile(PFRDocumentType.SZV_6_3_ADV_6_4);
			var needSendAdv6_2 = candidate.HaveFile(PFRDocumentType.ADV_6_2);

			if (candidate.HaveFile(PFRDocumentType.RSV_1) || candidate.HaveFile(PFRDocumentType.RSV1_2_2014))
			{
				// RSV_1 is preferred, and RSV1_2_2014 is taken only when no RSV_1 file is found.
				IDocumentInfo rsv = candidate.GetFileByType(PFRDocumentType.RSV_1) ?? candidate.GetFileByType(PFRDocumentType.RSV1_2_2014);

				RSV1DocumentInfo rsvInfo = new RSV1DocumentInfo(rsv.FilePath);

				if (NeedCheckPackComplete(rsv, rsvInfo))
				{
					// Any NeedLink value other than Yes or No passes without a check.
					switch (rsvInfo.NeedSendWithSZV64andADV65)
					{
						case NeedLink.Yes:
							{
								// Both companion files are required, so a package with only one of
								// them fails here.
								if (!needSendSzv6_4 || !needSendAdv6_2)
								{
									ErrMessage = Text.ErrNeedSzv6_4_And_ADV6_2_WithRSV1;
									return false;
								}
								break;
							}
						case NeedLink.No:
							{
								if (needSendSzv6_4 || needSendAdv6_2)
								{
									ErrMessage = Text.ErrNotNeedSzv6_4_And_ADV6_2_WithRSV;
									return false;
								}
								break;
							}
					}
				}
			}
			return true;
		}

		private bool NeedCheckPackComplete(IDocumentInfo rsv, RSV1DocumentInfo rsvInfo)
		{
			bool isFullReportingPeriod = rsvInfo.ReportingPeriodIs("12");
			bool isReportingPeriod3_6_9 = rsvInfo.ReportingPeriodIn(new[] { "03", "06", "09" });
			bool correctionIsNotNull = !rsvInfo.CorrectionIsZero;
			bool hasLiquidation = rsvInfo.ContainsLiquidTag;
			bool isYearMoreThan2011 = rsvInfo.YearMoreThan2011;

			// For example, period "12" of a year after 2011 always needs the check, while period
			// "06" needs it only with a nonzero correction or a liquidation tag. When
			// YearMoreThan2011 is false, no period needs it.
			return rsv.IsNotNull() && isYearMoreThan2011 && (isFullReportingPeriod || (isReportingPeriod3_6_9 && (correctionIsNotNull || hasLiquidation)));
		}
	}
}
