/*
 * Answers a message-list request for the tax module. Handle maps the requested state to one
 * message flag, picks the connections to search, queries the messages with that flag and wraps
 * each in a MessageInfo. Hide, Remove, OpenMIME and SaveMIME are registered on each entry as
 * callbacks rather than called here. Each callback takes an object, casts it to IMessage and does
 * nothing if the cast fails. Hide and Remove save in their own new scopes and then decrement the
 * company's error-messages counter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using LANBEREL.Infrastructure.Interface.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Infrastructure.Interface.Events.Args;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Services;
using LANBEREL.Tax.LogicLayer.Activities;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.UnitOfWork;
using LANBEREL.Utility.Prism;
using CounterType = LANBEREL.Tax.Repository.Enums.CounterType;

namespace LANBEREL.Tax.Module.EventHandlers
{
    /// <summary>
    /// Fills the message list with the tax module's mail messages of the requested state, each wired
    /// to reprocess, hide, remove, open and save actions.
    /// </summary>
    internal class GetErrorMessagesHandler : IPracticesEventHandler<GetMessagesEventArg>
    {
        /// <summary>
        /// Set once by the constructor. The DAL facade supplies the connection and message
        /// repositories, and the scope service opens the unit-of-work scope that each read or write
        /// runs in.
        /// </summary>
        protected ITaxUoWService _uowService;
        protected ITaxDalFacade _dalFacade;
        protected ITaxActivitiesSet _taxActivities;
        protected ITaxReportingStatisticRepository _reportingStatistic;

        public GetErrorMessagesHandler(ITaxUoWService uoWService, ITaxDalFacade dalFacade, ITaxActivitiesSet taxActivities, ITaxReportingStatisticRepository reportingStatistic)
        {
            _uowService = uoWService;
            _dalFacade = dalFacade;
            _taxActivities = taxActivities;
            _reportingStatistic = reportingStatistic;
        }

        /// <summary>
        /// A request with no module set is answered too; only a request that names another module
        /// is skipped. The outer ForceCreateNew scope covers the query and the building of every
        /// MessageInfo, including the reads of RelatedConnection.Company.
        /// </summary>
        public void Handle(GetMessagesEventArg arg)
        {
            if (arg.Module.HasValue && arg.Module.Value != ModuleType.Tax)
                return;

            using (_uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
            {
                MessageFlags flag;
                // Each display state maps to exactly one flag. Any other state throws
                // ArgumentException before any query runs.
                switch (arg.ShowStateMessages)
                {
                    case ShowStateMessagesEnum.ShowHidden:
                        flag = MessageFlags.Hidden;
                        break;
                    case ShowStateMessagesEnum.ShowNotProcessed:
                        flag = MessageFlags.Received;
                        break;
                    case ShowStateMessagesEnum.ShowError:
                        flag = MessageFlags.ProcessError;
                        break;
                    default:
                        throw new ArgumentException("ShowStateMessages содержит необрабатываемый тип!");
                }

                // Connections are chosen in this order: the argument's own identifiers (a non-null
                // list is used as is, even when empty), else all connections of the given company,
                // else every connection the repository reports as available. Identifiers are
                // compared as strings, so the company's connection ids are converted with
                // ToString.
                List<string> connections;
                if (arg.ConnectionsIdentifiers != null)
                    connections = arg.ConnectionsIdentifiers.ToList();
                else if (arg.Company != null)
                    connections = _dalFacade.Repositories.ConnectionRepository
                        .Query(new ConnectionQueryParam { CompanyIdentifier = arg.Company.Identifier })
                        .Select(c => c.Identifier.ToString()).ToList();
                else
                    connections = _dalFacade.Repositories.ConnectionRepository.GetAvailableConnectionsIdentifiers().ToList();

                // The flag is passed paired with true, the same pairing that GetFlags uses below
                // when it tests for Hidden.
                var query = new TaxMessageQueryParam
                {
                    RelatedConnectionsIdentifiers = connections,
                    WithFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(flag, true)
                };
                foreach (IMessage message in _dalFacade.Repositories.MessageRepository.Query(query).ToList())
                {
                    // Hide only adds the Hidden flag, so the other lists leave hidden messages out.
                    if (flag != MessageFlags.Hidden && message.GetFlags(MessageFlags.Hidden, true))
                        continue;
                    // The reprocess activity is built now for every entry, while the four actions
                    // only store delegates that run when the user picks them.
                    var info = new MessageInfo(message.BodyText, message.Date, message.Subject, ModuleType.Tax, message.RelatedConnection.Company);
                    info.ReprocessActivity = GetReprocessActivity(message);
                    info.SetOriginalMessage(message);
                    info.SetAction(ErrorMessageAction.Hide, Hide);
                    info.SetAction(ErrorMessageAction.Remove, Remove);
                    info.SetAction(ErrorMessageAction.OpenMime, OpenMIME);
                    info.SetAction(ErrorMessageAction.SaveMime, SaveMIME);
                    arg.Messages.Add(info);
                }
            }
        }

        /// <summary>
        /// Builds an activity that processes only this one message, directly on its own connection.
        /// </summary>
        private IActivity GetReprocessActivity(IMessage message)
        {
            return _taxActivities.GetMailProcessDirectlyActivity(message.RelatedConnection, new[] { message });
        }

        /// <summary>
        /// The flag is saved and committed before the counter is decremented, so if the save
        /// throws, the counter stays as it was.
        /// </summary>
        private void Hide(object mess)
        {
            var message = mess as IMessage;
            if (message == null)
                return;
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
            {
                message.SetFlags(MessageFlags.Hidden, true);
                _dalFacade.Repositories.MessageRepository.Save(message);
                scope.Commit();
            }
            _reportingStatistic.DecrementCounter(message.RelatedConnection.Company, null, CounterType.ErrorMessagesCount);
        }

        /// <summary>
        /// The delete commits before the counter check, and a delete that throws leaves the counter
        /// untouched.
        /// </summary>
        private void Remove(object mess)
        {
            var message = mess as IMessage;
            if (message == null)
                return;
            using (var scope = _uowService.GetScope(UnitOfWorkScopeTransactionOptions.ForceCreateNew))
            {
                _dalFacade.Repositories.MessageRepository.Delete(message);
                scope.Commit();
            }
            // A hidden message was already taken off the counter when it was hidden.
            if (!message.GetFlags(MessageFlags.Hidden, true))
                _reportingStatistic.DecrementCounter(message.RelatedConnection.Company, null, CounterType.ErrorMessagesCount);
        }

        /// <summary>
        /// Reload with IncludeContent fetches the message content before ToMime. The MIME text goes
        /// to a new file in the temp folder, named with a lowercase 32-hex-digit GUID plus
        /// ".mime.txt", and Process.Start opens it with the shell's default handler for that file
        /// type.
        /// </summary>
        private void OpenMIME(object mess)
        {
            var message = mess as IMessage;
            if (message == null)
                return;
            using (_uowService.GetScope())
            {
                message = _dalFacade.Repositories.MessageRepository.Reload(message, _dalFacade.Includes.MessageIncludes.IncludeContent);
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N").ToLower() + ".mime.txt");
                message.ToMime().ToFile(path);
                Process.Start(path);
            }
        }

        /// <summary>
        /// The user is asked for a path first, and the data layer is touched only after a
        /// confirmed, non-empty file name. ShowDialog returns a nullable bool, so cancelling or
        /// closing the dialog yields false or null and nothing is written.
        /// </summary>
        private void SaveMIME(object mess)
        {
            var message = mess as IMessage;
            if (message == null)
                return;
            var saveFileDialog = new SaveFileDialog
            {
                DefaultExt = ".txt",
                Filter = "Сообщение (.txt)|*.txt",
                FileName = "message.mime.txt"
            };
            if (saveFileDialog.ShowDialog() == true && !string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                using (_uowService.GetScope())
                {
                    message = _dalFacade.Repositories.MessageRepository.Reload(message, _dalFacade.Includes.MessageIncludes.IncludeContent);
                    message.ToMime().ToFile(saveFileDialog.FileName);
                }
            }
        }
    }
}
