/*
 * Settable configuration that pairs package rules with sender and recipient roles, a numeric and a
 * string type, and main document entries.
 */
using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core {
	public interface ITransactionConfig {
		IEnumerable<IPackageRule> Rules { get; set; }

		ParticipantRole Sender { get; set; }

		ParticipantRole Recipient { get; set; }

		int TypeCode { get; set; }

		string TypeString { get; set; }

		string[] MainDocuments { get; set; }
	}
}
