/*
 * Sends and receives reporting for a company, reporting progress and taking a callback that says
 * whether to halt.
 */
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Repository.ProgressReport;
using System;

namespace LANBEREL.Infrastructure.Interface.Services
{
    public interface ISyncReporting
    {
        void SendAndReceiveReporting(ICompany company, IProgressReport progress, Func<bool> isHalted);
    }
}
