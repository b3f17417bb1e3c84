/*
 * When run, shows the group import view through an action set from outside.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.Activities
{
    /// <summary>
    /// Активность отображает окно с импортом документов НДС
    /// </summary>
    internal sealed class ShowNdsGroupImportActivity : Activity, IDocumentsGroupImportActivity
    {
        Action<Object> _showAction;
        Func<Object> _getGroupImportView;
        public ShowNdsGroupImportActivity(Func<Object> getGroupImportView)
        {
            _getGroupImportView = getGroupImportView;
        }

        /// <summary>
        /// Without a show action nothing happens; with one, a new view is fetched from the factory
        /// on every run.
        /// </summary>
        protected override void InnerRun(IProgressReport progress)
        {
            if (_showAction.IsNotNull())
                _showAction(_getGroupImportView());
        }

        public void SetGroupImportViewAction(Action<Object> showAction)
        {
            _showAction = showAction;
        }
    }
}
