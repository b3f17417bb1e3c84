using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	///     Случаи, когда необходимо исключить из общей отправки один или несколько по ТЗ Пакетов формы:
	///     1. L – пакет реестра ЛС на бумажных носителях;
	///     2. M – пакет реестра ЛС на электронных носителях;
	///     4. T – пакет с финишным протоколом (D);
	///     5. R-пакет с текстуальным файлом ошибок;
    ///     проверки заменены на:
	///     - квитанции направления (30, 32,34,36,37,38)(A,RS,RR)
	///     - подтверждения даты поступления (11,28)
	/// </summary>
	public class NeedSingleSend : SimplePackSpecification
	{
		public NeedSingleSend()
			: base(Text.ErrNeedSendSinglePack)
		{

		}

		/// <summary>
		/// Определяет, удовлетворяет ли объект условию спецификации
		/// </summary>
		/// <param name="candidate"></param>
		/// <returns>
		/// Результат проверки спецификации:
		/// true - объект удовлетворяет условию спецификации
		/// false - объект не удовлетворяет условию спецификации
		/// </returns>
		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			// Any of these types is allowed only as the sole package; a set without them passes
			// whatever its size, and an empty set passes.
			return !(candidate.HaveFile(PFRDocumentType.SZV6_5) ||
					candidate.HaveFile(PFRDocumentType.SZV6_6) ||
					candidate.HaveFile(PFRDocumentType.SZV6_7) ||
					candidate.HaveFile(PFRDocumentType.MSXEvent) ||
					candidate.HaveFile(PFRDocumentType.FinBalance) ||
					candidate.HaveFile(PFRDocumentType.MSXTransportProtocol) ||
					candidate.HaveFile(PFRDocumentType.KONV_R_SZV) ||
					candidate.HaveFile(PFRDocumentType.SZV_KORR_AdvTransProtocol) ||
					candidate.HaveFile(PFRDocumentType.SZV6_4_SUBS_Protocol) ||
					candidate.HaveFile(PFRDocumentType.SZV6_2_Protocol)) ||
					candidate.Count() == 1;
		}
	}
}
