using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.Extensions;
using LANBEREL.Pfr.LogicLayer.Extensions;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	/// <summary>
	/// Исполнение спецификации, требующей отдельной отправки одного РСВ-2
	/// </summary>
	public class CorrectSendRSV2 : UserDrivingSpecification
	{
		public CorrectSendRSV2(Func<string, Enums.UserDialogResult> userDialog) : base(Text.ErrNeedSendSingleRSV2, userDialog)
		{
		}

		/// <summary>
		///     Пакет РСВ-2 отправляется отдельно от других пакетов и в единственном экземпляре.
		/// </summary>
		/// <param name="candidate"></param>
		/// <returns></returns>
		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			//Если в наборе есть пакеты, отличные от РСВ-2
			if (candidate.Any(p => p.PFRDocumentType != PFRDocumentType.RSV_2))
			{
				//РСВ-2 вместе с другими пакетами - проверка не пройдена
				if (candidate.Any(p => p.PFRDocumentType == PFRDocumentType.RSV_2))
				{
					return false;
				}
			}
			// Two RSV-2 packages sent alone fail here even though the first check passed them.
			if (candidate.Count(p => p.PFRDocumentType == PFRDocumentType.RSV_2) > 1)
			{
				return false;
			}
			return true;
		}
	}
}
