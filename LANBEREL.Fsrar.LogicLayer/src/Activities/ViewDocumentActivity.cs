/*
 * Opens a single document by asking the info factory for its description and calling Open with the
 * stored modal action and view flag. Failures are recorded in HasError and ViewException and
 * reported through progress rather than thrown. The setters must be called before Run for their
 * values to take effect.
 */
using System;
using LANBEREL.Fsrar.DAL.Entities;
using LANBEREL.Fsrar.LogicLayer.WorkWithDocuments;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;

namespace LANBEREL.Fsrar.LogicLayer.Activities
{
    /// <summary>
    /// Открывает документ через его описание; ошибка открытия не выбрасывается, а отражается в
    /// HasError и ViewException.
    /// </summary>
    public sealed class ViewDocumentActivity : Activity, IDocumentViewActivity
    {
        private readonly IDocument _docToView;
        private readonly IDocumentInfoFactory _documentInfoFactory;
        private Action<string> _openModal;
        private bool _isView;
        private bool _displayCheckResults;

        public ViewDocumentActivity(IDocument docToView, IDocumentInfoFactory documentInfoFactory)
        {
            _docToView = docToView;
            _documentInfoFactory = documentInfoFactory;
        }

        public bool HasError { get; set; }

        public Exception ViewException { get; private set; }

        protected override void InnerRun(IProgressReport progress)
        {
            // HasError is reset on each run, so a successful rerun clears an earlier failure flag.
            HasError = false;
            try
            {
                // A null third argument is passed to Open, and _openModal stays null unless the
                // Action overload was called.
                _documentInfoFactory.GetInfoAbout(_docToView).Open(_openModal, _isView, null);
            }
            catch (Exception ex)
            {
                HasError = true;
                ViewException = ex;
                progress.ReportError(ex);
            }
        }

        public void SetShowCheckResultsTo(bool yesNoValue)
        {
            _displayCheckResults = yesNoValue;
        }

        /// <summary>
        /// Calling SetOpenModalAction() with no argument resolves to this overload and sets the
        /// view flag to false without touching the stored action.
        /// </summary>
        public void SetOpenModalAction(bool isView = false)
        {
            _isView = isView;
        }

        /// <summary>
        /// This overload only replaces the action and leaves the view flag unchanged.
        /// </summary>
        public void SetOpenModalAction(Action<string> openModal)
        {
            _openModal = openModal;
        }
    }
}
