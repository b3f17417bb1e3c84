/*
 * Describes one configured transaction of an exchange type, read from XML attributes. Type is
 * worked out again from Name on every read, by case-insensitive match against the TransactionType
 * descriptions.
 */
using System;
using System.Xml.Serialization;
using TORDALOR.FSGS.DAL.Enums;
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace LANBEREL.Fsgs.LogicLayer.Entities.Exchange
{
    public class TransactionInfo : ITransactionInfo
    {
        /// <summary>
        /// Nullable so that HasIncoming can tell a missing XML attribute apart from an explicit
        /// false.
        /// </summary>
        private bool? _incoming;

        private TransactionInfo()
        {
        }

        [XmlAttribute("название")]
        public string Name { get; set; }

        [XmlAttribute("порядковыйНомер")]
        public int OrderNumber { get; set; }

        [XmlAttribute("входящая")]
        public bool Incoming
        {
            get { return _incoming ?? false; }
            set { _incoming = value; }
        }

        [XmlIgnore]
        public bool HasIncoming
        {
            get { return _incoming != null; }
        }

        public TransactionType Type
        {
            // Name must equal some TransactionType description, ignoring case, for this to
            // resolve.
            get { return Name.FromDescription<TransactionType>(StringComparison.InvariantCultureIgnoreCase); }
        }
    }
}
