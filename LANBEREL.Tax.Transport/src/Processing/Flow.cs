/*
 * Describes, as XML in the "urn:flow" namespace, which rules apply to each exchange and
 * transaction type, and drives the processing of one incoming package. Create deserializes that
 * description. Run matches the input package's exchange and transaction to a TransactionRule, then
 * for each PackageRule prepares an optional output builder, runs the rule's actions in order and
 * collects the output packages. Run stores the matched Exchange, the TransactionRule and the
 * current PackageRule in the FlowContext so actions can read them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Resources.Tax;
using TORDALOR.Tax.RepositoryXml;

namespace LANBEREL.Tax.Transport.Processing
{
	[Serializable]
	[XmlRoot("Flow", Namespace = "urn:flow")]
	internal sealed class Flow
	{
		[XmlElement("Exchange")]
		public List<Exchange> Exchanges { get; set; }

		public static Flow Create(Stream flowStream)
		{
			flowStream.NotNull("flowStream");
			return TaxDeserializer.Deserialize<Flow>(flowStream);
		}

		public IList<PackageBuilder> Run(PackageBuilder inputBuilder, FlowContext environment)
		{
			inputBuilder.NotNull("inputBuilder");
			environment.NotNull("environment");
			var result = new List<PackageBuilder>();
			PackageXml inputXml = inputBuilder.PackageXml;

			// An exchange matches only when both the numeric code and the type string equal the
			// input's. No match raises an exception.
			environment.Exchange = Exchanges.FirstOrDefault(ex => inputXml.ExchangeTypeCode == ex.TypeCode && inputXml.ExchangeType == ex.TypeString);
			if (environment.Exchange == null)
			{
				Helper.RaiseException(Text.Context_PackageParse, string.Format(Text.ErrUnknownExchange, inputXml.ExchangeType, inputXml.ExchangeTypeCode), null);
			}

			environment.TransactionRule = environment.Exchange.Transactions.FirstOrDefault(t => t.TypeCode == inputXml.TransactionCode && t.TypeString == inputXml.TransactionType);
			if (environment.TransactionRule == null)
			{
				Helper.RaiseException(Text.Context_PackageParse, string.Format(Text.ErrUnknownTransaction, inputXml.TransactionType, inputXml.TransactionCode), null);
			}
			// When the environment flag "Direct" is true, rules marked sosOnly are skipped.
			var cancel = environment.GetData<bool>("Direct");
			foreach (PackageRule rule in environment.TransactionRule.Rules)
			{
				if (rule.SOSOnly && cancel)
				{
					continue;
				}
				environment.PackageRule = rule;
				PackageBuilder outBuilder = null;
				
				// An output rule either forwards the input package unchanged or starts a new one.
				// ExchangeCode 0, the default when the attribute is absent, keeps the input's
				// exchange code, type and GUID. Any other value uses the rule's exchange without a
				// GUID. The transaction always comes from the rule. With output false, outBuilder
				// stays null.
				if (rule.Output)
				{
					if (rule.Forward)
					{
						outBuilder = new PackageBuilder(inputBuilder.Package, inputBuilder.PackageXml);
					}
					else
					{
						outBuilder = new PackageBuilder();
						if (rule.ExchangeCode == 0)
						{
							outBuilder.PackageXml.ExchangeTypeCode = inputXml.ExchangeTypeCode;
							outBuilder.PackageXml.ExchangeType = inputXml.ExchangeType;
							outBuilder.PackageXml.ExсhangeGuid = inputXml.ExсhangeGuid;
						}
						else
						{
							outBuilder.PackageXml.ExchangeTypeCode = rule.ExchangeCode;
							outBuilder.PackageXml.ExchangeType = rule.ExchangeType;
						}

						outBuilder.PackageXml.TransactionCode = rule.TransactionCode;
						outBuilder.PackageXml.TransactionType = rule.TransactionType;
					}
				}
				bool cancelAction = false;
				var outBuilders = new List<PackageBuilder>();
				// Each action gets a fresh ActionContext sharing the same input builder, output
				// builder and environment, so actions pass state only through these.
				foreach (Action a in rule.Actions)
				{
					var cntx = new ActionContext(inputBuilder, outBuilder, environment);
					a.Execute(cntx);
					if (cntx.CancelAction) 
						cancelAction = true;
					if (cntx.OutputBuilders != null)
						outBuilders.AddRange(cntx.OutputBuilders);
				}
				// A cancel from any action drops the whole rule's output, although later actions
				// still run. Builders collected from actions replace the rule's builder. For
				// example, two group-distribution builders yield two results and the rule's own
				// builder is dropped.
				if (!cancelAction)
				{
					if (outBuilders.Any())
						result.AddRange(outBuilders);
					else if (outBuilder != null)
						result.Add(outBuilder);
				}
			}
			return result;
		}

		public bool IsGroupDistribution(PackageBuilder packageBuilder)
		{
			return packageBuilder.PackageXml.ExchangeTypeCode == 5;
		}

		public bool IsPackageProcessingError(PackageBuilder packageBuilder)
		{
			return packageBuilder.PackageXml.ExchangeTypeCode == 7;
		}

		/// <summary>
		/// Matches the exchange the same way Run does and returns its FirstTransactionCode.
		/// </summary>
		public int GetFirstTransactionCodeBy(PackageBuilder packageBuilder)
		{
			PackageXml inputXml = packageBuilder.PackageXml;
			return ( Exchanges.FirstOrDefault(ex => inputXml.ExchangeTypeCode == ex.TypeCode && inputXml.ExchangeType == ex.TypeString) ).FirstTransactionCode;
		}
	}

	internal sealed class PackageRule
	{
		/// <summary>
		/// Output defaults to true, so a rule without an "output" attribute produces an output
		/// package.
		/// </summary>
		public PackageRule()
		{
			Output = true;
		}

		[XmlAttribute("sender")]
		public ParticipantRole Sender { get; set; }

		[XmlAttribute("recipient")]
		public ParticipantRole Recipient { get; set; }

		[XmlAttribute("exchangeCode")]
		public int ExchangeCode { get; set; }

		[XmlAttribute("exchange")]
		public string ExchangeType { get; set; }

		[XmlAttribute("transCode")]
		public int TransactionCode { get; set; }

		[XmlAttribute("trans")]
		public string TransactionType { get; set; }

		[XmlAttribute("output")]
		public bool Output { get; set; }

		[XmlAttribute("forward")]
		public bool Forward { get; set; }

		[XmlAttribute("sosOnly")]
		public bool SOSOnly { get; set; }

		[XmlAttribute("documentTypeCode")]
		public byte DocumentTypeCode { get; set; }

		[XmlAttribute("documentType")]
		public string DocumentType { get; set; }

		/// <summary>
		/// Each Action element is deserialized through ActionProxy and stored as an Action.
		/// </summary>
		[XmlElement("Action", Type = typeof(ActionProxy))]
		public List<Action> Actions { get; set; }
	}

	internal sealed class TransactionRule
	{
		[XmlAttribute("sender")]
		public ParticipantRole Sender { get; set; }

		[XmlAttribute("recipient")]
		public ParticipantRole Recipient { get; set; }

		[XmlAttribute("code")]
		public int TypeCode { get; set; }

		[XmlAttribute("type")]
		public string TypeString { get; set; }

		[XmlAttribute("mainDocument")]
		public string MainDocument { get; set; }

		[XmlElement("Package")]
		public List<PackageRule> Rules { get; set; }
	}
}
