using LANBEREL.Galviza.DAL.Enums;
using LANBEREL.Galviza.DAL.Facade;
using LANBEREL.Galviza.LogicLayer.Activities;
using LANBEREL.Galviza.LogicLayer.Entities.Exchange;
using System;
namespace LANBEREL.Galviza.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Обработчик письма-подтверждения
    /// </summary>
    internal class LetterConfirmMessageHandler : TypedMessageHandler
    {
        public LetterConfirmMessageHandler(IGalvizaDalFacade dalFacade, IGalvizaActivitiesSet activitiesSet)
            : base(dalFacade, activitiesSet)
        {
        }

        /// <summary>
        /// Confirmation letters always report PackageVersionIEB34. Changing it changes the version
        /// this handler declares.
        /// </summary>
        protected override PackageVersion Version
        {
            get
            {
                return PackageVersion.PackageVersionIEB34;
            }
        }

        /// <summary>
        /// Handle has no body, so running this handler does no work of its own. What it adds to the
        /// base class is the package version below.
        /// </summary>
        protected override void Handle()
        {
        }
    }
}
