/*
 * Handler for confirmation letters that declares package version 1.1 to its base handler and does
 * no work of its own in Handle.
 */
using LANBEREL.Fsgs.DAL.Enums;
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
using System;
namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Обработчик письма-подтверждения
    /// </summary>
    internal class LetterConfirmMessageHandler : TypedMessageHandler
    {
        public LetterConfirmMessageHandler(IFsgsDalFacade dalFacade, IFsgsActivitiesSet activitiesSet)
            : base(dalFacade, activitiesSet)
        {
        }

        /// <summary>
        /// Always Ver_1_1, whatever the message holds.
        /// </summary>
        protected override PackageVersion Version
        {
            get
            {
                return PackageVersion.Ver_1_1;
            }
        }

        protected override void Handle()
        {
        }
    }
}
