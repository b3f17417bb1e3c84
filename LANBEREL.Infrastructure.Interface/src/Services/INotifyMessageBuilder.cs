/*
 * Fluent builder for a notification. Each setter returns an INotifyMessageBuilder so calls chain:
 * status, company or company group, module, title and message. Notify sends the result.
 */
using System.Collections.Generic;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Infrastructure.Interface.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface INotifyMessageBuilder
    {
        INotifyMessageBuilder Status(NotifyIconStatus status);

        INotifyMessageBuilder Company(ICompany company);

        INotifyMessageBuilder CompanyGroup(IEnumerable<ICompany> group);

        INotifyMessageBuilder Module(ModuleType module);

        INotifyMessageBuilder Title(string title);

        INotifyMessageBuilder Message(string message);

        /// <summary>
        /// Returns void, so it ends a call chain.
        /// </summary>
        void Notify();
    }
}
