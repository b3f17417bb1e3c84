/*
 * Passes when the first non-empty registration number among the package's documents equals the
 * abonent number given to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Resources.Pfr;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	///     Проверка принадлежности пакета к текущему абоненту входа в систему
	/// </summary>
	public class ReferToCurrentAbonent : SimplePackSpecification
	{
		public ReferToCurrentAbonent(string abonentRegNumber)
			: base(Text.ErrPackagesRegNumberMismatch)
		{
			AbonentRegNumber = abonentRegNumber;
		}

		public string AbonentRegNumber { get; private set; }

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			var regNumber =
				candidate.Select(p => p.RegNumber)
					.Where(r => !string.IsNullOrEmpty(r))
					.FirstOrDefault();

			// A package in which no document has a registration number fails. Numbers on later
			// documents are not compared.
			return !regNumber.IsNullEmpty() && AbonentRegNumber.Equals(regNumber);
		}
	}
}
