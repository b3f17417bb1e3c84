/*
 * Requires ADV-6-2 and the SZV-6 forms to travel together: the set passes only when both sides are
 * present or both are absent, so either one alone fails.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class CorrectUseAdv62AndSZV6 : UserDrivingSpecification
	{
		public CorrectUseAdv62AndSZV6(Func<string, Enums.UserDialogResult> userDialog) : base(Text.ErrWrongCombinationAdv6_2_SZV_6, userDialog)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var needSendADV6_2 = candidate.HaveFile(PFRDocumentType.ADV_6_2);
			// Either SZV-6-1 or SZV-6-2 fills the SZV side, and an empty set passes because both
			// flags are false.
			var needSendSZV = candidate.HaveFile(PFRDocumentType.SZV_6_1) || candidate.HaveFile(PFRDocumentType.SZV_6_2);

			//если АДВ-6-2 один в наборе - нельзя отправлять.
			if ((needSendADV6_2 && !needSendSZV) || (needSendSZV && !needSendADV6_2))
			{
				return false;
			}

			return true;
		}
	}
}
