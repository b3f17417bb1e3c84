/*
 * Requires an RSV_1 or RSV1_2_2014 file whenever the package's SZV_6_4_ADV_6_5 file holds a record
 * whose information type is not the Cancels value. Otherwise it sets ErrMessage and fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Repository.Xml;
using LANBEREL.Pfr.Repository.Xml.Documents;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class CorrectSendSZV64 : UserDrivingSpecification
	{
		public CorrectSendSZV64(Func<string, UserDialogResult> userDialog) : base(string.Empty, userDialog)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var hasSzv6_4 = candidate.HaveFile(PFRDocumentType.SZV_6_4_ADV_6_5);
			var hasRSV1 = candidate.HaveFile(PFRDocumentType.RSV_1) || candidate.HaveFile(PFRDocumentType.RSV1_2_2014);
            
            if (hasSzv6_4)
			{
				// The SZV_6_4_ADV_6_5 file is loaded and parsed from its path only when it is
				// present. If every SZV_6_4 entry is of the Cancels type, or the list is empty, no
				// RSV file is needed.
				if (new SZV64WithADV65().Load(candidate.GetFileByType(PFRDocumentType.SZV_6_4_ADV_6_5).FilePath).DocumentBody.SZV_6_4.Any(s => s.TypeOfInformation != PFRInformationType.Cancels.ToStringValue()) && !hasRSV1)
				{
					ErrMessage = Text.ErrRSV1NeedWithSZV6_4;
					return false;
				}

			}

			return true;
		}
	}
}
