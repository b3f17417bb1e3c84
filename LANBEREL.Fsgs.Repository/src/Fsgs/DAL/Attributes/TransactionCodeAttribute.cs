using System;
using LANBEREL.Fsgs.DAL.Enums;

namespace LANBEREL.Fsgs.DAL.Attributes
{
    /// <summary>
    /// Аттрибут определения кода транзакции
    /// Для респондентов применяется конкретно для каждого кода в Enum TransactionType
    /// Для секретаря - одинакова для всех.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, Inherited = false, AllowMultiple = true)]
    public class TransactionCodeAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple lets one enum field carry different codes for different exchange types.
        /// </summary>
        private readonly byte _code;
        private readonly ExchangeType _exchangeType;

        /// <summary>
        /// Тип пакета для которого применим указанный код транзакции
        /// </summary>
        public ExchangeType ExchangeType
        {
            get { return _exchangeType; }
        }

        /// <summary>
        /// Код транзакции  
        /// </summary>
        public byte Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Код транзакции применим для все типов пакетов
        /// </summary>
        public bool ForAllExchangeTypes
        {
            // ExchangeType.Unknown works as a wildcard, meaning the code applies to every package
            // type.
            get { return _exchangeType == ExchangeType.Unknown; }
        }

        /// <summary>
        /// Инициализирует транзакцию.
        /// </summary>
        /// <param name="code">Код транзакции.</param>
        /// <param name="exchangeType">Тип пакета для которого выполняется данная транзакция.</param>
        public TransactionCodeAttribute(byte code, ExchangeType exchangeType)
        {
            _code = code;
            _exchangeType = exchangeType;
        }

        /// <summary>
        /// Инициализирует транзакцию.
        /// </summary>
        /// <param name="code">Код транзакции.</param>
        public TransactionCodeAttribute(byte code)
        {
            _code = code;
            // The single-argument form stores Unknown, which makes ForAllExchangeTypes return
            // true.
            _exchangeType = ExchangeType.Unknown;
        }
    }
}
