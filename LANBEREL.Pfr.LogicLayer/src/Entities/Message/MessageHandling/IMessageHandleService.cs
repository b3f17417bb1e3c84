/*
 * Handles queued processing items and raises events when handling starts, finishes or meets an
 * error. HandleProcessingItems returns transaction types and takes an optional afterHandling
 * delegate. ITypedMessageHandler handles a single transaction.
 */
using System;
using System.Collections.Generic;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling.Utility;

namespace LANBEREL.Pfr.LogicLayer.Entities.Message.MessageHandling
{
    public interface IMessageHandleService
    {
        event EventHandler HandlingStarted;
        event EventHandler HandlingFinished;
        event EventHandler<HandleErrorEventArgs> ErrorEncounted;

        IEnumerable<TransactionType> HandleProcessingItems(IEnumerable<IProcessingQueueItem> items, Action afterHandling = null);
    }

    public interface ITypedMessageHandler
    {
        void HandleTransaction();
    }
}
