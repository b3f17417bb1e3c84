/*
 * Checks that a package does not mix the insurance calculation and inventory forms with documents
 * of other forms, except in test mode. The message text and the user dialog are handed to the base
 * specification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	///     Расчеты РСВ и описи АДВ/СЗВ-6 не отправляются в одном пакете с документами других форм
	/// </summary>
	public class ConsistentFilesCombination : UserDrivingSpecification
	{
		/// <summary>
		/// The forms that may only travel together. RSV_2 and RV_3 belong here, although
		/// ADV62SendWithRSV does not accept them as the calculation for ADV-6-2.
		/// </summary>
		private static readonly PFRDocumentType[] InsuranceForms =
		{
			PFRDocumentType.RSV_1, PFRDocumentType.RSV_1_2013, PFRDocumentType.RSV_1_2014, PFRDocumentType.RSV_1_2014_Part6,
			PFRDocumentType.RSV_1_2015, PFRDocumentType.RSV_1_2015_Part6, PFRDocumentType.RSV_2, PFRDocumentType.RV_3,
			PFRDocumentType.ADV_6_2, PFRDocumentType.ADV_6_3, PFRDocumentType.SZV_6_1, PFRDocumentType.SZV_6_2,
			PFRDocumentType.SZV_6_3_ADV_6_4, PFRDocumentType.SZV_6_4_ADV_6_5
		};

		public ConsistentFilesCombination(CheckerMode mode, Func<string, UserDialogResult> userDialog)
			: base(Text.ErrInconsistentDocumentsInTheList, userDialog)
		{
			Mode = mode;
		}

		public CheckerMode Mode { get; private set; }

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// A test send may combine any documents.
			if (Mode.Contains(CheckerMode.Test))
			{
				return true;
			}
			var types = candidate.Select(p => p.PFRDocumentType).ToList();
			// The package passes when all of its types are in the list or none are. For example,
			// RSV_1 with ADV_6_2 passes, but RSV_1 with a letter body fails. An empty package
			// passes, since both All calls return true.
			return types.All(t => InsuranceForms.Contains(t)) || types.All(t => !InsuranceForms.Contains(t));
		}
	}
}
