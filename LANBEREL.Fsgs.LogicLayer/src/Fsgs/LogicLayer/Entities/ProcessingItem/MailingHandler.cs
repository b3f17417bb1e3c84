/*
 * Handles a kind of letter by reusing all LetterHandler logic and changing one thing: HasReply is
 * overridden to always return false for the base class to use.
 */
using LANBEREL.Fsgs.DAL.Facade;
using LANBEREL.Fsgs.LogicLayer.Activities;
using LANBEREL.Fsgs.LogicLayer.Entities.Exchange;
namespace LANBEREL.Fsgs.LogicLayer.Entities.ProcessingItem
{
    /// <summary>
    /// Обработчик письма-сопроводиловки
    /// </summary>
    internal class MailingHandler : LetterHandler
    {
        #region Конструкторы

        /// <summary>
        /// Passes all four services unchanged to the LetterHandler constructor and keeps no state
        /// of its own.
        /// </summary>
        public MailingHandler(IFsgsDalFacade dalFacade, IPackageService packageService, IMimeBuildService mimeService, IFsgsActivitiesSet activitiesSet)
            : base(dalFacade, packageService, mimeService, activitiesSet)
        {
        }

        #endregion

        #region Свойства, поля

        /// <summary>
        /// Ответ требуется
        /// </summary>
        protected override bool HasReply { get { return false; } }

        #endregion
    }
}
