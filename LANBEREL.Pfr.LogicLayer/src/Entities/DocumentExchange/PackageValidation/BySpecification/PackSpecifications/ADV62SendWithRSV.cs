/*
 * Rejects a package that holds an ADV-6-2 inventory but no RSV-1 calculation of any version. The
 * message text and the user dialog are handed to the base specification.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	///     Опись АДВ-6-2 отправляется вместе с расчетом РСВ-1
	/// </summary>
	public class ADV62SendWithRSV : UserDrivingSpecification
	{
		public ADV62SendWithRSV(string abonentRegNumber, Func<string, UserDialogResult> userDialog)
			: base(Text.ErrAdvRequiresRsv, userDialog)
		{
			AbonentRegNumber = abonentRegNumber;
		}

		public string AbonentRegNumber { get; private set; }

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// Packages without ADV-6-2 are not this rule's concern and pass.
			if (!candidate.HaveFile(PFRDocumentType.ADV_6_2))
			{
				return true;
			}
			// Any one of the four RSV-1 versions is enough. For example, ADV-6-2 with RSV_1_2014
			// passes, but ADV-6-2 with only RSV_2 fails.
			return candidate.HaveFile(PFRDocumentType.RSV_1)
				|| candidate.HaveFile(PFRDocumentType.RSV_1_2013)
				|| candidate.HaveFile(PFRDocumentType.RSV_1_2014)
				|| candidate.HaveFile(PFRDocumentType.RSV_1_2015);
		}
	}
}
