/*
 * Wraps an XML-bound TransactionConfig as ITransactionConfig. It passes codes through, parses role
 * strings into ParticipantRole, wraps rules as PackageRuleProxy, and converts the space-separated
 * MainDocumentXml to and from a string array. Every setter writes into the wrapped object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    public class TransactionConfigProxy : ITransactionConfig
    {
        private readonly TransactionConfig _xmlRep;

        public TransactionConfigProxy(TransactionConfig xmlRep)
        {
            _xmlRep = xmlRep;
        }

        /// <summary>
        /// ExchangeConfigProxy's Transactions setter reads this to store the original object.
        /// </summary>
        internal TransactionConfig XmlRep { get { return _xmlRep; } }

        public IEnumerable<IPackageRule> Rules
        {
            get
            {
                return _xmlRep.RulesXml.Select(v => new PackageRuleProxy(v));
            }
            set
            {
                // Proxies from the getter store their own rule; other items that are not PackageRule
                // instances are stored as null.
                var collection = value.Select(v => v is PackageRuleProxy ? ((PackageRuleProxy)v).XmlRep : v as PackageRule);
                _xmlRep.RulesXml = collection.ToList();
            }
        }

        public ParticipantRole Sender
        {
            get
            {
                // Null or empty text reads as ParticipantRole.Unknown.
                if (!_xmlRep.SenderXml.IsNullEmpty())
                    return _xmlRep.SenderXml.FromStringValue<ParticipantRole>();
                return ParticipantRole.Unknown;
            }
            set
            {
                _xmlRep.SenderXml = value.ToStringValue();
            }
        }
        public ParticipantRole Recipient
        {
            get
            {
                if (!_xmlRep.RecipientXml.IsNullEmpty())
                    return _xmlRep.RecipientXml.FromStringValue<ParticipantRole>();
                return ParticipantRole.Unknown;
            }
            set
            {
                _xmlRep.RecipientXml = value.ToStringValue();
            }
        }

        public int TypeCode { get { return _xmlRep.TypeCodeXml; } set { _xmlRep.TypeCodeXml = value; } }
        public string TypeString { get { return _xmlRep.TypeStringXml; } set { _xmlRep.TypeStringXml = value; } }

        public string[] MainDocuments
        {
            get
            {
                // Splits on single spaces and drops empty pieces, so "A  B " gives ["A", "B"].
                // Tabs and newlines are not separators; they are only trimmed from the ends of
                // pieces.
                return _xmlRep.MainDocumentXml.Split(new[] { ' ' }).Select(d => d.Trim()).Where(e => !string.IsNullOrEmpty(e)).ToArray();
            }
            set
            {
                // Joins the trimmed items with one space, so [" A", "B"] becomes "A B". Aggregate
                // has no seed, so an empty array throws InvalidOperationException, and a blank
                // item still adds a separator.
                _xmlRep.MainDocumentXml = value.Select(d => d.Trim()).Aggregate((acc, s) => acc + " " + s);
            }
        }
    }
}
