using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using LANBEREL.TalmetraCheck;
using LANBEREL.TalmetraCore.Entities;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.Interactions;
using Microsoft.Practices.Prism.Regions;

namespace LANBEREL.Tax.Module.Views
{
    /// <summary>
    /// Вьюмодель для отображения сообщений формально-логического контроля конкретного документа
    /// </summary>
    public interface IDocumentTalmetraCheckViewModel
      : IViewModel,
      IRegionMemberLifetime,
      INavigationAware,
      INotifyPropertyChanged,
      IWithCommandsViewModel
    {
        /// <summary>
        /// ФЛК выполняется
        /// </summary>
        bool IsTalmetraBussy { get; }

        /// <summary>
        /// Результаты проверки ФЛК
        /// </summary>
        ITalmetraResult TalmetraResult { get; set; }

        /// <summary>
        /// Запускает проверки ФЛК
        /// </summary>
        Task StartCameralDocumentChecks(IDocument DocumentToCheck, Stream ActualDocumentData);

        /// <summary>
        /// Запускает проверки ФЛК
        /// </summary>
        Task StartCameralDocumentChecks(Stream actualDocumentData);
        /// <summary>
        /// Запускает проверки ФЛК
        /// </summary>
        Task StartCameralListDocumentCheck(IDocument DocumentToCheck, Stream ActualDocumentData,IDictionary<IDocument, FormInfrastructure.Forms.Entities.IFormInfo> Includes = null);

        /// <summary>
        /// Runs TALMETRA on procuration content supplied as a stream.
        /// </summary>
        Task StartProcurationTalmetraCheck(Stream ActualDocumentData);

        /// <summary>
        /// Each pair links an TALMETRA error to the delegate that navigates to it.
        /// </summary>
        void CommandForNavigateTalmetraError(IEnumerable<KeyValuePair<ITalmetraError, NavigateToTalmetraErrorDelegate>> actions);
        /// <summary>
        /// Sets the dialog request used for informational messages.
        /// </summary>
        void SetInfoDialog(UserDialogRequest dialog);
        /// <summary>
        /// Sets the dialog request used for the error details window.
        /// </summary>
        void SetDetailsDialogRequest(CanCloseUserDialogRequestt dialog);
    }
}
