/*
 * Requires ADV_6_2 and SZV_6_1 files beside an RSV_2 file whose year is "2010". Packages without
 * RSV_2 pass without the check, and so do abonents whose registration number yields region code
 * "069".
 */
using System;
using System.Collections.Generic;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	///     В пакете Пакет формы 5 (РСВ-2) в файле ОПИ за 2010 год должны присутствовать корректные пакеты формы 1
	/// </summary>
	public class RSV2WithAdvFor2010 : UserDrivingSpecification
	{
		public RSV2WithAdvFor2010(string abonentRegNumber, Func<string, UserDialogResult> userDialog)
			: base(Text.ErrIncorrectSendRsv2, userDialog)
		{
			AbonentRegNumber = abonentRegNumber;
		}

		public string AbonentRegNumber { get; private set; }

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			if (!candidate.HaveFile(PFRDocumentType.RSV_2))
			{
				return true;
			}
			// The region test runs before any file lookup, so such abonents skip the rule
			// entirely.
			if (AbonentRegNumber.GetPFRRegionCode() == "069")
			{
				return true;
			}
			// Only the RSV_2 file that GetFileByType returns is checked. The year is compared as a
			// string, so any other year, or a null year, passes.
			var rsv2 = candidate.GetFileByType(PFRDocumentType.RSV_2);
			var needSendAdv62Szv61 = candidate.HaveFile(PFRDocumentType.ADV_6_2) && candidate.HaveFile(PFRDocumentType.SZV_6_1);

			return rsv2.Year == "2010" ? needSendAdv62Szv61 : true;
		}
	}
}
