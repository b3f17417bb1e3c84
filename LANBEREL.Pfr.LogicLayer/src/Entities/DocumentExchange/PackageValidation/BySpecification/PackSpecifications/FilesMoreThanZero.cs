/*
 * Passes only a non-empty package, and an empty one fails with the base class's no-documents
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Resources.Pfr;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange.PackageValidation.BySpecification.PackSpecifications
{
	public class FilesMoreThanZero : SimplePackSpecification
	{
		public FilesMoreThanZero()
			: base(Text.ErrNoDocumentsForDocumentExchange)
		{
		}

		public override bool SatisfiedBy(IEnumerable<IDocumentInfo> candidate)
		{
			return candidate.Count() > 0;
		}
	}
}
