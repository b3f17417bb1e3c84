using System.Collections.Generic;
using System.Linq;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class ReferToSameYear : SimplePackSpecification
	{
		public ReferToSameYear()
			: base(Text.ErrPackagesHasDifferentYear)
		{
		}

		/// <summary>
		///     Все пакеты у одного абонента в одном запросе (если только пакет в наборе - то проверка пройдена)
		///     должны относиться к одному году.
		/// </summary>
		/// <param name="candidate"></param>
		/// <returns></returns>
		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// Null years are ignored, so a set with no years, or an empty set, passes.
			var count =
				candidate.Select(p => p.Year)
								.Where(y => y.IsNotNull())
								.Distinct()
								.Count();

			return count == 1 || count == 0;
		}
	}
}
