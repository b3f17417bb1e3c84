using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class SameRegNumber : SimplePackSpecification
	{
		public SameRegNumber(CheckerMode mode)
			: base(Text.ErrPackagesHasDifferentRegNum)
		{
			CheckMode = mode;
		}

		public CheckerMode CheckMode { get; private set; }

		/// <summary>
		///     Все пакеты у одного абонента в одном запросе (если проверяется 1 пакет - то такая проверка не проходится)
		///     должны быть с одинаковым РП.
		/// </summary>
		/// <param name="candidate"></param>
		/// <returns></returns>
		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// Test mode skips the check entirely.
			if (CheckMode.Contains(CheckerMode.Test))
			{
				return true;
			}

			// Empty numbers are ignored, so a set where no package has a number fails with Count
			// of 0.
			return
				candidate.Select(p => p.RegNumber)
					.Where(r => !string.IsNullOrEmpty(r))
					.Distinct()
					.Count() == 1;
		}
	}
}
