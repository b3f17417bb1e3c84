/*
 * Requires SZV-6-4 whenever ADV-6-2 is in the set, judging only by which document types are
 * present and never by their content.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class CorrectUseAdv62AndSZV64 : UserDrivingSpecification
	{
		public CorrectUseAdv62AndSZV64(Func<string, Enums.UserDialogResult> userDialog) : base(Text.ErrWrongCombinationAdv6_2_SZV_64, userDialog)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var needSendADV6_2 = candidate.HaveFile(PFRDocumentType.ADV_6_2);
			var needSendSZV64 = candidate.HaveFile(PFRDocumentType.SZV_6_4_ADV_6_5);

			// SZV-6-4 without ADV-6-2 passes; only ADV-6-2 requires SZV-6-4.
			if (needSendADV6_2 && !needSendSZV64)
			{
				// A set with ADV-6-2 and SZV-6-1 but no SZV-6-4 ends here, and this class sets no
				// ErrMessage of its own.
				return false;
			}

			return true;
		}
	}
}
