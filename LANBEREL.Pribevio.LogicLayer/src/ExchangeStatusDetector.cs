using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Infrastructure.DAL.Enums;

namespace LANBEREL.Pribevio.LogicLayer
{
	/// <summary>
	/// Определятор статуса отправки.
	/// </summary>
	public class ExchangeStatusDetector : IExchangeStatusDetector
	{
		/// <summary>
		/// Конструктор.
		/// </summary>
		public ExchangeStatusDetector()
		{
		}

		/// <summary>
		/// Вычисляет статус выгрузки для отчетности из состояния обмена.
		/// </summary>
		public StatementStatus Get(IDocumentExchange exchange)
		{
			// Several exchange states map to the same report status; any state not listed gives
			// NotDefined.
			switch (exchange.Status)
			{
				case DocumentExchangeStatus.Created:
					return StatementStatus.NoFile;
				case DocumentExchangeStatus.FileCreated:
					return StatementStatus.FileCreated;
				case DocumentExchangeStatus.Received:
					return StatementStatus.Sent;
				case DocumentExchangeStatus.Insert:
					// An inserted exchange maps to NotControled rather than SentOk.
					return StatementStatus.NotControled;
				case DocumentExchangeStatus.Report:
					return StatementStatus.Sent; 
				case DocumentExchangeStatus.ReceiptError:
				case DocumentExchangeStatus.TransformError:
					return StatementStatus.Sent; //ok, потому оператор не может исправить ошибки на сервере.
				case DocumentExchangeStatus.SendError:
				case DocumentExchangeStatus.DispatchError:
					// Send and dispatch errors are the only states that map to NotSent.
					return StatementStatus.NotSent;
				default:
					return StatementStatus.NotDefined;
			}
		}
	}
}
