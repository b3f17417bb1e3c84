using System.Collections.Generic;

namespace LANBEREL.Edo.Repository.ExchangeFlow.Core
{
    /// <summary>
    /// Обмен определяет поведение СЭД сущностей в случае пришедшего документа определенного типа.
    /// Обмены могут быть уникальны для каждой пары (сторона-отправитель, сторона-получатель).
    /// Обмен состоит из транзакций, которые задают правила, при которых транзакция выполняется.
    /// </summary>
    public interface IExchangeConfig
    {
        /// <summary>
        /// The transaction rules that make up this exchange.
        /// </summary>
        IEnumerable<ITransactionConfig> Transactions { get; set; }
        /// <summary>
        /// TypeCode and TypeString are the numeric and text forms of the exchange type.
        /// </summary>
        int TypeCode { get; set; }
        string TypeString { get; set; }
    }
}
