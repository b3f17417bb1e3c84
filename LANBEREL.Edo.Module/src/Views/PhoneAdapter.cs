/*
 * Wraps one phone number entity for editing, buffering the number and note in its own fields.
 * Errors come from an errors store passed in by the caller. The first constructor starts from a
 * new empty entity built by ContractorPartBuilder, and the second from an existing one. Edits stay
 * in the adapter until SourceItem is read; at that point the buffered values are written into the
 * entity.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using LANBEREL.Edo.DAL;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Utility.MVVM;
using LANBEREL.Utility.WPF.Common;

namespace LANBEREL.Edo.Module.Views
{
    public class PhoneAdapter : PropertyChangedObject, IPhoneAdapter
    {
        private string _phoneNumber;
        private string _comment;
        private IPhoneNumberWithNote _sourceItem;
        private IViewModelErrorsInfo _errorsInfo;

        public PhoneAdapter(IViewModelErrorsInfo errorsInfo)
        {
            // Assigned before the property setters run, because each setter calls ClearErrorFor,
            // which uses _errorsInfo.
            _errorsInfo = errorsInfo;
            PhoneNumber = string.Empty;
            Comment = string.Empty;
            SourceItem = new ContractorPartBuilder().GetPhoneNumberEntity();
        }

        public PhoneAdapter(IPhoneNumberWithNote sourceItem, IViewModelErrorsInfo errorsInfo)
        {
            _errorsInfo = errorsInfo;
            SourceItem = sourceItem;
            PhoneNumber = sourceItem.PhoneNumber;
            Comment = sourceItem.Note;
        }

        /// <summary>
        /// Returning this typed as IPhoneAdapter makes Validate infer IPhoneAdapter as the generic
        /// type, so the rules for that interface apply rather than those for PhoneAdapter.
        /// </summary>
        private IPhoneAdapter forValidation
        {
            get
            {
                return this;
            }
        }

        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }
            set
            {
                _phoneNumber = value;
                ClearErrorFor(() => PhoneNumber);
                RaisePropertyChanged(() => PhoneNumber);
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                _comment = value;
                ClearErrorFor(() => Comment);
                RaisePropertyChanged(() => Comment);}
        }

        public IPhoneNumberWithNote SourceItem
        {
            // Every read copies Comment and PhoneNumber into the wrapped entity before returning
            // it. Callers get current values, and the entity is modified as a side effect.
            get
            {
                _sourceItem.Note = Comment;
                _sourceItem.PhoneNumber = PhoneNumber;
                return _sourceItem;
            }

            private set
            {
                _sourceItem = value;
            }
        }


        public IViewModelErrorsInfo Errorinfo
        {
            get { return _errorsInfo; }
        }

        #region IDataErrorInfo Members

        string IDataErrorInfo.Error
        {
            get
            {
                return _errorsInfo.Error;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                return _errorsInfo[columnName];
            }
        }

        #endregion

        public ValidationResults Validate()
        {
            // Only returns the results; nothing is written into the errors store.
            return Validation.Validate(forValidation);
        }

        private void ClearErrorFor(Expression<Func<object>> expression)
        {
            _errorsInfo.ClearDataFor(expression);

            RaisePropertyChanged(expression);
        }

        /// <summary>
        /// Re-raises both properties so bindings re-query the error indexer, for example after a
        /// caller has written messages into the shared errors store.
        /// </summary>
        public void RaiseChanges()
        {
            RaisePropertyChanged(() => Comment);
            RaisePropertyChanged(() => PhoneNumber);
        }
    }
}
