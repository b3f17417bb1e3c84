/*
 * Presents one imported document to the import report view, reading its name, company, module and
 * activities live from an IDocumentImportInfo. RefreshAdapter asks the import activity to rebuild
 * its activities, and later reads see the new ones. CanSend and CanRemove follow whether an
 * activity is present unless a caller overrides them. IsChecked and IsDocumentValid are plain view
 * state with change notification.
 */
using System;
using LANBEREL.Repository.Activities;
using LANBEREL.Repository.Enums;
using LANBEREL.Infrastructure.Interface.DocumentImport;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Infrastructure.Module.Views.ImportReportViewUtility
{
    public sealed class DocImportInfoAdapter : PropertyChangedObject, IDocImportInfoAdapter, ICheckImpotrDocumentHasTheForm
    {
        IDocumentImportInfo _info;

        private bool _checked = false;
        private bool? _isDocumentValid;
        /// <summary>
        /// Overrides for CanSend and CanRemove; null means the value is derived from the activity.
        /// </summary>
        private bool? _outerModifiedCanSend;
        private bool? _outerModifiedCanRemove;

        public DocImportInfoAdapter(IDocumentImportInfo info)
        {
            _info = info;
            // Overwritten on the first CanSend read, which recomputes it from the send activity.
            _canSend = true;
        }

        #region Реализация IDocImportInfoAdapter

        public IActivity RemoveActivity
        {
            get { return _info.ImportActivity.RemoveActivity; }
        }

        public IDocumentCheckActivity CheckActivity
        {
            get { return _info.ImportActivity.CheckActivity; }
        }

        public IDocumentViewActivity ViewActivity
        {
            get { return _info.ImportActivity.ViewActivity; }
        }

        public IDocumentSendActivity SendActivity
        {
            get { return _info.ImportActivity.SendActivity; }
        }
        
        public string ImportedDocName
        {
            get { return _info.ImportedDocName; }
        }

        public string CompanyName
        {
            get { return _info.CompanyName; }
        }

        public ModuleType? Module
        {
            get { return _info.Module; }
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
                // Computed on every read, so after RefreshAdapter a send activity that appears or
                // disappears changes the result. Once the setter has stored an override, that
                // value wins from then on, because no code in this class resets it to null.
                _canSend = _info.ImportActivity.SendActivity != null;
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
                // Same rule as CanSend: a null remove activity gives false unless overridden. For
                // example, an override of true is returned even when there is no remove activity.
                _canRemove = _info.ImportActivity.RemoveActivity != null;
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
                // Asked of the import activity on each read rather than stored.
                return _info.ImportActivity.GetFormedDocumentIdentifier();
            }
        }

        public void RefreshAdapter()
        {
            _info.ImportActivity.RefreshActivities();            
        }


        #endregion

        public bool IsDocumentHasTheForm
        {
            get
            {
                return _info.IsDocumentHasTheForm;
            }
        }
    }
}
