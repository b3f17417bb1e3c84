using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Edo.Repository.PackageBuilder;

namespace LANBEREL.Edo.Repository.Services {
	/// <summary>
	/// Ведет пакет по диаграмме документооборота: по типу обмена и коду транзакции из описания
	/// пакета находит правила для ролей отправителя и получателя и выполняет их действия.
	/// </summary>
	public class ExchangeFlowService : IConfiguredExchangeFlowService {
		private readonly IExchangeFlowConfig _config;

		public ExchangeFlowService() { }

		private ExchangeFlowService(IExchangeFlowConfig config) {
			_config = config;
		}

		public IConfiguredExchangeFlowService Configure(IExchangeFlowConfig flowCongig) {
			return new ExchangeFlowService(flowCongig);
		}

		/// <summary>
		/// Пакет, чей обмен или транзакция не описаны в диаграмме, отвергается.
		/// </summary>
		public IList<INewPackageBuilder> Run(INewPackageBuilder inputBuilder, FlowContext environment) {
			var description = inputBuilder.PackageDescription;
			var exchange = _config.Exchanges.FirstOrDefault(e => e.TypeCode == description.ExchangeTypeCode);
			if(exchange == null)
				throw new ApplicationException(string.Format("Обмен {0} не описан в диаграмме документооборота", description.ExchangeTypeCode));
			// Одним кодом транзакции обмен может описывать разные транзакции разных отправителей (извещение абонента и подтверждение спецоператора).
			var transactions = exchange.Transactions.Where(t => t.TypeCode == description.TransactionCode).ToList();
			if(transactions.Count == 0)
				throw new ApplicationException(string.Format("Транзакция {0} не допустима в обмене {1}", description.TransactionCode, exchange.TypeCode));

			var results = new List<INewPackageBuilder>();
			foreach(var transaction in transactions)
			foreach(var rule in transaction.Rules.Where(r => Matches(r.Sender, description.Sender) && Matches(r.Recipient, description.Recipient))) {
				environment.Exchange = exchange;
				environment.TransactionRule = transaction;
				environment.PackageRule = rule;
				var context = new ActionContext(inputBuilder, environment);
				foreach(var action in rule.Actions) {
					action.Execute(context);
					if(context.CancelAction)
						break;
				}
				results.AddRange(context.OutputBuilders);
			}
			return results;
		}

		private static bool Matches(ParticipantRole ruleRole, Package.IСorrespondenceParty party) {
			return ruleRole == ParticipantRole.Unknown || (party != null && party.Role == ruleRole);
		}
	}
}
