/*
 * Adapts an XML-bound PackageRule to IPackageRule. Plain fields pass straight through, participant
 * roles are stored as strings and parsed on read, and actions are kept as type-name entries that
 * become runnable ProcessAction wrappers when read. Writes go into the same PackageRule, so the
 * proxy holds no copy of its own.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Edo.Repository.Enums;
using LANBEREL.Edo.Repository.ExchangeFlow.Core;
using LANBEREL.Edo.Repository.ExchangeFlow.ExchangeActions;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;

namespace Edo.Repository.Xml.ExchangeFlow.Config
{
    public class PackageRuleProxy : IPackageRule
    {
        private readonly PackageRule _xmlRep;

        public PackageRuleProxy(PackageRule xmlRep)
        {
            _xmlRep = xmlRep;
        }

        /// <summary>
        /// TransactionConfigProxy reads this when a rule list is assigned back, so a proxy obtained
        /// from its getter stores its original PackageRule.
        /// </summary>
        internal PackageRule XmlRep { get { return _xmlRep; } }

        public ParticipantRole Sender
        {
            get
            {
                // A null or empty string reads as ParticipantRole.Unknown; any other text goes to
                // FromStringValue, whose parsing decides what happens to text it does not
                // recognize.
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
                // Same rule as Sender: blank text reads as Unknown.
                if (!_xmlRep.RecipientXml.IsNullEmpty())
                    return _xmlRep.RecipientXml.FromStringValue<ParticipantRole>();
                return ParticipantRole.Unknown;
            }
            set
            {
                _xmlRep.RecipientXml = value.ToStringValue();
            }
        }
        public int ExchangeCode { get { return _xmlRep.ExchangeCodeXml; } set { _xmlRep.ExchangeCodeXml = value; } }
        public string ExchangeType { get { return _xmlRep.ExchangeTypeXml; } set { _xmlRep.ExchangeTypeXml = value; } }
        public int TransactionCode { get { return _xmlRep.TransactionCodeXml; } set { _xmlRep.TransactionCodeXml = value; } }
        public string TransactionType { get { return _xmlRep.TransactionTypeXml; } set { _xmlRep.TransactionTypeXml = value; } }
        public bool Output { get { return _xmlRep.OutputXml; } set { _xmlRep.OutputXml = value; } }
        public bool Forward { get { return _xmlRep.ForwardXml; } set { _xmlRep.ForwardXml = value; } }
        public string DocumentType { get { return _xmlRep.DocumentTypeXml; } set { _xmlRep.DocumentTypeXml = value; } }
        public string Direction { get { return _xmlRep.DirectionXml; } set { _xmlRep.DirectionXml = value; } }

        public IEnumerable<ProcessAction> Actions
        {
            get
            {
                // Each read wraps every stored entry in a new ProcessActionProxyLogic, which
                // resolves its type only on the first Execute. A bad type name therefore fails
                // when the action runs, not here.
                return _xmlRep.ActionsXml.Select(v => new ProcessActionProxyLogic(v));
            }
            set
            {
                // Wrappers from the getter keep their stored entry; other actions store the full type
                // name with the assembly name, as the config does, so Type.GetType can load it.
                var xmlModels = value.Select(v => v is ProcessActionProxyLogic ? ((ProcessActionProxyLogic)v).XmlRep
                    : new ExchangeActions.ProcessActionProxy {ActionType = v.GetType().FullName + ", " + v.GetType().Assembly.GetName().Name});
                _xmlRep.ActionsXml = xmlModels.ToList();
            }
        }
    }
}
