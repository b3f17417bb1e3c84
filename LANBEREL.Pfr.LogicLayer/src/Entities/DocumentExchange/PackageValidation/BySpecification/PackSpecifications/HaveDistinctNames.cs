using System.Collections.Generic;
using System.Linq;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class HaveDistinctNames : SimplePackSpecification
	{
		public HaveDistinctNames()
			: base(Text.ErrSameNamesInDocumentList)
		{
		}

		/// <summary>
		///     Все имена файлов внутри успешно прошедшего контроля пакета (кроме проверок на совпадение имени проверочного файла)
		///     не должны совпадать.
		/// </summary>
		/// <param name="candidate"></param>
		/// <returns></returns>
		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// Name comparison is case-sensitive; null names count as one value, so two files
			// without a name fail.
			return candidate.Select(p => p.OriginalFileName).Distinct().Count() == candidate.Count();
		}
	}
}
