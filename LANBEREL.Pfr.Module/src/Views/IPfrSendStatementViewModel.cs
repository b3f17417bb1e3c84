/*
 * Contract for a region view model with commands that reports whether it may close and is
 * configured before use.
 */
using Microsoft.Practices.Prism.Regions;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.Utility.Interactions;
using LANBEREL.Utility.MVVM;
using System;

namespace LANBEREL.Pfr.Module.Views
{
    public interface IPfrSendStatementViewModel : INotifyCanCloseChanged, 
                                                  IWithCommandsViewModel, IRegionMemberLifetime
    {
        /// <summary>
        /// Supplies the connection to work with and a callback that receives an OperationStatus and
        /// an IDocumentExchange.
        /// </summary>
        void Setup(Action<OperationStatus, IDocumentExchange> continueAction, IConnection connection);
    }
}
