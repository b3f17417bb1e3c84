/*
 * Fails a package that has an attachment file of the RSV_1_2015 or RSV1SD_2014_15 kind but neither
 * main file, and sets ErrMessage. Packages with no attachment, or with a main file, pass.
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Utility;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class CorrectSendRSV1_2014_15 : UserDrivingSpecification
	{
		public CorrectSendRSV1_2014_15(Func<string, Enums.UserDialogResult> userDialog) : base(string.Empty, userDialog)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var hasRSV1 = candidate.HaveFile(PFRDocumentType.RSV_1_2015) || candidate.HaveFile(PFRDocumentType.RSV1SD_2014_15);
			var hasRSV1Attach = candidate.HaveFile(PFRDocumentType.RSV1_2015_Attach) || candidate.HaveFile(PFRDocumentType.RSV1SD_2014_15_Attach);

			// Either main form covers either attachment kind, so an RSV_1_2015 file with an
			// RSV1SD_2014_15_Attach still passes.
			if (!hasRSV1 && hasRSV1Attach)
			{
				ErrMessage = Text.ErrRSV1ShouldBePresent;
				return false;
			}

			return true;
		}
	}
}
