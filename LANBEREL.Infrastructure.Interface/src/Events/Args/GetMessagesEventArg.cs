using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Events.Args
{
    /// <summary>
    /// Содержит список сообщений.
    /// </summary>
    public class GetMessagesEventArg
    {
        /// <summary>
        /// Created empty in the constructor; handlers add into this list through Messages, since
        /// the property has no setter.
        /// </summary>
        protected List<IMessageInfo> _messages;
        protected ICompany _company;
        protected ShowStateMessagesEnum _showStateMessages;
        protected ModuleType? _module;
        /// <summary>
        /// Список идентификаторов подключений, из которых в любом случае не будут получены сообщения.        
        /// </summary>
        private readonly IEnumerable<string> _connectionIdentifiers;

        /// <param name="company">
        /// Предприятие
        /// </param>
        /// <param name="showStateMessages">
        /// Статус документов, если передаётся none, то все доки        
        /// </param>
        /// <param name="module">
        /// Модуль за который отображaются отчеты, если не указан то, за все модули
        /// </param>
        /// <param name="connectionIdentifiers">Список идентификаторов подключений, из которых в любом случае не будут получены сообщения.</param>
        public GetMessagesEventArg(ICompany company, ShowStateMessagesEnum showStateMessages, ModuleType? module, IEnumerable<string> connectionIdentifiers)
        {
            // Starts empty so handlers can add to it at once without a null check.
            _messages = new List<IMessageInfo>();
            _company = company;
            _showStateMessages = showStateMessages;
            _module = module;
            _connectionIdentifiers = connectionIdentifiers;
        }

        /// <summary>
        /// Список сообщений.
        /// </summary>
        public List<IMessageInfo> Messages
        {
            get { return _messages; }
        }

        /// <summary>
        /// Предприятие.
        /// </summary>
        public ICompany Company
        {
            get { return _company; }

        }

        /// <summary>
        /// Статус документов.
        /// </summary>
        public ShowStateMessagesEnum ShowStateMessages
        {
            get { return _showStateMessages; }

        }

        /// <summary>
        /// Модуль, если не будет указан, будут получены сообщения со всех модулей.
        /// </summary>
        public ModuleType? Module
        {
            get { return _module; }
        }

        /// <summary>
        /// Список идентификаторов подключений, из которых в любом случае не будут получены сообщения.
        /// </summary>
        public IEnumerable<string> ConnectionsIdentifiers
        {
            get { return _connectionIdentifiers; }
        }
    }
}
