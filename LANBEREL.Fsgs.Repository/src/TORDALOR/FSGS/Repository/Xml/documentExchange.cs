/*
 * Describes the ordered transactions of each exchange type, read from an embedded XML resource.
 * Load finds the element whose тип attribute matches the exchange type's description and
 * deserializes it. It caches the result per type, so all callers share one instance. The
 * remaining-transaction queries filter steps by order number or by completed types. One overload
 * first gives alternating directions to the steps the XML leaves undirected.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml.Serialization;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace TORDALOR.FSGS.Repository.Xml
{
    [XmlRoot("документооборот")]
    public class DocumentExchangeInfo
    {
        /// <summary>
        /// The resource is parsed once, when the type is initialized. Malformed XML surfaces as a
        /// TypeInitializationException on first use of the class.
        /// </summary>
        static XElement _xmlDocumentExchangeStructure = XElement.Parse(Resources.documentExchange);
        static Dictionary<ExchangeType, DocumentExchangeInfo> _documentExchangeMap = new Dictionary<ExchangeType, DocumentExchangeInfo>();

        /// <summary>
        /// The steps whose direction the XML leaves unset, taken at the first fill.
        /// </summary>
        List<TransactionInfo> _undirectedTransactions;

        private DocumentExchangeInfo()
        {
        }

        [XmlAttribute("тип")]
        public string TypeName { get; set; }

        [XmlElement("транзакция")]
        public List<TransactionInfo> Transactions { get; set; }

        public ExchangeType Type
        {
            get
            {
                return TypeName.FromDescription<ExchangeType>(StringComparison.InvariantCultureIgnoreCase);
            }
        }

        public int TransactionCount
        {
            get
            {
                return Transactions.Count;
            }
        }

        /// <summary>
        /// This assumes order numbers run from 1 to N. First throws if no step is numbered 1. The
        /// last step is the one whose number equals the count; with 4 steps, that is step 4.
        /// </summary>
        public TransactionType FirstTransactionType
        {
            get
            {
                return Transactions.First(p => p.OrderNumber == 1).Type;
            }
        }

        public TransactionType LastTransactionType
        {
            get
            {
                return Transactions.First(p => p.OrderNumber == TransactionCount).Type;
            }
        }

        /// <summary>
        /// A number outside 1..count gives an empty array. With 4 steps and a current number of 2,
        /// steps 3 and 4 are returned in list order.
        /// </summary>
        public TransactionInfo[] RemainTransactions(int currentTransactionNumber)
        {
            if (currentTransactionNumber < 1 || currentTransactionNumber > TransactionCount)
            {
                return new TransactionInfo[] { };
            }
            return Transactions.Where(p => p.OrderNumber > currentTransactionNumber).ToArray();
        }

        /// <summary>
        /// Once ExchangeDone is among the completed types, nothing remains. Otherwise the steps not
        /// yet done are sorted by order number.
        /// </summary>
        public TransactionInfo[] RemainTransactions(IEnumerable<TransactionType> doneTransactions)
        {
            if (doneTransactions.Contains(TransactionType.ExchangeDone))
            {
                return new TransactionInfo[] { };
            }
            
            return Transactions
                    .Where(p => !doneTransactions.Contains(p.Type))
                    .OrderBy(p=>p.OrderNumber)
                    .ToArray();
        }

        public TransactionInfo[] RemainTransactions(IEnumerable<TransactionType> doneTransactions, bool firstIncoming)
        {
            // Writes into the cached shared instance; each call fills the directions afresh from
            // its own first direction.
            FillIncoming(firstIncoming);
            return RemainTransactions(doneTransactions);
        }

        /// <summary>
        /// A repeated Load returns the cached instance, so direction changes made by FillIncoming
        /// are visible to every caller. On a cache miss, the attribute is compared to the
        /// description exactly, not ignoring case as the Type getter does.
        /// </summary>
        public static DocumentExchangeInfo Load(ExchangeType type)
        {
            if (_documentExchangeMap.ContainsKey(type))
            {
                return _documentExchangeMap[type];
            }

            var exchangeElement = _xmlDocumentExchangeStructure.Elements()
                .Where(doc => doc.Attribute("тип").Value == type.ToDescription())
                .FirstOrDefault();
            if (exchangeElement == null)
            {
                throw new LANBEREL.Fsgs.Repository.Infrastructure.FsgsException("DocumentExchange not found in xml file documentExchange.xml");
            }

            var s = new XmlSerializer(typeof(DocumentExchangeInfo));
            DocumentExchangeInfo information = (DocumentExchangeInfo)s.Deserialize(exchangeElement.CreateReader());
            _documentExchangeMap.Add(type, information);
            return information;
        }

        /// <summary>
        /// The flag starts inverted and flips before each assignment, so the first undirected step
        /// gets firstIncoming and later ones alternate. For example, with firstIncoming true and
        /// undirected steps A, B and C, they get true, false, true. Steps whose direction comes
        /// from the XML keep it and do not affect the alternation.
        /// </summary>
        void FillIncoming(bool firstIncoming)
        {
            bool incoming = !firstIncoming;
            _undirectedTransactions = _undirectedTransactions ?? Transactions.Where(t => !t.HasIncoming).ToList();
            foreach (var transaction in Transactions)
            {
                if (_undirectedTransactions.Contains(transaction))
                {
                    incoming = !incoming;
                    transaction.Incoming = incoming;
                }
            }
        }

        public static TransactionType GetFirstTransactionType(ExchangeType type)
        {
            return Load(type).FirstTransactionType;
        }
    }

    public class TransactionInfo
    {
        /// <summary>
        /// Null means the XML gave no direction. Incoming reads null as false, and HasIncoming
        /// tells the two cases apart.
        /// </summary>
        bool? _incoming;

        private TransactionInfo()
        {
        }

        [XmlAttribute("название")]
        public string Name { get; set; }

        [XmlAttribute("порядковыйНомер")]
        public int OrderNumber { get; set; }

        /// <summary>
        /// XmlSerializer calls this setter only when the attribute is present, which leaves
        /// _incoming null otherwise.
        /// </summary>
        [XmlAttribute("входящая")]
        public bool Incoming
        {
            get
            {
                return _incoming == true;
            }
            set
            {
                _incoming = value;
            }
        }

        [XmlIgnore]
        public bool HasIncoming
        {
            get
            {
                return _incoming != null;
            }
        }

        /// <summary>
        /// The name is matched against the enum descriptions, ignoring case.
        /// </summary>
        public TransactionType Type
        {
            get
            {
                return Name.FromDescription<TransactionType>(StringComparison.InvariantCultureIgnoreCase);
            }
        }
    }
}
