/*
 * Supplies the IDocImportInfoAdapter contract from values passed to its constructor instead of
 * from an IDocumentImportInfo. Name, company, module and identifier stay fixed, while the update
 * delegate can replace the four activities in place during RefreshAdapter. CanSend and CanRemove
 * derive from whether the send and remove activities are present, unless a caller overrides them.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface.Events.Args.DocumentsImport.Utility;
using LANBEREL.Utility.WPF.Common;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.Module.Views.ImportReportViewUtility
{
    public sealed class GroupImportInfoAdapter : PropertyChangedObject, IDocImportInfoAdapter
    {
        /// <summary>
        /// Captured once in the constructor; no member of this class changes these four.
        /// </summary>
        Guid _documentIdentifier;
        string _documentName;
        ModuleType? _module;
        string _companyName;
        IActivity _removeActivity;
        IDocumentCheckActivity _checkActivity;
        IDocumentViewActivity _viewActivity;
        IDocumentSendActivity _sendActivity;
        /// <summary>
        /// Receives the four activity fields by reference, so it can replace them.
        /// </summary>
        private UpdateGroupImportActivitiesDelegate _updateActivitiesDelegate;

        private bool _checked = false;
        private bool? _isDocumentValid;
        private bool? _outerModifiedCanSend;
        /// <summary>
        /// Overrides for CanSend and CanRemove; null leaves them derived from the activities.
        /// </summary>
        private bool? _outerModifiedCanRemove;

        public GroupImportInfoAdapter(Guid documentIdentifier,
                                      string documentName,
                                      ModuleType? module,
                                      string companyName,
                                      IActivity removeActivity,
                                      IDocumentCheckActivity checkActivity,
                                      IDocumentViewActivity viewActivity,
                                      IDocumentSendActivity sendActivity,
                                      UpdateGroupImportActivitiesDelegate updateActivitiesDelegate)
        {
            _documentIdentifier = documentIdentifier;
            _documentName = documentName;
            _module = module;
            _companyName = companyName;
            _removeActivity = removeActivity;
            _checkActivity = checkActivity;
            _viewActivity = viewActivity;
            _sendActivity = sendActivity;
            _updateActivitiesDelegate = updateActivitiesDelegate;

            // Only a starting value: every CanSend read recomputes it from _sendActivity.
            _canSend = true;
        }

        #region Реализация IDocImportInfoAdapter

        public IActivity RemoveActivity
        {
            get { return _removeActivity; }
        }

        public IDocumentCheckActivity CheckActivity
        {
            get { return _checkActivity; }
        }

        public IDocumentViewActivity ViewActivity
        {
            get { return _viewActivity; }
        }

        public IDocumentSendActivity SendActivity
        {
            get { return _sendActivity; }
        }
        
        public string ImportedDocName
        {
            get { return _documentName; }
        }

        public string CompanyName
        {
            get { return _companyName; }
        }

        public ModuleType? Module
        {
            get { return _module; }
        }


        public bool IsChecked
        {
            get { return _checked; }
            set
            {
                _checked = value;
                RaisePropertyChanged(() => IsChecked);
            }
        }

        public bool? IsDocumentValid
        {
            get { return _isDocumentValid; }
            set
            {
                _isDocumentValid = value;
                RaisePropertyChanged(() => IsDocumentValid);
            }
        }

        private bool _canSend;
        public bool CanSend
        {
            get
            {
                // Recomputed on each read so it reflects an activity swapped in by RefreshAdapter.
                // A stored override still takes priority; for example, false hides sending even
                // when a send activity exists.
                _canSend = _sendActivity != null;
                if (_outerModifiedCanSend.HasValue)
                    return _outerModifiedCanSend.Value;

                return _canSend;
            }
            set
            {
                _outerModifiedCanSend = value;
                RaisePropertyChanged(() => CanSend);
            }
        }

        private bool _canRemove;
        public bool CanRemove
        {
            get
            {
                // Mirrors CanSend for the remove activity, and no code in this class clears an
                // override once it is set here.
                _canRemove = _removeActivity != null;
                if (_outerModifiedCanRemove.HasValue)
                    return _outerModifiedCanRemove.Value;

                return _canRemove;
            }
            set
            {
                _outerModifiedCanRemove = value;
                RaisePropertyChanged(() => CanRemove);
            }
        }

        public Guid DocumentIdentifier
        {
            get
            {
                // Fixed at construction; RefreshAdapter does not change it.
                return _documentIdentifier;
            }
        }

        public void RefreshAdapter()
        {
            // The lambda passes the fields themselves by ref, so assignments made inside the
            // delegate land directly in this adapter. No change notification is raised here for
            // the swapped activities.
            _updateActivitiesDelegate.IfNotNullExecute(f => f(ref _removeActivity, ref _checkActivity, ref _viewActivity, ref _sendActivity));
        }


        #endregion
    }
}
